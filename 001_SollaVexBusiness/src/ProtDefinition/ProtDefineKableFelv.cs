/*
 * Builds the column layout of the cable measurement protocol. ProtDefine stores the measurement ID
 * and the application settings, DefineColumns replaces the protocol's column collection with ten
 * ProtColumn entries, and then the protocol title is switched on. Each column is tagged with this
 * class's ProtKind and bound to a database field. Settings are read only through the _appSettings
 * field set in ProtDefine, so the symbol and result print widths depend on ProtDefine having run
 * first; otherwise they fall back to 1.5. Several columns take their drop-down choices from
 * comma-separated resource strings or from a fixed list of cross-sections.
 */
using SollaVex.Language;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace SollaVex.Business.ProtDefinition {
    /// <summary>
    /// Definicja protokołu pomiaru kabli
    /// </summary>
    public class ProtDefineKableFelv : ProtDefineBase {
        /// <summary>
        /// Rodzaj danych pomiarowych
        /// </summary>
        public override ProtKind ProtKind => ProtKind.ProtKindFELV;
        /// <summary>
        /// ID pomiaru
        /// </summary>
        public override int NetId { get; set; } = 0;

        /// <summary>
        /// Wykonaj definicję protokołu
        /// </summary>
        /// <param name="protDefinition"></param>
        /// <param name="netId"></param>
        /// <param name="kableFelv"></param>
        public override void ProtDefine(ProtDefinition protDefinition, int netId, int kableFelv, ApplicationSettings.AppSettings appSettings) {
            NetId = netId;
            // _appSettings must be assigned before DefineColumns runs, because the symbol and
            // result columns read their print widths from it.
            _appSettings = appSettings;
            DefineColumns(protDefinition);
            // DefineColumns simply returns on a null protDefinition, but this assignment still
            // dereferences it, so callers must pass a non-null definition.
            protDefinition.ShowTitle = true;
        }

        /// <summary>
        /// Definiowanie kolumn
        /// </summary>
        /// <param name="protDefinition"></param>
        public override void DefineColumns(ProtDefinition protDefinition) {
            // A null definition leaves nothing to fill, so the method exits without creating a
            // collection.
            if (protDefinition == null)
                return;

            // A fresh collection replaces any earlier one, so calling DefineColumns again rebuilds
            // the ten columns instead of appending duplicates. The columns end up in the order
            // they are added below.
            protDefinition.Columns = new ObservableCollection<ProtColumn>();
            ProtColumn col = null;

            // l.p.
            col = new ProtColumn {
                ProtKind = ProtKind,
                Header = Resources.string_prots_comon_lp,
                FieldName = DbFieldNames.DB_FIELD_LPTXT,
                Unit = null,
                LegendText = Resources.string_prots_comon_lp_legend,
                Width = 10,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 0,
                IsEditable = false,
                Alignment = ProtColAlignment.Left,
                PrintWidth = 1.0,
                PrintDocking = ProtColDocking.Left,
                ShowInGroupRow = true
            };
            // The row-number column is the only one here with IsEditable false; every other column
            // is editable.
            protDefinition.Columns.Add(col);

            // symbol
            col = new ProtColumn {
                ProtKind = ProtKind,
                Header = Resources.string_prots_comon_symbol,
                FieldName = DbFieldNames.DB_FIELD_SYMBOL,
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
                ShowInGroupRow = true
            };
            // PrintWidth walks the settings chain with null-conditional access, so if _appSettings
            // or any level down to MeasCommonSettings is null, or the chain yields null, ?? gives
            // 1.5. For example, before ProtDefine has set _appSettings this width is 1.5.
            protDefinition.Columns.Add(col);

            // circuit
            col = new ProtColumn {
                ProtKind = ProtKind,
                Header = Resources.string_prots_kable_circuit,
                FieldName = DbFieldNames.DB_FIELD_CIRCUIT,
                EditorName = ProtColEditorNames.ColEditorNameCircuitsDialog,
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
                ShowInGroupRow = true
            };
            // The circuit column names the circuits dialog as its EditorName and does not print
            // its legend. Unlike the fixed-width columns, it has Width -1 together with MinWidth
            // 150 and Fill docking.
            protDefinition.Columns.Add(col);

            // address
            col = new ProtColumn {
                ProtKind = ProtKind,
                Header = Resources.string_prots_kable_address_header,
                FieldName = DbFieldNames.DB_FIELD_STRING3,
                Unit = null,
                LegendText = Resources.string_prots_kable_address_legend,
                Width = 25,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 0,
                IsEditable = true,
                IsDropDown = false,
                Alignment = ProtColAlignment.Left,
                PrintWidth = 2.3,
                PrintDocking = ProtColDocking.Right
            };
            // The address is stored in the generic STRING3 field and is free text, with IsDropDown
            // explicitly false.
            protDefinition.Columns.Add(col);

            // isotype
            col = new ProtColumn {
                ProtKind = ProtKind,
                Header = Resources.string_prots_kable_isotype_header,
                FieldName = DbFieldNames.DB_FIELD_STRING2,
                Unit = null,
                LegendText = Resources.string_prots_kable_isotype_legend,
                Width = 25,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 0,
                IsEditable = true,
                IsDropDown = true,
                ItemsSource = Resources.string_prots_kable_istype_items?.Split(',')?.ToList(),
                Alignment = ProtColAlignment.Left,
                PrintWidth = 2.3,
                PrintDocking = ProtColDocking.Right
            };
            // ItemsSource is the isotype resource split on commas, so a resource such as "A,B"
            // gives the list ["A","B"]. A null resource leaves ItemsSource null because of the ?.
            // operators.
            protDefinition.Columns.Add(col);

            // cont
            col = new ProtColumn {
                ProtKind = ProtKind,
                Header = Resources.string_prots_kable_cont_header,
                FieldName = DbFieldNames.DB_FIELD_STRING1,
                Unit = Resources.string_prots_common_yesno,
                LegendText = Resources.string_prots_kable_cont_legend,
                Width = 25,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 0,
                IsEditable = true,
                IsDropDown = true,
                ItemsSource = Resources.string_prots_common_result_items?.Split(',')?.ToList(),
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1.4,
                PrintDocking = ProtColDocking.Right
            };
            // The continuity column stores its value in STRING1 and takes its choices from the
            // same result-items resource as the result column, with the yes/no resource as its
            // unit.
            protDefinition.Columns.Add(col);

            // s
            col = new ProtColumn {
                ProtKind = ProtKind,
                Header = Resources.string_prots_kable_s_header,
                FieldName = DbFieldNames.DB_FIELD_VALUE2,
                Unit = "mm<sup>2</sup>",
                LegendText = Resources.string_prots_kable_s_legend,
                Width = 20,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                IsDropDown = true,
                ItemsSource = "0.5,0.75,1,1.5,2.5,4,6,10,16,25,35,50,70,95,120,150,185,240,300,400,500".Split(',')?.ToList(),
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1.4,
                PrintDocking = ProtColDocking.Right
            };
            // The cross-section choices come from a fixed literal that splits into 21 text
            // entries, from 0.5 up to 500. The entries stay strings, while the column itself is
            // set to two decimal places.
            protDefinition.Columns.Add(col);

            // rz
            col = new ProtColumn {
                ProtKind = ProtKind,
                Header = "R<sub>z</sub>",
                FieldName = DbFieldNames.DB_FIELD_VALUE3,
                Unit = "MΩ",
                LegendText = Resources.string_prots_kable_rz_legend,
                Width = 20,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1.4,
                PrintDocking = ProtColDocking.Right
            };
            // R_z is stored in VALUE3 in MΩ with two decimals and a print width of 1.4.
            protDefinition.Columns.Add(col);

            // rw
            col = new ProtColumn {
                ProtKind = ProtKind,
                Header = "R<sub>w</sub>",
                FieldName = DbFieldNames.DB_FIELD_VALUE5,
                Unit = "MΩ",
                LegendText = Resources.string_prots_kable_rw_legend,
                Width = 20,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1.2,
                PrintDocking = ProtColDocking.Right
            };
            // R_w shares the MΩ unit and two decimals with R_z but is stored in VALUE5 and prints
            // narrower, at 1.2 against 1.4.
            protDefinition.Columns.Add(col);

            // result
            col = new ProtColumn {
                ProtKind = ProtKind,
                Header = Resources.string_prots_common_result_header,
                FieldName = "result",
                Unit = null,
                LegendText = Resources.string_prots_insulation_result_legend,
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
                ShowInGroupRow = true
            };
            // The result column binds to the literal field name "result" rather than a
            // DbFieldNames constant. Its print width follows the same settings fallback as the
            // symbol column, here through ResultColumnWidth with a default of 1.5.
            protDefinition.Columns.Add(col);
        }
    }
}
