/*
 * Builds the column layout of the PNK protocol table. ProtDefine stores the network id and
 * settings, DefineColumns replaces the definition's columns, and ProtDefine then enables the
 * title. The column order is ordinal, symbol, circuit, a method dropdown, four measured values in
 * value1 to value4, and a result dropdown. Headers and legends are read from Resources when the
 * columns are built. No column here sets HeaderKey or LegendTextKey, so only the resolved texts
 * are stored.
 */
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.ProtDefinition;
using SollaVex.Language;
using System.Linq;

namespace SollaVex.Business.ProtDefinition
{
    public class ProtDefinePnk : ProtDefineBase
    {
        /// <summary>
        /// Every column below copies this fixed kind.
        /// </summary>
        public override ProtKind ProtKind { get { return ProtKind.ProtKindPNK; } }

        public override int NetId { get; set; }

        public ProtDefinePnk()
            : base()
        {
        }

        public override void ProtDefine(ProtDefinition protDefinition, int netId, int kableFelv, AppSettings appSettings)
        {
            // Stored before DefineColumns because the symbol and result print widths read
            // _appSettings; without settings both use 1.5.
            this.NetId = netId;
            this._appSettings = appSettings;

            DefineColumns(protDefinition);
            protDefinition.ShowTitle = true;
        }

        public override void DefineColumns(ProtDefinition protDefinition)
        {
            // Returns without building any columns for a null definition.
            if (protDefinition == null) return;

            // Replacing the collection rather than adding to it makes a repeated call produce
            // exactly one set of columns.
            protDefinition.Columns = new System.Collections.ObjectModel.ObservableCollection<ProtColumn>();

            ProtColumn col = null;

            col = new ProtColumn { ProtKind = ProtKind, Header = Resources.string_prots_comon_lp, FieldName = "lp_txt", Unit = null, LegendText = Resources.string_prots_comon_lp_legend, Width = 10, Print = true, PrintLegend = true, DecimalPlaces = 0, IsEditable = false, Alignment = ProtColAlignment.Left, PrintWidth = 1.0, PrintDocking = ProtColDocking.Left, ShowInGroupRow = true };
            protDefinition.Columns.Add(col);

            col = new ProtColumn() { ProtKind = ProtKind, Header = Resources.string_prots_comon_symbol, FieldName = "symbol", Unit = null, LegendText = Resources.string_prots_comon_symbol_legend, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 0, IsEditable = true, Alignment = ProtColAlignment.Left, PrintWidth = _appSettings?.Settings?.MeasSettings?.MeasCommonSettings?.SymbolColumnWidth ?? 1.5, PrintDocking = ProtColDocking.Left, ShowInGroupRow = true };
            protDefinition.Columns.Add(col);

            // The circuit column uses the same resource for its header and its legend. It opens
            // CircuitsDialog for editing, is the only Fill-docked column, and its legend is not
            // printed.
            col = new ProtColumn() { ProtKind = ProtKind, Header = Resources.string_prots_kable_circuit, FieldName = "circuit", EditorName = "CircuitsDialog", Unit = null, LegendText = Resources.string_prots_kable_circuit, Width = -1, Print = true, PrintLegend = false, DecimalPlaces = 0, IsEditable = true, Alignment = ProtColAlignment.Left, MinWidth = 150, PrintWidth = 2.5, PrintDocking = ProtColDocking.Fill, ShowInGroupRow = true };
            protDefinition.Columns.Add(col);

            // The test method is a text column stored in string1. Its value is picked from a
            // dropdown built by splitting the method resource on commas; a null resource leaves
            // the list null. DecimalPlaces is still set to 2.
            ProtColumn pnkMethod = new ProtColumn
            {
                ProtKind = ProtKind,
                Header = Resources.string_prots_pnk_method_header,
                FieldName = "string1", Unit = "", LegendText = Resources.string_prots_pnk_method_legend,
                Width = 20,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                IsDropDown = true,
                ItemsSource = Resources.string_prots_pnk_method_items?.Split(',')?.ToList<string>(),
                Alignment = ProtColAlignment.Left,
                PrintWidth = 2.3,
                PrintDocking = ProtColDocking.Right
            };
            protDefinition.Columns.Add(pnkMethod);

            // Measured values occupy value1 to value4 in the order they are added, each with two
            // decimals and a 1.4 print width.
            col = new ProtColumn { ProtKind = ProtKind, Header = "U<sub>p</sub>", FieldName = "value1", Unit = "kV", LegendText = Resources.string_prots_pnk_up_legend, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 2, IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 1.4, PrintDocking = ProtColDocking.Right };
            protDefinition.Columns.Add(col);

            col = new ProtColumn { ProtKind = ProtKind, Header = "T", FieldName = "value2", Unit = "min", LegendText = Resources.string_prots_pnk_t_legend, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 2, IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 1.4, PrintDocking = ProtColDocking.Right };
            protDefinition.Columns.Add(col);

            col = new ProtColumn { ProtKind = ProtKind, Header = "I<sub>u</sub>", FieldName = "value3", Unit = "µA", LegendText = Resources.string_prots_pnk_iu_legend, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 2, IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 1.4, PrintDocking = ProtColDocking.Right };
            protDefinition.Columns.Add(col);

            col = new ProtColumn { ProtKind = ProtKind, Header = "I<sub>ud</sub>", FieldName = "value4", Unit = "µA", LegendText = Resources.string_prots_pnk_iud_legend, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 2, IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 1.4, PrintDocking = ProtColDocking.Right };
            protDefinition.Columns.Add(col);

            // Uses the same comma-split result item list as the other protocol definitions but has
            // its own PNK legend; a missing settings chain gives a 1.5 print width.
            ProtColumn result = new ProtColumn
            {
                ProtKind = ProtKind,
                Header = Resources.string_prots_common_result_header,
                FieldName = "result", Unit = "",
                LegendText = Resources.string_prots_pnk_result_legend,
                Width = 30,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 0,
                IsEditable = true,
                IsDropDown = true,
                ItemsSource = Resources.string_prots_common_result_items?.Split(',')?.ToList<string>(),
                Alignment = ProtColAlignment.Center,
                PrintWidth = _appSettings?.Settings?.MeasSettings?.MeasCommonSettings?.ResultColumnWidth ?? 1.5,
                PrintDocking = ProtColDocking.Right,
                ShowInGroupRow = true
            };
            protDefinition.Columns.Add(result);
        }
    }
}
