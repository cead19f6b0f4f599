/*
 * Supplies the table layout for an insulation resistance protocol that records R15 and R60
 * readings, their ratio, and a second ratio picked from a list. ProtDefine stores the network id
 * and the application settings, then calls DefineColumns. DefineColumns replaces the column list
 * with eight columns: ordinal, symbol, circuit, R15, R60, R60/R15, R60/R15w and a result
 * drop-down. The measurement fields start at value2, so value1 is never assigned a column here.
 * The stored settings only affect the print widths of the symbol and result columns.
 */
using System.Linq;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Language;

namespace SollaVex.Business.ProtDefinition {
    /// <summary>
    /// T - R - RI - rezystancja izolacji przewodów fazowych względem PE i N oraz PE - N
    /// </summary>
    public class ProtDefineTrri : ProtDefineBase {
        /// <summary>Typ protokołu</summary>
        public override ProtKind ProtKind {
            // This kind is copied into the ProtKind of each column, marking every entry as
            // ProtKindTRRI.
            get {
                return ProtKind.ProtKindTRRI;
            }
        }

        /// <summary>ID sieci</summary>
        public override int NetId {
            get;
            set;
        }

        /// <summary> Konstruktor </summary>
        public ProtDefineTrri() {
        }

        /// <summary>
        /// Definicja standardów protokołu
        /// </summary>
        /// <param name="protDefinition">Definicja protokołu</param>
        /// <param name="netId">Identyfikator sieci</param>
        /// <param name="kableFelv">Identyfikator stanu sieci (napowietrzna/kablowa/mieszana)</param>
        /// <param name="appSettings">Konfiguracja aplikacji</param>
        public override void ProtDefine(ProtDefinition protDefinition, int netId, int kableFelv, AppSettings appSettings) {
            // The settings are assigned first because DefineColumns reads _appSettings while
            // building the symbol and result columns. ShowTitle is set once the list is complete.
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
            // Replacing the collection, rather than adding to it, means a second call still leaves
            // exactly eight columns. The Add order below fixes the column order.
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
            // The ordinal is the only read-only column. Group rows show the ordinal, symbol,
            // circuit and result columns but none of the four measurement columns.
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
            // If the settings or any part of the chain down to SymbolColumnWidth is null, the
            // print width falls back to 1.5.
            protDefinition.Columns.Add(column);
            // 3. Obwód
            column = new ProtColumn {
                ProtKind = this.ProtKind,
                Header = Resources.string_prots_comon_circuit,
                FieldName = "circuit",
                EditorName = "CircuitsDialog",
                Unit = null,
                LegendText = Resources.string_prots_comon_circuit_legend,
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
            // The circuit column uses the shared circuit resources and names CircuitsDialog as its
            // editor, with MinWidth 150. It is the only Fill-docked column and the only one whose
            // legend is not printed.
            protDefinition.Columns.Add(column);
            // 4. Rezystancja R15
            column = new ProtColumn {
                ProtKind = this.ProtKind,
                Header = "R<sub>15</sub>",
                FieldName = "value2",
                Unit = "MΩ",
                LegendText = Resources.string_prots_trri_r15_legend,
                Width = 20,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 2,
                PrintDocking = ProtColDocking.Right,
            };
            // R15 is stored under value2 in megaohms. All four measurement columns in this layout
            // print at width 2, wider than the width 1 used by the contactor layouts.
            protDefinition.Columns.Add(column);
            // 5. Rezystancja R60
            column = new ProtColumn {
                ProtKind = this.ProtKind,
                Header = "R<sub>60</sub>",
                FieldName = "value3",
                Unit = "MΩ",
                LegendText = Resources.string_prots_trri_r60_legend,
                Width = 20,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 2,
                PrintDocking = ProtColDocking.Right,
            };
            // R60 is stored under value3 in megaohms.
            protDefinition.Columns.Add(column);
            // 6. Stosunek rezystancji R60/R15
            column = new ProtColumn {
                ProtKind = this.ProtKind,
                Header = "R<sub>60</sub>/R<sub>15</sub>",
                FieldName = "value4",
                Unit = "MΩ",
                LegendText = Resources.string_prots_trri_r60r15_legend,
                Width = 20,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 2,
                PrintDocking = ProtColDocking.Right,
            };
            // The ratio is an ordinary editable field under value4; nothing in this definition
            // derives it from value2 and value3. As an example of the quantity itself, readings of
            // R60 = 300 and R15 = 200 give 300 / 200 = 1.5.
            protDefinition.Columns.Add(column);
            // 7. Stosunek rezystancji R60/R15w
            column = new ProtColumn {
                ProtKind = this.ProtKind,
                Header = "R<sub>60</sub>/R<sub>15w</sub>",
                FieldName = "value5",
                Unit = "MΩ",
                LegendText = Resources.string_prots_trri_r60r15w_legend,
                Width = 20,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                IsDropDown = true,
                ItemsSource = Resources.string_prots_trri_r60r15w_items?.Split(',')?.ToList(),
                Alignment = ProtColAlignment.Center,
                PrintWidth = 2,
                PrintDocking = ProtColDocking.Right,
            };
            // Unlike the other measurements, value5 is a drop-down. Its choices are split on
            // commas from a protocol-specific resource rather than the shared result list. A null
            // resource gives a null ItemsSource, and an empty one gives a single empty choice.
            protDefinition.Columns.Add(column);
            // 8. Wynik
            column = new ProtColumn {
                ProtKind = this.ProtKind,
                Header = Resources.string_prots_common_result_header,
                FieldName = "result",
                Unit = "",
                LegendText = Resources.string_prots_trri_result_legend,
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
            // The result choices come from the shared comma-separated list. The print width
            // follows ResultColumnWidth, falling back to 1.5 when any part of the settings chain
            // is null.
            protDefinition.Columns.Add(column);
        }
    }
}
