/*
 * Builds the column layout of the lighting operating-time protocol. ProtDefine saves the
 * measurement ID and the application settings, DefineColumns replaces the protocol's columns with
 * six new ones, and then the protocol title is turned on. The symbol and result columns take their
 * print widths from the settings held in _appSettings, falling back to 1.5, so ProtDefine must set
 * that field before the columns are built. Two numeric columns measured in minutes, t and t_w, sit
 * between the circuit column and the result column.
 */
using SollaVex.Language;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace SollaVex.Business.ProtDefinition {
    /// <summary>
    /// Definicja protokołu pomiaru czasu działania oświetlenia
    /// </summary>
    public class ProtDefineOswt : ProtDefineBase {
        /// <summary>
        /// Rodzaj danych pomiarowych
        /// </summary>
        public override ProtKind ProtKind => ProtKind.ProtKindOSWT;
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
            // _appSettings is set before DefineColumns so that the settings-based print widths are
            // applied. A null appSettings just yields the 1.5 defaults.
            _appSettings = appSettings;
            DefineColumns(protDefinition);
            // Unlike DefineColumns, this line does not tolerate a null protDefinition.
            protDefinition.ShowTitle = true;
        }

        /// <summary>
        /// Definiowanie kolumn
        /// </summary>
        /// <param name="protDefinition"></param>
        public override void DefineColumns(ProtDefinition protDefinition) {
            // With no definition there is nothing to fill, and no collection is created.
            if (protDefinition == null)
                return;

            // Every call starts from a new, empty collection, so the six columns below are never
            // duplicated.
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
            // Only the row-number column is read-only; every other column here has IsEditable
            // true.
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
            // The chain of ?. operators makes PrintWidth null when any settings level is missing,
            // and ?? then gives 1.5.
            protDefinition.Columns.Add(col);

            // circuit
            col = new ProtColumn {
                ProtKind = ProtKind,
                Header = Resources.string_prots_oswt_circuit_header,
                FieldName = DbFieldNames.DB_FIELD_CIRCUIT,
                EditorName = ProtColEditorNames.ColEditorNameCircuitsDialog,
                Unit = null,
                LegendText = Resources.string_prots_oswt_circuit_header,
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
            // The circuit header resource doubles as the legend text, that legend is not printed,
            // and the circuits dialog is named as EditorName.
            protDefinition.Columns.Add(col);

            // t
            col = new ProtColumn {
                ProtKind = ProtKind,
                Header = "t",
                FieldName = DbFieldNames.DB_FIELD_VALUE1,
                Unit = "min",
                LegendText = Resources.string_prots_oswt_t_legend,
                Width = 40,
                Print = true,
                PrintLegend = false,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 2.0,
                PrintDocking = ProtColDocking.Right
            };
            // The measured time t goes to VALUE1 in minutes with two decimals, and PrintLegend is
            // false for it.
            protDefinition.Columns.Add(col);

            // tw
            col = new ProtColumn {
                ProtKind = ProtKind,
                Header = "t<sub>w</sub>",
                FieldName = DbFieldNames.DB_FIELD_VALUE2,
                Unit = "min",
                LegendText = Resources.string_prots_oswt_tw_legend,
                Width = 40,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 2.0,
                PrintDocking = ProtColDocking.Right
            };
            // t_w uses the next field, VALUE2, with the same unit, widths and decimals as t, but
            // its legend is printed.
            protDefinition.Columns.Add(col);

            // result
            col = new ProtColumn {
                ProtKind = ProtKind,
                Header = Resources.string_prots_common_result_header,
                FieldName = "result",
                Unit = "",
                LegendText = Resources.string_prots_oswt_result_legend,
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
            // The result column's choices are the shared result-items resource split on commas.
            // Its print width follows ResultColumnWidth with the same 1.5 fallback.
            protDefinition.Columns.Add(col);
        }
    }
}
