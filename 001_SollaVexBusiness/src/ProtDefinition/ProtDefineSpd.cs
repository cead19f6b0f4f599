/*
 * Supplies the table layout for the surge protection device test protocol. ProtDefine stores the
 * network id and the application settings, then calls DefineColumns. DefineColumns replaces the
 * definition's column list with six columns in display order: ordinal, symbol, circuit, DC
 * voltage, AC voltage and a result drop-down. DefineColumns reads the inherited _appSettings field
 * to size the printed symbol and result columns, so the settings have to be stored before it runs.
 * Calling DefineColumns directly on a fresh instance leaves that field unset, and both widths then
 * fall back to 1.5.
 */
using System.Linq;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Language;

namespace SollaVex.Business.ProtDefinition {
    /// <summary>
    /// SPD - per - próby ochrony przeciwprzepięciowej - próby ochrony przeciwprzepięciowej SPD typu 1 i typu 2
    /// </summary>
    public class ProtDefineSpd : ProtDefineBase {
        /// <summary>Typ protokołu</summary>
        public override ProtKind ProtKind {
            // The kind is fixed for this class and is copied into the ProtKind of every column
            // built below, so each column in the list carries ProtKindSPD.
            get {
                return ProtKind.ProtKindSPD;
            }
        }

        /// <summary>ID sieci</summary>
        public override int NetId {
            get;
            set;
        }

        /// <summary> Konstruktor </summary>
        public ProtDefineSpd() {
        }

        /// <summary>
        /// Definicja standardów protokołu
        /// </summary>
        /// <param name="protDefinition">Definicja protokołu</param>
        /// <param name="netId">Identyfikator sieci</param>
        /// <param name="kableFelv">Identyfikator stanu sieci (napowietrzna/kablowa/mieszana)</param>
        /// <param name="appSettings">Konfiguracja aplikacji</param>
        public override void ProtDefine(ProtDefinition protDefinition, int netId, int kableFelv, AppSettings appSettings) {
            // The settings are stored before DefineColumns is called because the symbol and result
            // columns read _appSettings while they are being constructed. ShowTitle is set only
            // after the column list exists.
            NetId = netId;
            _appSettings = appSettings;
            DefineColumns(protDefinition);
            protDefinition.ShowTitle = true;
        }

        /// <summary>
        /// Definiowanie kolumn
        /// </summary>
        /// <param name="protDefinition">Definicja protokołu</param>
        public override void DefineColumns(ProtDefinition protDefinition) {
            if(protDefinition == null)
                return;
            // A new collection replaces any earlier one, so calling DefineColumns a second time
            // rebuilds the same six columns rather than appending six more. The order of the Add
            // calls below is the column order.
            protDefinition.Columns = new System.Collections.ObjectModel.ObservableCollection<ProtColumn>();
            ProtColumn column = null;
            // 1. Lp
            column = new ProtColumn {
                ProtKind = this.ProtKind,
                Header = Resources.string_prots_comon_lp,
                FieldName = "lp_txt",
                Unit = null,
                LegendText = Resources.string_prots_comon_lp_legend,
                Width = 10,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 0,
                IsEditable = false,
                Alignment = ProtColAlignment.Left,
                PrintWidth = 1,
                PrintDocking = ProtColDocking.Left,
                ShowInGroupRow = true,
            };
            // The ordinal column is the only one in this layout that cannot be edited. It, the
            // symbol, the circuit and the result columns are flagged to show in group rows; the
            // two voltage columns are not.
            protDefinition.Columns.Add(column);
            // 2. Oznaczenie
            column = new ProtColumn {
                ProtKind = this.ProtKind,
                Header = Resources.string_prots_comon_symbol,
                FieldName = "symbol",
                Unit = null,
                LegendText = Resources.string_prots_comon_symbol_legend,
                Width = 20,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 0,
                IsEditable = true,
                Alignment = ProtColAlignment.Left,
                PrintWidth = _appSettings?.Settings?.MeasSettings?.MeasCommonSettings?.SymbolColumnWidth ?? 1.5,
                PrintDocking = ProtColDocking.Left,
                ShowInGroupRow = true,
            };
            // The symbol's print width is read through a null-conditional chain from
            // MeasCommonSettings.SymbolColumnWidth. If the settings or any link in that chain is
            // null, the expression yields null and 1.5 is used instead.
            protDefinition.Columns.Add(column);
            // 3. Obwód
            column = new ProtColumn {
                ProtKind = this.ProtKind,
                Header = Resources.string_prots_spd_circuit,
                FieldName = "circuit",
                EditorName = "CircuitsDialog",
                Unit = null,
                LegendText = Resources.string_prots_spd_circuit_legend,
                Width = -1,
                Print = true,
                PrintLegend = false,
                DecimalPlaces = 0,
                IsEditable = true,
                Alignment = ProtColAlignment.Left,
                MinWidth = 150,
                PrintWidth = 2.5,
                PrintDocking = ProtColDocking.Fill,
                ShowInGroupRow = true,
            };
            // The circuit column names CircuitsDialog as its editor and has MinWidth 150. It is
            // the only column docked with Fill, sitting between the Left-docked ordinal and symbol
            // and the Right-docked columns. It is also the only one whose legend is not printed.
            // Unlike the other protocols, it takes its header and legend from SPD-specific
            // resources.
            protDefinition.Columns.Add(column);
            // 4. Napięcie UDC
            column = new ProtColumn {
                ProtKind = this.ProtKind,
                Header = "U<sub>DC</sub>",
                FieldName = "value1",
                Unit = "V",
                LegendText = Resources.string_prots_spd_udc_legend,
                Width = 40,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 1,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 2,
                PrintDocking = ProtColDocking.Right,
            };
            // Both voltage columns share one shape: one decimal place, width 40, print width 2,
            // centred and docked right. Their headers carry subscript tags around the DC and AC
            // labels rather than plain text.
            protDefinition.Columns.Add(column);
            // 5. Napięcie UAC
            column = new ProtColumn {
                ProtKind = this.ProtKind,
                Header = "U<sub>AC</sub>",
                FieldName = "value2",
                Unit = "V",
                LegendText = Resources.string_prots_spd_uac_legend,
                Width = 40,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 1,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 2,
                PrintDocking = ProtColDocking.Right,
            };
            // The AC reading goes under value2, so value1 and value2 are the only numeric fields
            // this layout uses.
            protDefinition.Columns.Add(column);
            // 6. Wynik
            column = new ProtColumn {
                ProtKind = this.ProtKind,
                Header = Resources.string_prots_common_result_header,
                FieldName = "result",
                Unit = "",
                LegendText = Resources.string_prots_spd_result_legend,
                Width = 30,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 0,
                IsEditable = true,
                IsDropDown = true,
                ItemsSource = Resources.string_prots_common_result_items?.Split(',')?.ToList(),
                Alignment = ProtColAlignment.Center,
                PrintWidth = _appSettings?.Settings?.MeasSettings?.MeasCommonSettings?.ResultColumnWidth ?? 1.5,
                PrintDocking = ProtColDocking.Right,
                ShowInGroupRow = true,
            };
            // The drop-down choices come from splitting the shared comma-separated result
            // resource. For example, a value of A,B,C gives the three items A, B and C. A null
            // resource leaves ItemsSource null, and an empty one gives a single empty item. Its
            // print width follows ResultColumnWidth, with the same 1.5 fallback as the symbol
            // column.
            protDefinition.Columns.Add(column);
        }
    }
}
