/*
 * Supplies the table layout for the contactor test protocol. ProtDefine stores the network id and
 * the application settings, then calls DefineColumns, which discards any existing column list and
 * builds sixteen columns in order. They are: ordinal, symbol and circuit; rated voltage, rated
 * current and the Rc resistance; contact resistances for L1 to L3; insulation resistances from
 * each phase to PE; insulation resistances with two phases switched on together; and a result
 * drop-down. The twelve measurement columns map to value1 through value12 in that order. All of
 * them share two decimal places, width 20, print width 1, centred text and right docking. Only the
 * symbol and result print widths depend on the stored settings.
 */
using System.Linq;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Language;

namespace SollaVex.Business.ProtDefinition {
    /// <summary>
    /// STYCZ - Próby stycznika
    /// </summary>
    public class ProtDefineStycz : ProtDefineBase {
        /// <summary>Typ protokołu</summary>
        public override ProtKind ProtKind {
            // Each column below copies this value into its ProtKind, so every entry in the list is
            // tagged ProtKindSTYCZ.
            get {
                return ProtKind.ProtKindSTYCZ;
            }
        }

        /// <summary>ID sieci</summary>
        public override int NetId {
            get;
            set;
        }

        /// <summary> Konstruktor </summary>
        public ProtDefineStycz() {
        }

