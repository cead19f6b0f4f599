/*
 * Builds the column layout of the RLo continuity protocol for protective and equipotential
 * conductors. ProtDefine stores the net id and settings, then DefineColumns replaces Columns with
 * a row number, symbol, circuit, two resistance columns Rz and Rw in Ω, and a drop-down result
 * column. The symbol and result print widths depend on the stored settings, so ProtDefine sets
 * them before building the columns.
 */
using SollaVex.Business.ApplicationSettings;
using SollaVex.Language;
using System.Linq;

namespace SollaVex.Business.ProtDefinition
{
    /// <summary>
    /// Protokół ciągłości obwodów ochronnych i wyrównawczych (RLo)
    /// </summary>
    public class ProtDefineRlo : ProtDefineBase
    {
        /// <summary>
        /// Each column created below is tagged with this kind.
        /// </summary>
        public override ProtKind ProtKind => ProtKind.ProtKindRLO;
        public override int NetId { get; set; }

        public ProtDefineRlo()
        { }

        /// <summary>
        /// Metoda wywołuje definicję kolumn i definiuje tytuł protokołu
        /// </summary>
        /// <param name="netId">numer prostego toru (spis urządzeń i torów)</param>
        public override void ProtDefine(ProtDefinition protDefinition, int netId, int kableFelv, AppSettings appSettings)
        {
            NetId = netId;
            // Must precede DefineColumns; the symbol and result widths are read from _appSettings
            // while the columns are created.
            _appSettings = appSettings;
            DefineColumns(protDefinition);
            // DefineColumns tolerates a null definition, but this line does not, so protDefinition
            // must be non-null.
            protDefinition.ShowTitle = true;
        }

        /// <summary>
        /// metoda definiuje i zapisuje w właściwości ProtDefinition.Columns struktury kolumn
        /// </summary>
        public override void DefineColumns(ProtDefinition protDefinition)
        {
            if (protDefinition == null) { return; }
            // A fresh collection discards any previous columns, so rebuilding never duplicates
            // them.
            protDefinition.Columns = new System.Collections.ObjectModel.ObservableCollection<ProtColumn>();

            ProtColumn column = null;
            // Row number column is the only non-editable one.
            column = new ProtColumn { ProtKind = ProtKind, Header = Resources.string_prots_comon_lp, FieldName = "lp_txt", Unit = null, LegendText = Resources.string_prots_comon_lp_legend, Width = 10, Print = true, PrintLegend = true, DecimalPlaces = 0, IsEditable = false, Alignment = ProtColAlignment.Left, PrintWidth = 1, PrintDocking = ProtColDocking.Left, ShowInGroupRow = true };
            protDefinition.Columns.Add(column);
            // Uses SymbolColumnWidth when the whole settings chain is non-null, otherwise 1.5.
            column = new ProtColumn { ProtKind = ProtKind, Header = Resources.string_prots_comon_symbol, FieldName = "symbol", Unit = null, LegendText = Resources.string_prots_comon_symbol_legend, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 0, IsEditable = true, Alignment = ProtColAlignment.Left, PrintWidth = _appSettings?.Settings?.MeasSettings?.MeasCommonSettings?.SymbolColumnWidth ?? 1.5d, PrintDocking = ProtColDocking.Left, ShowInGroupRow = true };
            protDefinition.Columns.Add(column);
            // Header and legend both come from the same circuit resource of this protocol. The
            // circuit is edited through CircuitsDialog, fills the remaining print space and keeps
            // its legend out of print.
            column = new ProtColumn { ProtKind = ProtKind, Header = Resources.string_prots_ro_circuit_header, FieldName = "circuit", EditorName = "CircuitsDialog", Unit = null, LegendText = Resources.string_prots_ro_circuit_header, Width = -1, MinWidth = 150, Print = true, PrintLegend = false, DecimalPlaces = 0, IsEditable = true, Alignment = ProtColAlignment.Left, PrintWidth = 2.5, PrintDocking = ProtColDocking.Fill, ShowInGroupRow = true };
            protDefinition.Columns.Add(column);
            // Rz and Rw each print 2 wide with two decimal places, right-docked after the circuit
            // column.
            column = new ProtColumn { ProtKind = ProtKind, Header = "R<sub>z</sub>", FieldName = "value1", Unit = "Ω", LegendText = Resources.string_prots_rlo_rz_legend, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 2, IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 2, PrintDocking = ProtColDocking.Right };
            protDefinition.Columns.Add(column);
            // Rw is in Ω, like Rz; both are stored in the generic value1/value2 fields, so
            // the order of these lines fixes the mapping.
            column = new ProtColumn { ProtKind = ProtKind, Header = "R<sub>w</sub>", FieldName = "value2", Unit = "Ω", LegendText = Resources.string_prots_rlo_rw_legend, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 2, IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 2, PrintDocking = ProtColDocking.Right };
            protDefinition.Columns.Add(column);
            column = new ProtColumn();
            column.ProtKind = ProtKind;
            column.Header = Resources.string_prots_common_result_header;
            column.FieldName = "result";
            column.Unit = "";
            // Result legend has its own resource, while header and items are shared with the other
            // protocols.
            column.LegendText = Resources.string_prots_ro_result_legend;
            column.Width = 30;
            column.Print = true;
            column.PrintLegend = true;
            column.DecimalPlaces = 0;
            column.IsEditable = true;
            column.IsDropDown = true;
            // Drop-down items are the comma-separated parts of the result resource; spaces are
            // kept and a null resource gives a null list.
            column.ItemsSource = Resources.string_prots_common_result_items?.Split(',')?.ToList<string>();
            column.Alignment = ProtColAlignment.Center;
            // 1.5 unless ResultColumnWidth is reachable in the settings.
            column.PrintWidth = _appSettings?.Settings?.MeasSettings?.MeasCommonSettings?.ResultColumnWidth ?? 1.5;
            column.PrintDocking = ProtColDocking.Right;
            column.ShowInGroupRow = true;
            protDefinition.Columns.Add(column);
        }
    }
}
