/*
 * Builds the column layout of the RiUrz insulation-resistance protocol into a ProtDefinition.
 * ProtDefine stores the net id and settings and then calls DefineColumns. DefineColumns replaces
 * Columns with a row number, symbol, circuit, eleven resistance columns in MΩ and a drop-down
 * result column. The resistance columns map in order to value1 through value11: the three
 * phase-to-phase pairs, each phase to PE, each phase to N, N to PE, and finally Rw. The settings
 * must be stored first, because the symbol and result print widths read them.
 */
using SollaVex.Business.ApplicationSettings;
using SollaVex.Language;
using System.Linq;

namespace SollaVex.Business.ProtDefinition
{
    /// <summary>
    /// Protokół pomiaru rezystancji izolacji międzyfazowej (RiUrz)
    /// </summary>
    public class ProtDefineRiurz : ProtDefineBase
    {
        /// <summary>
        /// Copied into every column below, tagging each with this protocol kind.
        /// </summary>
        public override ProtKind ProtKind => ProtKind.ProtKindRIURZ;
        public override int NetId { get; set; }

        public ProtDefineRiurz()
        { }

        /// <summary>
        /// Metoda wywołuje definicję kolumn i definiuje tytuł protokołu
        /// </summary>
        /// <param name="netId">numer prostego toru (spis urządzeń i torów)</param>
        public override void ProtDefine(ProtDefinition protDefinition, int netId, int kableFelv, AppSettings appSettings)
        {
            NetId = netId;
            // Set before DefineColumns so the symbol and result column widths can read the
            // configured values instead of the 1.5 fallbacks.
            _appSettings = appSettings;
            DefineColumns(protDefinition);
            // This line requires a non-null protDefinition even though DefineColumns itself
            // returns quietly on null.
            protDefinition.ShowTitle = true;
        }