        /// <summary>
        /// Definicja standardów protokołu
        /// </summary>
        /// <param name="protDefinition">Definicja protokołu</param>
        /// <param name="netId">Identyfikator sieci</param>
        /// <param name="kableFelv">Identyfikator stanu sieci (napowietrzna/kablowa/mieszana)</param>
        /// <param name="appSettings">Konfiguracja aplikacji</param>
        public override void ProtDefine(ProtDefinition protDefinition, int netId, int kableFelv, AppSettings appSettings) {
            // The settings must be stored before DefineColumns runs, because the symbol and result
            // print widths are read from _appSettings during column construction. ShowTitle is set
            // only after the columns exist.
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
            // A fresh collection replaces whatever list the definition held, so repeated calls
            // always end with exactly sixteen columns. The order of the Add calls below is the
            // display order.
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
            // The ordinal column is the only one that cannot be edited. It, together with the
            // symbol, circuit and result columns, is shown in group rows; none of the twelve
            // measurement columns is.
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
            // The symbol print width comes from SymbolColumnWidth in the common measurement
            // settings. Any null along that chain gives null, and the ?? operator then substitutes
            // 1.5.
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
            // This circuit column uses the shared circuit header and legend resources, not
            // protocol-specific ones. It names CircuitsDialog as its editor and keeps MinWidth
            // 150. It is the only Fill-docked column and the only one whose legend is left off the
            // printout.
            protDefinition.Columns.Add(column);
            // 4. Napięcie znamionowe UN
            column = new ProtColumn {
                ProtKind = this.ProtKind,
                Header = "U<sub>n</sub>",
                FieldName = "value1",
                Unit = "V",
                LegendText = Resources.string_prots_stycz_un_legend,
                Width = 20,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1,
                PrintDocking = ProtColDocking.Right,
            };
            // The rated voltage is kept in volts under value1. Like every measurement in this
            // layout, it is shown with two decimal places.
            protDefinition.Columns.Add(column);
            // 5. Prąd znamionowy IN
            column = new ProtColumn {
                ProtKind = this.ProtKind,
                Header = "I<sub>n</sub>",
                FieldName = "value2",
                Unit = "A",
                LegendText = Resources.string_prots_stycz_in_legend,
                Width = 20,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1,
                PrintDocking = ProtColDocking.Right,
            };
            // The rated current is kept in amperes under value2.
            protDefinition.Columns.Add(column);
            // 6. Rezystancja sterownika Rc
            column = new ProtColumn {
                ProtKind = this.ProtKind,
                Header = "R<sub>c</sub>",
                FieldName = "value3",
                Unit = "Ω",
                LegendText = Resources.string_prots_stycz_rc_legend,
                Width = 20,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1,
                PrintDocking = ProtColDocking.Right,
            };
            // The Rc resistance is entered in ohms under value3. The three contact resistances
            // that follow also use ohms, but from value7 onward the unit is megaohms. The same
            // typed number is therefore a million times larger there: 2.5 in value4 means 2.5 Ω,
            // while 2.5 in value7 means 2,500,000 Ω.
            protDefinition.Columns.Add(column);
            // 7. Rezystancja stykEO - stycznika L1
            column = new ProtColumn {
                ProtKind = this.ProtKind,
                Header = "R<sub>stykL1</sub>",
                FieldName = "value4",
                Unit = "Ω",
                LegendText = Resources.string_prots_stycz_rstykl1_legend,
                Width = 20,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1,
                PrintDocking = ProtColDocking.Right,
            };
            // The L1 contact resistance goes under value4. The three contact columns differ only
            // in header, field name and legend resource.
            protDefinition.Columns.Add(column);
            // 8. Rezystancja stykEO - stycznika L2
            column = new ProtColumn {
                ProtKind = this.ProtKind,
                Header = "R<sub>stykL2</sub>",
                FieldName = "value5",
                Unit = "Ω",
                LegendText = Resources.string_prots_stycz_rstykl2_legend,
                Width = 20,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1,
                PrintDocking = ProtColDocking.Right,
            };
            // The L2 contact resistance goes under value5, also in ohms.
            protDefinition.Columns.Add(column);
            // 9. Rezystancja stykEO - stycznika L3
            column = new ProtColumn {
                ProtKind = this.ProtKind,
                Header = "R<sub>stykL3</sub>",
                FieldName = "value6",
                Unit = "Ω",
                LegendText = Resources.string_prots_stycz_rstykl3_legend,
                Width = 20,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1,
                PrintDocking = ProtColDocking.Right,
            };
            // The L3 contact resistance goes under value6; this is the last column measured in
            // ohms.
            protDefinition.Columns.Add(column);
            // 10. Rezystancja izolacji EO-PE stycznika L1
            column = new ProtColumn {
                ProtKind = this.ProtKind,
                Header = "R<sub>skL1</sub>",
                FieldName = "value7",
                Unit = "MΩ",
                LegendText = Resources.string_prots_stycz_rskl1_legend,
                Width = 20,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1,
                PrintDocking = ProtColDocking.Right,
            };
            // The insulation resistance from L1 to PE goes under value7, the first megaohm column.
            protDefinition.Columns.Add(column);
            // 11. Rezystancja izolacji EO-PE stycznika L2
            column = new ProtColumn {
                ProtKind = this.ProtKind,
                Header = "R<sub>skL2</sub>",
                FieldName = "value8",
                Unit = "MΩ",
                LegendText = Resources.string_prots_stycz_rskl2_legend,
                Width = 20,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1,
                PrintDocking = ProtColDocking.Right,
            };
            // The insulation resistance from L2 to PE goes under value8.
            protDefinition.Columns.Add(column);
            // 12. Rezystancja izolacji EO-PE stycznika L3
            column = new ProtColumn {
                ProtKind = this.ProtKind,
                Header = "R<sub>skL3</sub>",
                FieldName = "value9",
                Unit = "MΩ",
                LegendText = Resources.string_prots_stycz_rskl3_legend,
                Width = 20,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1,
                PrintDocking = ProtColDocking.Right,
            };
            // The insulation resistance from L3 to PE goes under value9.
            protDefinition.Columns.Add(column);
            // 13. Rezystancja izolacji stycznika EO-PE z załączonym L1 i L2
            column = new ProtColumn {
                ProtKind = this.ProtKind,
                Header = "R<sub>ssL12</sub>",
                FieldName = "value10",
                Unit = "MΩ",
                LegendText = Resources.string_prots_stycz_rssl1l2_legend,
                Width = 20,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1,
                PrintDocking = ProtColDocking.Right,
            };
            // The three two-phase insulation readings follow as value10 to value12, one for each
            // pair of phases. This first one covers L1 with L2.
            protDefinition.Columns.Add(column);
            // 14. Rezystancja izolacji stycznika EO-PE z załączonym L2 i L3
            column = new ProtColumn {
                ProtKind = this.ProtKind,
                Header = "R<sub>ssL23</sub>",
                FieldName = "value11",
                Unit = "MΩ",
                LegendText = Resources.string_prots_stycz_rssl2l3_legend,
                Width = 20,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1,
                PrintDocking = ProtColDocking.Right,
            };
            // The L2 with L3 reading is stored under value11.
            protDefinition.Columns.Add(column);
            // 15. Rezystancja izolacji stycznika EO-PE z załączonym L3 i L1
            column = new ProtColumn {
                ProtKind = this.ProtKind,
                Header = "R<sub>ssL31</sub>",
                FieldName = "value12",
                Unit = "MΩ",
                LegendText = Resources.string_prots_stycz_rssl3l1_legend,
                Width = 20,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1,
                PrintDocking = ProtColDocking.Right,
            };
            // The L3 with L1 reading is stored under value12, the highest field number used by
            // this layout.
            protDefinition.Columns.Add(column);
            // 16. Wynik
            column = new ProtColumn {
                ProtKind = this.ProtKind,
                Header = Resources.string_prots_common_result_header,
                FieldName = "result",
                Unit = "",
                LegendText = Resources.string_prots_stycz_result_legend,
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
            // The result choices are split from the shared comma-separated resource, so a value
            // such as A,B gives two items. A null resource leaves ItemsSource null, and an empty
            // string gives one empty item. The print width follows ResultColumnWidth, or 1.5 when
            // the settings chain yields null.
            protDefinition.Columns.Add(column);
        }
    }
}
