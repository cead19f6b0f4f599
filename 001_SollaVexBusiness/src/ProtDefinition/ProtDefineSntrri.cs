/*
 * Builds the grid and print layout for SNTRRI protocol rows. ProtDefine stores the network id and
 * settings, DefineColumns replaces the column collection with nine columns in display order, and
 * the title is then shown. After the shared row number, symbol and circuit columns come five
 * numeric columns, value1 to value5, headed To, R15, R60, R60/15 and R60/15W, then a result
 * drop-down. Settings supply the symbol and result print widths, so ProtDefine assigns
 * _appSettings before calling DefineColumns.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Language;

namespace SollaVex.Business.ProtDefinition
{
    public class ProtDefineSntrri : ProtDefineBase
    {
        /// <summary>
        /// Each column created below copies this kind.
        /// </summary>
        public override ProtKind ProtKind => ProtKind.ProtKindSNTRRI;

        /// <summary>
        /// Receives ProtDefine's netId; this class does not read it.
        /// </summary>
        public override int NetId { get; set; }

        public ProtDefineSntrri()
            : base()
        {
        }

        /// <summary>
        /// DefineColumns depends on _appSettings, so it is set first. Null settings make the symbol
        /// and result print widths 1.5.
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

            // The collection is recreated on every call, so repeated calls leave nine columns, not
            // a growing list.
            protDefinition.Columns = new ObservableCollection<ProtColumn>();
            ProtColumn protColumn = null;

            // The row number column is the first of two columns here marked not editable; it also
            // shows in group rows.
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

            // Falls back to a 1.5 print width when _appSettings or any link of the settings chain
            // is null.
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

            // The circuit column is edited through CircuitsDialog and its legend is not printed.
            // It has Width -1.0, MinWidth 150 and a 2.5 print width.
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
            //SNT + RRI
            //--------------------------------------------------------------------------------------------
            protColumn = new ProtColumn
            {
                ProtKind = ProtKind,
                Header = "T<sub>o</sub>",
                FieldName = "value1",
                Unit = "°",
                LegendText = Resources.string_prots_sntrri_to_legend,
                Width = 20.0,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1.4,
                PrintDocking = ProtColDocking.Right
            };
            // To is stored in value1 with unit "°" and two decimals. Headers in this block are
            // literals with HTML-style subscript tags, while legends come from Resources.
            protDefinition.Columns.Add(protColumn);

            protColumn = new ProtColumn
            {
                ProtKind = ProtKind,
                Header = "R<sub>15</sub>",
                FieldName = "value2",
                Unit = "MΩ",
                LegendText = Resources.string_prots_sntrri_r15_legend,
                Width = 20.0,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1.4,
                PrintDocking = ProtColDocking.Right
            };
            // R15 goes in value2, in MΩ.
            protDefinition.Columns.Add(protColumn);

            protColumn = new ProtColumn
            {
                ProtKind = ProtKind,
                Header = "R<sub>60</sub>",
                FieldName = "value3",
                Unit = "MΩ",
                LegendText = Resources.string_prots_sntrri_r60_legend,
                Width = 20.0,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1.4,
                PrintDocking = ProtColDocking.Right
            };
            // R60 goes in value3, also in MΩ.
            protDefinition.Columns.Add(protColumn);

            // R60/15 in value4 has unit "-" and IsEditable false, the only measurement column here
            // that cannot be edited.
            protColumn = new ProtColumn
            {
                ProtKind = ProtKind,
                Header = "R<sub>60/15</sub>",
                FieldName = "value4",
                Unit = "-",
                LegendText = Resources.string_prots_sntrri_r60_r15_legend,
                Width = 20.0,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = false,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1.4,
                PrintDocking = ProtColDocking.Right
            };
            // The measurement columns leave ShowInGroupRow unset, so only row number, symbol,
            // circuit and result set it to true.
            protDefinition.Columns.Add(protColumn);

            // R60/15W in value5 is editable and is the only measurement column naming an editor,
            // R6015Editor; apart from circuit, the other columns set no EditorName.
            protColumn = new ProtColumn
            {
                EditorName = "R6015Editor",
                ProtKind = ProtKind,
                Header = "R<sub>60/15W</sub>",
                FieldName = "value5",
                Unit = "-",
                LegendText = Resources.string_prots_sntrri_r60_r15w_legend,
                Width = 20.0,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1.4,
                PrintDocking = ProtColDocking.Right
            };
            // All five measurement columns print legend entries and share a 1.4 print width,
            // docked right.
            protDefinition.Columns.Add(protColumn);

            //--------------------------------------------------------------------------------------------
            //Result
            protColumn = new ProtColumn
            {
                ProtKind = ProtKind,
                Header = Resources.string_prots_common_result_header,
                FieldName = "result",
                Unit = "",
                LegendText = Resources.string_prots_sntrri_result_legend,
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
            // Result choices are the comma-split parts of a resource text with no trimming, so "A,
            // B" gives "A" and " B". A null text leaves ItemsSource null; the legend is specific
            // to this kind.
            protDefinition.Columns.Add(protColumn);
        }
    }
}