        /// <summary>
        /// metoda definiuje i zapisuje w właściwości ProtDefinition.Columns struktury kolumn
        /// </summary>
        public override void DefineColumns(ProtDefinition protDefinition)
        {
            if (protDefinition == null) { return; }
            // Replacing the collection means repeated calls never accumulate columns; the previous
            // layout is dropped.
            protDefinition.Columns = new System.Collections.ObjectModel.ObservableCollection<ProtColumn>();

            ProtColumn column = null;
            // Row number column is read-only; every other column here is editable.
            column = new ProtColumn { ProtKind = ProtKind, Header = Resources.string_prots_comon_lp, FieldName = "lp_txt", Unit = null, LegendText = Resources.string_prots_comon_lp_legend, Width = 10, Print = true, PrintLegend = true, DecimalPlaces = 0, IsEditable = false, Alignment = ProtColAlignment.Left, PrintWidth = 1, PrintDocking = ProtColDocking.Left, ShowInGroupRow = true };
            protDefinition.Columns.Add(column);
            // PrintWidth is SymbolColumnWidth when appSettings, Settings, MeasSettings and
            // MeasCommonSettings are all non-null, otherwise 1.5.
            column = new ProtColumn { ProtKind = ProtKind, Header = Resources.string_prots_comon_symbol, FieldName = "symbol", Unit = null, LegendText = Resources.string_prots_comon_symbol_legend, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 0, IsEditable = true, Alignment = ProtColAlignment.Left, PrintWidth = _appSettings?.Settings?.MeasSettings?.MeasCommonSettings?.SymbolColumnWidth ?? 1.5d, PrintDocking = ProtColDocking.Left, ShowInGroupRow = true };
            protDefinition.Columns.Add(column);
            // Circuit column opens the CircuitsDialog editor and is the only column with Width -1
            // plus MinWidth 150. It docks as Fill on print, and its legend is not printed.
            column = new ProtColumn { ProtKind = ProtKind, Header = Resources.string_prots_comon_circuit, FieldName = "circuit", EditorName = "CircuitsDialog", Unit = null, LegendText = Resources.string_prots_comon_circuit_legend, Width = -1, MinWidth = 150, Print = true, PrintLegend = false, DecimalPlaces = 0, IsEditable = true, Alignment = ProtColAlignment.Left, PrintWidth = 2.5, PrintDocking = ProtColDocking.Fill, ShowInGroupRow = true };
            protDefinition.Columns.Add(column);
            // legend is reused for each resistance column as both the header and the suffix of the
            // legend text, e.g. R<sub>U-V</sub> gives that header and a legend of the
            // insulation-resistance resource, a space, then R<sub>U-V</sub>.
            string legend = "R<sub>U-V</sub>";
            // Each resistance column prints 0.9 wide, so the eleven right-docked resistance
            // columns add up to 9.9. All of them use two decimals and centred alignment, and none
            // sets ShowInGroupRow.
            column = new ProtColumn { ProtKind = ProtKind, Header = legend, FieldName = "value1", Unit = "MΩ", LegendText = Resources.string_prots_comon_insulation_resistance + " " + legend, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 2, IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 0.9, PrintDocking = ProtColDocking.Right };
            protDefinition.Columns.Add(column);
            legend = "R<sub>V-W</sub>";
            column = new ProtColumn { ProtKind = ProtKind, Header = legend, FieldName = "value2", Unit = "MΩ", LegendText = Resources.string_prots_comon_insulation_resistance + " " + legend, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 2, IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 0.9, PrintDocking = ProtColDocking.Right };
            protDefinition.Columns.Add(column);
            legend = "R<sub>W-U</sub>";
            column = new ProtColumn { ProtKind = ProtKind, Header = legend, FieldName = "value3", Unit = "MΩ", LegendText = Resources.string_prots_comon_insulation_resistance + " " + legend, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 2, IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 0.9, PrintDocking = ProtColDocking.Right };
            protDefinition.Columns.Add(column);
            // Phase-to-PE readings occupy value4 to value6, directly after the three
            // phase-to-phase pairs.
            legend = "R<sub>U-PE</sub>";
            column = new ProtColumn { ProtKind = ProtKind, Header = legend, FieldName = "value4", Unit = "MΩ", LegendText = Resources.string_prots_comon_insulation_resistance + " " + legend, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 2, IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 0.9, PrintDocking = ProtColDocking.Right };
            protDefinition.Columns.Add(column);
            legend = "R<sub>V-PE</sub>";
            column = new ProtColumn { ProtKind = ProtKind, Header = legend, FieldName = "value5", Unit = "MΩ", LegendText = Resources.string_prots_comon_insulation_resistance + " " + legend, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 2, IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 0.9, PrintDocking = ProtColDocking.Right };
            protDefinition.Columns.Add(column);
            legend = "R<sub>W-PE</sub>";
            column = new ProtColumn { ProtKind = ProtKind, Header = legend, FieldName = "value6", Unit = "MΩ", LegendText = Resources.string_prots_comon_insulation_resistance + " " + legend, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 2, IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 0.9, PrintDocking = ProtColDocking.Right };
            protDefinition.Columns.Add(column);
            // Phase-to-N readings occupy value7 to value9.
            legend = "R<sub>U-N</sub>";
            column = new ProtColumn { ProtKind = ProtKind, Header = legend, FieldName = "value7", Unit = "MΩ", LegendText = Resources.string_prots_comon_insulation_resistance + " " + legend, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 2, IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 0.9, PrintDocking = ProtColDocking.Right };
            protDefinition.Columns.Add(column);
            legend = "R<sub>V-N</sub>";
            column = new ProtColumn { ProtKind = ProtKind, Header = legend, FieldName = "value8", Unit = "MΩ", LegendText = Resources.string_prots_comon_insulation_resistance + " " + legend, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 2, IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 0.9, PrintDocking = ProtColDocking.Right };
            protDefinition.Columns.Add(column);
            legend = "R<sub>W-N</sub>";
            column = new ProtColumn { ProtKind = ProtKind, Header = legend, FieldName = "value9", Unit = "MΩ", LegendText = Resources.string_prots_comon_insulation_resistance + " " + legend, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 2, IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 0.9, PrintDocking = ProtColDocking.Right };
            protDefinition.Columns.Add(column);
            // N to PE goes to value10 and Rw to value11, so every generic field from value1 to
            // value11 has a column in this protocol.
            legend = "R<sub>N-PE</sub>";
            column = new ProtColumn { ProtKind = ProtKind, Header = legend, FieldName = "value10", Unit = "MΩ", LegendText = Resources.string_prots_comon_insulation_resistance + " " + legend, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 2, IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 0.9, PrintDocking = ProtColDocking.Right };
            protDefinition.Columns.Add(column);
            legend = "R<sub>w</sub>";
            column = new ProtColumn { ProtKind = ProtKind, Header = legend, FieldName = "value11", Unit = "MΩ", LegendText = Resources.string_prots_comon_insulation_resistance + " " + legend, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 2, IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 0.9, PrintDocking = ProtColDocking.Right };
            protDefinition.Columns.Add(column);
            column = new ProtColumn();
            column.ProtKind = ProtKind;
            column.Header = Resources.string_prots_common_result_header;
            column.FieldName = "result";
            column.Unit = "";
            // Result legend comes from the insulation result resource, not from a resource named
            // after this protocol.
            column.LegendText = Resources.string_prots_insulation_result_legend;
            column.Width = 30;
            column.Print = true;
            column.PrintLegend = true;
            column.DecimalPlaces = 0;
            column.IsEditable = true;
            column.IsDropDown = true;
            // Items are the comma-separated parts of the shared result resource, untrimmed; a null
            // resource leaves ItemsSource null.
            column.ItemsSource = Resources.string_prots_common_result_items?.Split(',')?.ToList<string>();
            column.Alignment = ProtColAlignment.Center;
            // Falls back to 1.5 when ResultColumnWidth cannot be reached through the settings
            // chain.
            column.PrintWidth = _appSettings?.Settings?.MeasSettings?.MeasCommonSettings?.ResultColumnWidth ?? 1.5;
            column.PrintDocking = ProtColDocking.Right;
            column.ShowInGroupRow = true;
            protDefinition.Columns.Add(column);
        }
    }
}
