/*
 * Builds the grid and print layout for PPE protocol rows. ProtDefine records the network id and
 * settings, DefineColumns swaps in a new collection of eight columns in display order, and the
 * title is turned on afterwards. After the shared row number, symbol and circuit columns come four
 * numeric columns, value1 to value4, with fixed units kV, min, mA and mA, then a result drop-down.
 * _appSettings must be set before DefineColumns because it supplies the symbol and result print
 * widths.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Language;

namespace SollaVex.Business.ProtDefinition
{
    public class ProtDefinePpe : ProtDefineBase
    {
        /// <summary>
        /// Every column created below copies this kind.
        /// </summary>
        public override ProtKind ProtKind => ProtKind.ProtKindPPE;

        /// <summary>
        /// Set from ProtDefine's netId and not read elsewhere in this class.
        /// </summary>
        public override int NetId { get; set; }

        public ProtDefinePpe()
            : base()
        {
        }

        /// <summary>
        /// Assigns the settings first since DefineColumns reads them; with null settings, both
        /// settings-driven print widths become 1.5.
        /// </summary>
        public override void ProtDefine(ProtDefinition protDefinition, int netId, int kableFelv, AppSettings appSettings)
        {
            NetId = netId;
            _appSettings = appSettings;
            DefineColumns(protDefinition);
            protDefinition.ShowTitle = true;
        }

        public override void DefineColumns(ProtDefinition protDefinition)
        {
            // A null definition gets no columns.
            if (protDefinition == null)
            {
                return;
            }

            // A new collection on every call means calling twice still leaves eight columns.
            protDefinition.Columns = new ObservableCollection<ProtColumn>();
            ProtColumn protColumn = null;

            protColumn = new ProtColumn
            {
                ProtKind = ProtKind,
                Header = Resources.string_prots_comon_lp,
                FieldName = "lp_txt",
                Unit = null,
                LegendText = Resources.string_prots_comon_lp_legend,
                Width = 10.0,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 0,
                IsEditable = false,
                Alignment = ProtColAlignment.Left,
                PrintWidth = 1.0,
                PrintDocking = ProtColDocking.Left,
                ShowInGroupRow = true
            };

            // The row number column is read-only and shown in group rows. Of the later columns,
            // only symbol, circuit and result also set ShowInGroupRow.
            protDefinition.Columns.Add(protColumn);

            // The print width falls back to 1.5 when _appSettings or any step of the settings
            // chain is null.
            protColumn = new ProtColumn
            {
                ProtKind = ProtKind,
                Header = Resources.string_prots_comon_symbol,
                FieldName = "symbol",
                Unit = null,
                LegendText = Resources.string_prots_comon_symbol_legend,
                Width = 20.0,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 0,
                IsEditable = true,
                Alignment = ProtColAlignment.Left,
                PrintWidth = _appSettings?.Settings?.MeasSettings?.MeasCommonSettings?.SymbolColumnWidth ?? 1.5,
                PrintDocking = ProtColDocking.Left,
                ShowInGroupRow = true
            };

            protDefinition.Columns.Add(protColumn);

            // The circuit column is edited through CircuitsDialog and uses the common circuit
            // legend, which is not printed. Width is -1.0 with MinWidth 150, and the print width
            // is 2.5.
            protColumn = new ProtColumn
            {
                ProtKind = ProtKind,
                Header = Resources.string_prots_comon_circuit,
                FieldName = "circuit",
                EditorName = "CircuitsDialog",
                Unit = null,
                LegendText = Resources.string_prots_comon_circuit_legend,
                Width = -1.0,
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

            protDefinition.Columns.Add(protColumn);


            //--------------------------------------------------------------------------------------------
            //PPE
            //--------------------------------------------------------------------------------------------
            protColumn = new ProtColumn
            {
                ProtKind = ProtKind,
                Header = "U<sub>p</sub>",
                FieldName = "value1",
                Unit = "kV",
                LegendText = Resources.string_prots_ppe_up_legend,
                Width = 20.0,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1.4,
                PrintDocking = ProtColDocking.Right
            };
            // Headers such as U<sub>p</sub> are literals with HTML-style subscript tags written in
            // code, while the legends come from Resources.
            protDefinition.Columns.Add(protColumn);

            // Each measurement column fixes its unit here, unlike PAT, where the unit is picked
            // per row. All four use two decimals and a 1.4 print width.
            protColumn = new ProtColumn
            {
                ProtKind = ProtKind,
                Header = "t",
                FieldName = "value2",
                Unit = "min",
                LegendText = Resources.string_prots_ppe_t_legend,
                Width = 20.0,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1.4,
                PrintDocking = ProtColDocking.Right
            };
            protDefinition.Columns.Add(protColumn);

            // value3 and value4 both hold values in mA but point at separate legend resources.
            protColumn = new ProtColumn
            {
                ProtKind = ProtKind,
                Header = "I<sub>u</sub>",
                FieldName = "value3",
                Unit = "mA",
                LegendText = Resources.string_prots_ppe_iu_legend,
                Width = 20.0,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1.4,
                PrintDocking = ProtColDocking.Right
            };
            protDefinition.Columns.Add(protColumn);

            protColumn = new ProtColumn
            {
                ProtKind = ProtKind,
                Header = "I<sub>ud</sub>",
                FieldName = "value4",
                Unit = "mA",
                LegendText = Resources.string_prots_ppe_iud_legend,
                Width = 20.0,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1.4,
                PrintDocking = ProtColDocking.Right
            };
            // PrintLegend is true on all four measurement columns, so each gets a printed legend
            // entry.
            protDefinition.Columns.Add(protColumn);

            //--------------------------------------------------------------------------------------------
            //Result
            protColumn = new ProtColumn
            {
                ProtKind = ProtKind,
                Header = Resources.string_prots_common_result_header,
                FieldName = "result",
                Unit = "",
                LegendText = Resources.string_prots_ppe_result_legend,
                Width = 30.0,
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
            // Result items come from splitting a resource text on commas, untrimmed, so "A,B"
            // gives two items. A null text leaves ItemsSource null; the legend is the PPE-specific
            // one.
            protDefinition.Columns.Add(protColumn);
        }
    }
}
