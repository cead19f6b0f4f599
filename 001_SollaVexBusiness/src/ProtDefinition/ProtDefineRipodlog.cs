/*
 * Builds the column layout of the RiPODLOG floor-meter protocol into a ProtDefinition. ProtDefine
 * stores the net id and application settings, then calls DefineColumns. DefineColumns replaces the
 * Columns collection with a fixed sequence: a read-only row number, symbol, circuit, five
 * two-decimal measurement columns and a drop-down result column. The measurement columns map to
 * value1 to value3, value10 and value11. The symbol and result print widths come from the shared
 * measurement settings when present, so the settings must be stored before the columns are built.
 */
using SollaVex.Business.ApplicationSettings;
using SollaVex.Language;
using System.Linq;

namespace SollaVex.Business.ProtDefinition
{
    /// <summary>
    /// Protokół pomiaru miernikiem podłogowym (RiPODLOG)
    /// </summary>
    public class ProtDefineRipodlog : ProtDefineBase
    {
        /// <summary>
        /// Every column built below copies this kind, so each column records which protocol it
        /// belongs to.
        /// </summary>
        public override ProtKind ProtKind => ProtKind.ProtKindRiPODLOG;
        public override int NetId { get; set; }

        public ProtDefineRipodlog()
        { }

        /// <summary>
        /// Metoda wywołuje definicję kolumn i definiuje tytuł protokołu
        /// </summary>
        /// <param name="netId">numer prostego toru (spis urządzeń i torów)</param>
        public override void ProtDefine(ProtDefinition protDefinition, int netId, int kableFelv, AppSettings appSettings)
        {
            NetId = netId;
            // Stored before DefineColumns because the symbol and result print widths read
            // _appSettings while the columns are created.
            _appSettings = appSettings;
            DefineColumns(protDefinition);
            // DefineColumns returns early on a null protDefinition, but this assignment still
            // dereferences it, so callers must pass a non-null definition.
            protDefinition.ShowTitle = true;
        }

        /// <summary>
        /// metoda definiuje i zapisuje w właściwości ProtDefinition.Columns struktury kolumn
        /// </summary>
        public override void DefineColumns(ProtDefinition protDefinition)
        {
            if (protDefinition == null) { return; }
            // A new collection replaces any existing one, so a second call rebuilds the layout
            // instead of appending duplicate columns.
            protDefinition.Columns = new System.Collections.ObjectModel.ObservableCollection<ProtColumn>();

            ProtColumn column = null;
            // Row number column is the only one with IsEditable false; it docks left on print,
            // like the symbol column.
            column = new ProtColumn { ProtKind = ProtKind, Header = Resources.string_prots_comon_lp, FieldName = "lp_txt", Unit = null, LegendText = Resources.string_prots_comon_lp_legend, Width = 10, Print = true, PrintLegend = true, DecimalPlaces = 0, IsEditable = false, Alignment = ProtColAlignment.Left, PrintWidth = 1, PrintDocking = ProtColDocking.Left, ShowInGroupRow = true };
            protDefinition.Columns.Add(column);
            // Print width falls back to 1.5 when any link of the settings chain is null, e.g. a
            // null appSettings gives 1.5, while a reachable SymbolColumnWidth of 2.0 gives 2.0.
            column = new ProtColumn { ProtKind = ProtKind, Header = Resources.string_prots_comon_symbol, FieldName = "symbol", Unit = null, LegendText = Resources.string_prots_comon_symbol_legend, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 0, IsEditable = true, Alignment = ProtColAlignment.Left, PrintWidth = _appSettings?.Settings?.MeasSettings?.MeasCommonSettings?.SymbolColumnWidth ?? 1.5d, PrintDocking = ProtColDocking.Left, ShowInGroupRow = true };
            protDefinition.Columns.Add(column);
            // Circuit column is edited through the editor named CircuitsDialog and is the only
            // column with Width -1 and a MinWidth of 150. It fills the remaining print space, and
            // its legend is not printed.
            column = new ProtColumn { ProtKind = ProtKind, Header = Resources.string_prots_comon_circuit, FieldName = "circuit", EditorName = "CircuitsDialog", Unit = null, LegendText = Resources.string_prots_comon_circuit_legend, Width = -1, MinWidth = 150, Print = true, PrintLegend = false, DecimalPlaces = 0, IsEditable = true, Alignment = ProtColAlignment.Left, PrintWidth = 2.5, PrintDocking = ProtColDocking.Fill, ShowInGroupRow = true };
            protDefinition.Columns.Add(column);
            // From here the measurement columns use two decimal places, centred alignment, right
            // docking and a fixed print width of 1.4, and leave ShowInGroupRow unset.
            column = new ProtColumn { ProtKind = ProtKind, Header = "R<sub>z</sub>", FieldName = "value1", Unit = "MΩ", LegendText = Resources.string_prots_ripodlog_rz_header, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 2, IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 1.4, PrintDocking = ProtColDocking.Right };
            protDefinition.Columns.Add(column);
            column = new ProtColumn { ProtKind = ProtKind, Header = "T", FieldName = "value2", Unit = "°C", LegendText = Resources.string_prots_ripodlog_t_header, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 2, IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 1.4, PrintDocking = ProtColDocking.Right };
            protDefinition.Columns.Add(column);
            column = new ProtColumn { ProtKind = ProtKind, Header = "w", FieldName = "value3", Unit = "%", LegendText = Resources.string_prots_ripodlog_w_header, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 2, IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 1.4, PrintDocking = ProtColDocking.Right };
            protDefinition.Columns.Add(column);
            // Rwmin and Rwmax are stored in value10 and value11, so value4 to value9 get no column
            // in this protocol.
            column = new ProtColumn { ProtKind = ProtKind, Header = "R<sub>wmin</sub>", FieldName = "value10", Unit = "MΩ", LegendText = Resources.string_prots_ripodlog_rwmin_header, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 2, IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 1.4, PrintDocking = ProtColDocking.Right };
            protDefinition.Columns.Add(column);
            column = new ProtColumn { ProtKind = ProtKind, Header = "R<sub>wmax</sub>", FieldName = "value11", Unit = "MΩ", LegendText = Resources.string_prots_ripodlog_rwmax_header, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 2, IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 1.4, PrintDocking = ProtColDocking.Right };
            protDefinition.Columns.Add(column);
            column = new ProtColumn();
            column.ProtKind = ProtKind;
            column.Header = Resources.string_prots_common_result_header;
            column.FieldName = "result";
            column.Unit = "";
            column.LegendText = Resources.string_prots_ripodlog_result_legend;
            column.Width = 30;
            column.Print = true;
            column.PrintLegend = true;
            column.DecimalPlaces = 0;
            column.IsEditable = true;
            column.IsDropDown = true;
            // Drop-down choices come from one comma-separated resource string, e.g. "A,B" becomes
            // the list A, B; Split does not trim spaces, and a null resource leaves ItemsSource
            // null.
            column.ItemsSource = Resources.string_prots_common_result_items?.Split(',')?.ToList<string>();
            column.Alignment = ProtColAlignment.Center;
            // Same fallback as the symbol column: 1.5 unless ResultColumnWidth is reachable
            // through the settings chain.
            column.PrintWidth = _appSettings?.Settings?.MeasSettings?.MeasCommonSettings?.ResultColumnWidth ?? 1.5;
            column.PrintDocking = ProtColDocking.Right;
            column.ShowInGroupRow = true;
            protDefinition.Columns.Add(column);
        }
    }
}
