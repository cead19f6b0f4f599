/*
 * Builds the column layout of the earthing-resistance protocol measured with an earth-resistance
 * meter. ProtDefine stores the net id and settings, then DefineColumns replaces Columns with a row
 * number, symbol and circuit. After these come a drop-down inspection column stored in string1,
 * the resistances Rz and Rd in Ω in value1 and value2, and a drop-down result column. Only the
 * symbol and result print widths depend on the settings; the inspection column keeps a fixed
 * width.
 */
using SollaVex.Business.ApplicationSettings;
using SollaVex.Language;
using System.Linq;

namespace SollaVex.Business.ProtDefinition
{
    /// <summary>
    /// Protokół pomiaru rezystancji uziemienia za pomocą przyrządu do pomiaru rezystancji uziemienia
    /// </summary>
    public class ProtDefineRwezy : ProtDefineBase
    {
        /// <summary>
        /// Each column built below copies this kind.
        /// </summary>
        public override ProtKind ProtKind => ProtKind.ProtKindRWEZY;
        public override int NetId { get; set; }

        public ProtDefineRwezy()
        { }

        /// <summary>
        /// Metoda wywołuje definicję kolumn i definiuje tytuł protokołu
        /// </summary>
        /// <param name="netId">numer prostego toru (spis urządzeń i torów)</param>
        public override void ProtDefine(ProtDefinition protDefinition, int netId, int kableFelv, AppSettings appSettings)
        {
            NetId = netId;
            // Set before DefineColumns because the symbol and result widths read it during column
            // creation.
            _appSettings = appSettings;
            DefineColumns(protDefinition);
            // Requires a non-null protDefinition, although DefineColumns returns early on null.
            protDefinition.ShowTitle = true;
        }

        /// <summary>
        /// metoda definiuje i zapisuje w właściwości ProtDefinition.Columns struktury kolumn
        /// </summary>
        public override void DefineColumns(ProtDefinition protDefinition)
        {
            if (protDefinition == null) { return; }
            // A new collection replaces the old one, so repeated calls do not append columns.
            protDefinition.Columns = new System.Collections.ObjectModel.ObservableCollection<ProtColumn>();

            ProtColumn column = null;
            // Row number column is read-only and docks left on print.
            column = new ProtColumn { ProtKind = ProtKind, Header = Resources.string_prots_comon_lp, FieldName = "lp_txt", Unit = null, LegendText = Resources.string_prots_comon_lp_legend, Width = 10, Print = true, PrintLegend = true, DecimalPlaces = 0, IsEditable = false, Alignment = ProtColAlignment.Left, PrintWidth = 1, PrintDocking = ProtColDocking.Left, ShowInGroupRow = true };
            protDefinition.Columns.Add(column);
            // Falls back to 1.5 when any part of the settings chain is null.
            column = new ProtColumn { ProtKind = ProtKind, Header = Resources.string_prots_comon_symbol, FieldName = "symbol", Unit = null, LegendText = Resources.string_prots_comon_symbol_legend, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 0, IsEditable = true, Alignment = ProtColAlignment.Left, PrintWidth = _appSettings?.Settings?.MeasSettings?.MeasCommonSettings?.SymbolColumnWidth ?? 1.5d, PrintDocking = ProtColDocking.Left, ShowInGroupRow = true };
            protDefinition.Columns.Add(column);
            // Circuit header and legend share one resource of this protocol. The column is edited
            // through CircuitsDialog, has Width -1 with MinWidth 150, and fills the print width.
            column = new ProtColumn { ProtKind = ProtKind, Header = Resources.string_prots_rwezy_circuit, FieldName = "circuit", EditorName = "CircuitsDialog", Unit = null, LegendText = Resources.string_prots_rwezy_circuit, Width = -1, MinWidth = 150, Print = true, PrintLegend = false, DecimalPlaces = 0, IsEditable = true, Alignment = ProtColAlignment.Left, PrintWidth = 2.5, PrintDocking = ProtColDocking.Fill, ShowInGroupRow = true };
            protDefinition.Columns.Add(column);
            // Inspection column is text rather than numeric: the chosen item is stored in string1,
            // and the yes/no resource fills its unit slot.
            column = new ProtColumn();
            column.ProtKind = ProtKind;
            column.Header = Resources.string_prots_rwezy_insp_header;
            column.FieldName = "string1";
            column.Unit = Resources.string_prots_common_yesno;
            column.LegendText = Resources.string_prots_rwezy_insp_legend;
            column.Width = 30;
            column.Print = true;
            column.PrintLegend = true;
            column.DecimalPlaces = 0;
            column.IsEditable = true;
            column.IsDropDown = true;
            // Uses the same comma-separated result items as the result column, so both drop-downs
            // offer identical choices.
            column.ItemsSource = Resources.string_prots_common_result_items?.Split(',')?.ToList<string>();
            column.Alignment = ProtColAlignment.Center;
            // Fixed print width of 2.5 instead of a settings value; ShowInGroupRow is not set for
            // this column.
            column.PrintWidth = 2.5;
            column.PrintDocking = ProtColDocking.Right;
            protDefinition.Columns.Add(column);
            // Rz and Rd follow the inspection column, each with two decimals and print width 1.3.
            column = new ProtColumn { ProtKind = ProtKind, Header = "R<sub>z</sub>", FieldName = "value1", Unit = "Ω", LegendText = Resources.string_prots_rwezy_rz_legend, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 2, IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 1.3, PrintDocking = ProtColDocking.Right };
            protDefinition.Columns.Add(column);
            column = new ProtColumn { ProtKind = ProtKind, Header = "R<sub>d</sub>", FieldName = "value2", Unit = "Ω", LegendText = Resources.string_prots_rwezy_rd_legend, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 2, IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 1.3, PrintDocking = ProtColDocking.Right };
            protDefinition.Columns.Add(column);
            column = new ProtColumn();
            column.ProtKind = ProtKind;
            column.Header = Resources.string_prots_common_result_header;
            column.FieldName = "result";
            column.Unit = "";
            // Result legend is specific to this protocol; the header and items are shared
            // resources.
            column.LegendText = Resources.string_prots_rwezy_result_legend;
            column.Width = 30;
            column.Print = true;
            column.PrintLegend = true;
            column.DecimalPlaces = 0;
            column.IsEditable = true;
            column.IsDropDown = true;
            // Items are the untrimmed comma-separated parts of the result resource; a null
            // resource leaves the list null.
            column.ItemsSource = Resources.string_prots_common_result_items?.Split(',')?.ToList<string>();
            column.Alignment = ProtColAlignment.Center;
            // Same fallback as the symbol column: 1.5 unless ResultColumnWidth is reachable.
            column.PrintWidth = _appSettings?.Settings?.MeasSettings?.MeasCommonSettings?.ResultColumnWidth ?? 1.5;
            column.PrintDocking = ProtColDocking.Right;
            column.ShowInGroupRow = true;
            protDefinition.Columns.Add(column);
        }
    }
}
