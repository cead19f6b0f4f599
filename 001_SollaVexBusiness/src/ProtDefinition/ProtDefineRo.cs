/*
 * Builds the grid and print layout for RO protocol rows. ProtDefine stores the network id and
 * settings, DefineColumns replaces the column collection with six columns in display order, and
 * the title is shown last. Beside the shared row number, symbol and circuit columns sit two
 * editable numeric columns in Ωm, value1 and value2, followed by a result drop-down. ProtDefine
 * sets _appSettings first because the symbol and result print widths are read from it.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Language;

namespace SollaVex.Business.ProtDefinition
{
    public class ProtDefineRo : ProtDefineBase
    {
        /// <summary>
        /// Copied into each column below.
        /// </summary>
        public override ProtKind ProtKind => ProtKind.ProtKindRO;

        public override int NetId { get; set; }

        public ProtDefineRo()
            : base()
        {
        }

        /// <summary>
        /// Order matters here: DefineColumns reads _appSettings, so it is assigned first. Null
        /// settings give print widths of 1.5 for symbol and result.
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
            if (protDefinition == null)
            {
                return;
            }

            // Replacing the collection keeps a second call from adding six more columns to the old
            // ones.
            protDefinition.Columns = new ObservableCollection<ProtColumn>();
            ProtColumn protColumn = null;

            // The row number column is read-only and docked left when printed.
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

            protDefinition.Columns.Add(protColumn);

            // The print width is 1.5 if _appSettings or any part of the settings chain is null.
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

            // The circuit column uses one RO-specific resource as both header and legend, but
            // PrintLegend is false, so that legend is not printed. Width is -1.0 with MinWidth
            // 150.
            protColumn = new ProtColumn
            {
                ProtKind = ProtKind,
                Header = Resources.string_prots_ro_circuit_header,
                FieldName = "circuit",
                EditorName = "CircuitsDialog",
                Unit = null,
                LegendText = Resources.string_prots_ro_circuit_header,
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

            // Only the row number, symbol, circuit and result columns set ShowInGroupRow; the two
            // Ωm columns keep the default.
            protDefinition.Columns.Add(protColumn);

            //--------------------------------------------------------------------------------------------
            //RO
            //--------------------------------------------------------------------------------------------
            protColumn = new ProtColumn
            {
                ProtKind = ProtKind,
                Header = "R<sub>o</sub>",
                FieldName = "value1",
                Unit = "Ωm",
                LegendText = Resources.string_prots_ro_ro_legend,
                Width = 20.0,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 2.0,
                PrintDocking = ProtColDocking.Right
            };
            // The R<sub>o</sub> header is a literal with HTML-style subscript tags. The value goes
            // in value1 with two decimals and a 2.0 print width.
            protDefinition.Columns.Add(protColumn);

            // Same layout as the column above, stored in value2 with its own legend.
            protColumn = new ProtColumn
            {
                ProtKind = ProtKind,
                Header = "R<sub>ow</sub>",
                FieldName = "value2",
                Unit = "Ωm",
                LegendText = Resources.string_prots_ro_row_legend,
                Width = 20.0,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 2.0,
                PrintDocking = ProtColDocking.Right
            };
            protDefinition.Columns.Add(protColumn);


            //--------------------------------------------------------------------------------------------
            //Result
            protColumn = new ProtColumn
            {
                ProtKind = ProtKind,
                Header = Resources.string_prots_common_result_header,
                FieldName = "result",
                Unit = "",
                LegendText = Resources.string_prots_ro_result_legend,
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
            // Result items are the comma-split parts of a resource text, untrimmed, so "A, B"
            // gives "A" and " B". A null text leaves ItemsSource null.
            protDefinition.Columns.Add(protColumn);
        }
    }
}
