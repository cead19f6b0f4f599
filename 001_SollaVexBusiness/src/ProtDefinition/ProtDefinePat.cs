/*
 * Builds the grid and print layout for PAT protocol rows. ProtDefine stores the network id and
 * settings. DefineColumns then replaces the definition's column collection with eight columns,
 * added in display order, and the title is switched on last. The row runs from row number, symbol
 * and circuit on the left, through measured value, relation sign, required value and unit, to a
 * result drop-down on the right. Settings feed only the print widths of the symbol and result
 * columns, which is why ProtDefine assigns _appSettings before DefineColumns runs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Language;

namespace SollaVex.Business.ProtDefinition
{
    public class ProtDefinePat : ProtDefineBase
    {
        /// <summary>
        /// Copied into every column built below, so each PAT column carries this kind.
        /// </summary>
        public override ProtKind ProtKind => ProtKind.ProtKindPAT;

        /// <summary>
        /// Receives the netId passed to ProtDefine; nothing in this class reads it back.
        /// </summary>
        public override int NetId { get; set; }

        public ProtDefinePat()
            : base()
        {
        }

        /// <summary>
        /// Stores the settings before building columns because DefineColumns reads _appSettings; a
        /// null appSettings makes the symbol and result print widths fall back to 1.5.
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

            // A fresh collection replaces any old one, so repeated calls leave eight columns
            // rather than piling up duplicates.
            protDefinition.Columns = new ObservableCollection<Business.ProtDefinition.ProtColumn>();
            // One variable is reused, but each assignment creates a new object, so columns already
            // added are not changed.
            ProtColumn protColumn = null;

            // The row number column is the only one here that cannot be edited. ShowInGroupRow is
            // set only on this, symbol, circuit and result, so the measurement columns keep their
            // default.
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

            // If _appSettings or any link in the settings chain is null, the print width is 1.5.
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

            // The circuit column is edited through the editor named CircuitsDialog and has a
            // PAT-specific legend that is not printed. Its 6.0 print width is wider than the 2.5
            // or 4.0 used by the other kinds here, and Width is -1.0 with MinWidth 150 instead of
            // a positive figure.
            protColumn = new ProtColumn
            {
                ProtKind = ProtKind,
                Header = Resources.string_prots_comon_circuit,
                FieldName = "circuit",
                EditorName = "CircuitsDialog",
                Unit = null,
                LegendText = Resources.string_prots_pat_circuit_legend,
                Width = -1.0,
                Print = true,
                PrintLegend = false,
                DecimalPlaces = 0,
                IsEditable = true,
                Alignment = ProtColAlignment.Left,
                MinWidth = 150,
                PrintWidth = 6.0,
                PrintDocking = ProtColDocking.Fill,
                ShowInGroupRow = true
            };

            protDefinition.Columns.Add(protColumn);


            //--------------------------------------------------------------------------------------------
            //PAT Pe
            //--------------------------------------------------------------------------------------------

            //Measured value
            protColumn = new ProtColumn
            {
                ProtKind = ProtKind,
                Header = Resources.string_prots_pat_value_measured_header,
                FieldName = "value1",
                Unit = "",
                LegendText = Resources.string_prots_pat_value_measured_header,
                Width = 40.0,
                Print = true,
                PrintLegend = false,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 2.0,
                PrintDocking = ProtColDocking.Right
            };
            // The measured value is stored in value1 with two decimals and an empty Unit, while
            // the unit itself is picked per row in the string1 column below. Unlike the required
            // value, it prints no legend entry.
            protDefinition.Columns.Add(protColumn);

            //Relations sign
            protColumn = new ProtColumn
            {
                ProtKind = ProtKind,
                Header = Resources.string_prots_pat_relations_header,
                FieldName = "string2",
                Unit = "",
                LegendText = Resources.string_prots_pat_relations_legend,
                Width = 25.0,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 0,
                IsEditable = true,
                IsDropDown = true,
                ItemsSource = new List<string>() { ">", ">=", "=", "<=", "<", "±3%", "+3%", "-3%" },
                Alignment = ProtColAlignment.Center,
                PrintWidth = 2.0,
                PrintDocking = ProtColDocking.Right
            };
            // The relation sign is stored in string2 and picked from eight entries written in
            // code: five comparison signs and three 3% variants.
            protDefinition.Columns.Add(protColumn);

            //Value required
            protColumn = new ProtColumn
            {
                ProtKind = ProtKind,
                Header = Resources.string_prots_pat_value_required_header,
                FieldName = "value2",
                Unit = "",
                LegendText = Resources.string_prots_pat_value_required_header,
                Width = 40.0,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 2.0,
                PrintDocking = ProtColDocking.Right
            };
            // The required value goes in value2, so on screen the fields read value1, string2,
            // value2, string1; display order follows these Add calls, not the field names.
            protDefinition.Columns.Add(protColumn);

            //Unit
            protColumn = new ProtColumn
            {
                ProtKind = ProtKind,
                Header = Resources.string_prots_pat_unit_header,
                FieldName = "string1",
                Unit = "",
                LegendText = Resources.string_prots_unit_relations_legend,
                Width = 25.0,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 0,
                IsEditable = true,
                IsDropDown = true,
                ItemsSource = new List<string>() { "mA", "A", "mV", "V", "kV", "m/min", "mΩ", "Ω", "kΩ", "MΩ", "GΩ" },
                Alignment = ProtColAlignment.Center,
                PrintWidth = 2.0,
                PrintDocking = ProtColDocking.Right
            };
            // The unit is stored in string1 and chosen from eleven fixed strings written in code.
            protDefinition.Columns.Add(protColumn);

            //--------------------------------------------------------------------------------------------
            //Result
            protColumn = new ProtColumn
            {
                ProtKind = ProtKind,
                Header = Resources.string_prots_common_result_header,
                FieldName = "result",
                Unit = "",
                LegendText = Resources.string_prots_pat_result_legend,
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
            // Result choices come from splitting a resource text on commas without trimming, so
            // "A, B" yields "A" and " B". A null resource leaves ItemsSource null.
            protDefinition.Columns.Add(protColumn);
        }
    }
}
