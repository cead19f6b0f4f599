/*
 * Builds the column layout of the lighting luminance protocol. ProtDefine records the measurement
 * ID and settings, DefineColumns swaps in a new collection of five columns, and the title is
 * enabled. The symbol and result print widths are read from _appSettings and default to 1.5 when
 * any part of that chain is null. The circuit and luminance columns differ from the rest by naming
 * a lighting dialog as an editor and by setting AllowHtml.
 */
using SollaVex.Language;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace SollaVex.Business.ProtDefinition {
    /// <summary>
    /// Definicja protokołu pomiaru luminancji oświetlenia
    /// </summary>
    public class ProtDefineOswl : ProtDefineBase {
        /// <summary>
        /// Rodzaj danych pomiarowych
        /// </summary>
        public override ProtKind ProtKind => ProtKind.ProtKindOSWL;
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
            // _appSettings has to be assigned before DefineColumns, because the symbol and result
            // print widths below read it.
            _appSettings = appSettings;
            DefineColumns(protDefinition);
            // A null protDefinition gets through DefineColumns, which returns early, but fails
            // here, so the caller must supply one.
            protDefinition.ShowTitle = true;
        }

        /// <summary>
        /// Definiowanie kolumn
        /// </summary>
        /// <param name="protDefinition"></param>
        public override void DefineColumns(ProtDefinition protDefinition) {
            if (protDefinition == null)
                return;

            // Replacing the collection means a repeated call yields the same five columns rather
            // than ten.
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
            // With no settings available, for example when DefineColumns is called on its own
            // before ProtDefine, this print width is 1.5.
            protDefinition.Columns.Add(col);

            // circuit
            col = new ProtColumn {
                ProtKind = ProtKind,
                Header = Resources.string_prots_oswl_circuit_header,
                FieldName = DbFieldNames.DB_FIELD_CIRCUIT,
                GroupEditorName = ProtColEditorNames.ColEditorNameOswlDialog,
                EditorName = ProtColEditorNames.ColEditorNameCircuitsDialog,
                Unit = null,
                LegendText = Resources.string_prots_oswl_circuit_header,
                Width = -1,
                Print = true,
                PrintLegend = false,
                DecimalPlaces = 0,
                IsEditable = true,
                Alignment = ProtColAlignment.Left,
                MinWidth = 150,
                PrintWidth = 2.5,
                PrintDocking = ProtColDocking.Fill,
                AllowHtml = true,
                ShowInGroupRow = true
            };
            // The circuit column names two editors: the lighting dialog as GroupEditorName and the
            // circuits dialog as EditorName. It is the first column here with AllowHtml set, and
            // its header resource also serves as its legend text.
            protDefinition.Columns.Add(col);

            // l
            col = new ProtColumn {
                ProtKind = ProtKind,
                Header = "L",
                FieldName = DbFieldNames.DB_FIELD_VALUE1,
                EditorName = ProtColEditorNames.ColEditorNameOswlDialog,
                Unit = "cd/m<sup>2</sup>",
                LegendText = Resources.string_prots_oswl_l_legend,
                Width = 40,
                Print = true,
                PrintLegend = false,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 2.0,
                PrintDocking = ProtColDocking.Right,
                AllowHtml = true
            };
            // The luminance value is stored in VALUE1 with two decimals, and its unit contains
            // <sup> markup. Like the circuit column, it sets AllowHtml and names the lighting
            // dialog, here as its EditorName. Its legend is not printed.
            protDefinition.Columns.Add(col);

            // result
            col = new ProtColumn {
                ProtKind = ProtKind,
                Header = Resources.string_prots_common_result_header,
                FieldName = "result",
                Unit = "",
                LegendText = Resources.string_prots_oswl_result_legend,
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
            // The result column uses the literal field name "result" and an empty-string unit. Its
            // choices come from splitting the shared result-items resource on commas, and they are
            // null if that resource is null.
            protDefinition.Columns.Add(col);
        }


    }
}
