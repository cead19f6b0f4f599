/*
 * Builds the grid and print layout for SNTRRU protocol rows. ProtDefine stores the network id and
 * settings, DefineColumns replaces the column collection with nine columns in display order, and
 * the title is then turned on. After the shared row number, symbol and circuit columns come a
 * position, a temperature and three resistances in value1 to value5, then a result drop-down. The
 * symbol and result print widths come from _appSettings, which ProtDefine therefore assigns before
 * DefineColumns.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Language;

namespace SollaVex.Business.ProtDefinition
{
    public class ProtDefineSntrru : ProtDefineBase
    {
        /// <summary>
        /// Copied into each column below.
        /// </summary>
        public override ProtKind ProtKind => ProtKind.ProtKindSNTRRU;

        /// <summary>
        /// Takes ProtDefine's netId; it is not read in this class.
        /// </summary>
        public override int NetId { get; set; }

        public ProtDefineSntrru()
            : base()
        {
        }

        /// <summary>
        /// Settings are stored before the columns are built since DefineColumns reads them. With
        /// null settings, the symbol and result print widths are 1.5.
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

            // Each call starts a fresh collection, so calling twice yields nine columns rather
            // than eighteen.
            protDefinition.Columns = new ObservableCollection<ProtColumn>();
            // The variable is reused, but every column is a new object, so earlier columns stay
            // unchanged after reassignment.
            ProtColumn protColumn = null;

            // The row number column is read-only, shown in group rows and docked left in print.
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

            // If _appSettings or any link of the settings chain is null, the print width is 1.5.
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
            // Width is -1.0 with MinWidth 150, and its 4.0 print width is wider than the 2.5 used
            // by PPE, RO and SNTRRI.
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
                PrintWidth = 4.0,
                PrintDocking = ProtColDocking.Fill,
                ShowInGroupRow = true
            };

            // All measurement columns below use a 1.5 print width and PrintLegend true, and none
            // sets ShowInGroupRow.
            protDefinition.Columns.Add(protColumn);

            //--------------------------------------------------------------------------------------------
            //RU
            //--------------------------------------------------------------------------------------------

            //Pos
            protColumn = new ProtColumn
            {
                ProtKind = ProtKind,
                Header = Resources.string_prots_sntrru_pos_header,
                FieldName = "value1",
                Unit = "-",
                LegendText = Resources.string_prots_sntrru_pos_legend,
                Width = 20.0,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 0,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1.5,
                PrintDocking = ProtColDocking.Right
            };
            // Position in value1 has unit "-" and zero decimal places, where every other
            // measurement column here uses two. Its header comes from Resources, while T and R1 to
            // R3 have literal headers.
            protDefinition.Columns.Add(protColumn);

            //T
            protColumn = new ProtColumn
            {
                ProtKind = ProtKind,
                Header = "T",
                FieldName = "value2",
                Unit = "°C",
                LegendText = Resources.string_prots_sntrru_t_legend,
                Width = 20.0,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1.5,
                PrintDocking = ProtColDocking.Right
            };
            // Temperature goes in value2, in °C.
            protDefinition.Columns.Add(protColumn);

            //R1
            protColumn = new ProtColumn
            {
                ProtKind = ProtKind,
                Header = "R1",
                FieldName = "value3",
                Unit = "Ω",
                LegendText = Resources.string_prots_sntrru_r_legend,
                Width = 20.0,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1.5,
                PrintDocking = ProtColDocking.Right
            };
            // R1 goes in value3, in Ω.
            protDefinition.Columns.Add(protColumn);

            //R2
            protColumn = new ProtColumn
            {
                ProtKind = ProtKind,
                Header = "R2",
                FieldName = "value4",
                Unit = "Ω",
                LegendText = Resources.string_prots_sntrru_r_legend,
                Width = 20.0,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1.5,
                PrintDocking = ProtColDocking.Right
            };
            // R2 goes in value4, in Ω.
            protDefinition.Columns.Add(protColumn);

            //R3
            protColumn = new ProtColumn
            {
                ProtKind = ProtKind,
                Header = "R3",
                FieldName = "value5",
                Unit = "Ω",
                LegendText = Resources.string_prots_sntrru_r_legend,
                Width = 20.0,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1.5,
                PrintDocking = ProtColDocking.Right
            };

            // R3 goes in value5. R1, R2 and R3 share one legend resource, so their printed legend
            // text is identical.
            protDefinition.Columns.Add(protColumn);


            //--------------------------------------------------------------------------------------------
            //Result
            protColumn = new ProtColumn
            {
                ProtKind = ProtKind,
                Header = Resources.string_prots_common_result_header,
                FieldName = "result",
                Unit = "",
                LegendText = Resources.string_prots_insulation_result_legend,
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
            // Result items come from splitting a resource text on commas without trimming, so "A,
            // B" gives "A" and " B", and a null text leaves ItemsSource null. The legend reuses
            // the insulation result resource rather than one named for this kind.
            protDefinition.Columns.Add(protColumn);
        }
    }
}
