/*
 * Builds the column layout for the ProtKindRiZWARTE protocol table. ProtDefine stores the net id
 * and the settings, then calls DefineColumns, then turns the title on. DefineColumns replaces the
 * definition's columns with, in this order: ordinal, symbol, circuit, value1, value4, value11 and
 * result. value4 is added but has both IsVisible and Print false, so code that walks Columns meets
 * it and has to check those flags. The settings are only read through null-conditional chains
 * here, so a null settings object just gives the 1.5 fallback widths.
 */
using System;
using System.Linq;

namespace SollaVex.Business.ProtDefinition
{
    /// <summary>
    /// Column definition for the ProtKindRiZWARTE kind.
    /// </summary>
    public class ProtDefineRizwarte : ProtDefineBase
    {

        /// <summary>
        /// Fixed to ProtKindRiZWARTE and copied into each column created below.
        /// </summary>
        public override ProtKind ProtKind { get => ProtKind.ProtKindRiZWARTE;}

        public override int NetId { get; set; }


        public ProtDefineRizwarte()
        {
        }

        /// <summary>
        /// Stores the settings before DefineColumns, which reads the symbol and result print widths
        /// from them; the title flag is set last.
        /// </summary>
        public override void ProtDefine(ProtDefinition protDefinition, int netId, int kableFelv, ApplicationSettings.AppSettings appSettings)
        {
            NetId = netId;
            _appSettings = appSettings;

            DefineColumns(protDefinition);
            protDefinition.ShowTitle = true;

        }

        public override void DefineColumns(ProtDefinition protDefinition)
        {
            // A null definition ends the method with nothing built.
            if (protDefinition == null)
                return;

            // A fresh collection each call, so earlier columns are dropped rather than duplicated.
            protDefinition.Columns = new System.Collections.ObjectModel.ObservableCollection<ProtColumn>();

            ProtColumn column = null;


            // Ordinal column, read-only, docked left in print, shown in group rows.
            column = new ProtColumn()
            {
                ProtKind = ProtKind,
                Header = Language.Resources.string_prots_comon_lp,
                FieldName = "lp_txt",
                Unit = null,
                LegendText = Language.Resources.string_prots_comon_lp_legend,
                Width = 10,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 0,
                IsEditable = false,
                Alignment = ProtColAlignment.Left,
                PrintWidth = 1,
                PrintDocking = ProtColDocking.Left,
                ShowInGroupRow = true
            };

            protDefinition.Columns.Add(column);


            // Symbol column. PrintWidth is SymbolColumnWidth, or 1.5 when any part of the settings
            // chain is null.
            column = new ProtColumn()
            {
                ProtKind = ProtKind,
                Header = Language.Resources.string_prots_comon_symbol,
                FieldName = "symbol",
                Unit = null,
                LegendText = Language.Resources.string_prots_comon_symbol_legend,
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
            protDefinition.Columns.Add(column);


            // Circuit column, edited through the circuits dialog. Fill print docking, MinWidth 150
            // and a negative Width set it apart from the fixed-width columns.
            column = new ProtColumn()
            {
                ProtKind = this.ProtKind,
                Header = Language.Resources.string_prots_comon_circuit,
                FieldName = "circuit",
                EditorName = "CircuitsDialog",
                Unit = null,
                LegendText = Language.Resources.string_prots_comon_circuit_legend,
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
            protDefinition.Columns.Add(column);

            // value1 in megaohms with two decimals, unlike the ohm columns of the ODGR and UZIOM
            // layouts.
            column = new ProtColumn()
            {
                ProtKind = this.ProtKind,
                Header = "R<sub>z</sub>",
                FieldName = "value1",
                Unit = "MΩ",
                LegendText = Language.Resources.string_prots_rizwarte_rz_legend,
                Width = 20,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1,
                PrintDocking = ProtColDocking.Right
            };
            protDefinition.Columns.Add(column);


            // value4 stays in the collection but is hidden on screen and left out of printing.
            // PrintLegend is still true, so whether its legend prints depends on how the legend
            // code combines PrintLegend with Print.
            column = new ProtColumn()
            {
                IsVisible = false,
                Print = false,
                ProtKind = ProtKind,
                Header = "R<sub>60/15</sub>",
                FieldName = "value4",
                Unit = "-",
                LegendText = Language.Resources.string_prots_rizwarte_r60_r15_legend,
                Width = 20,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1,
                PrintDocking = ProtColDocking.Right

            };
            protDefinition.Columns.Add(column);

            // value11 is also in megaohms, docked right with a print width of 1 like value1.
            column = new ProtColumn()
            {
                ProtKind = this.ProtKind,
                Header = "R<sub>w</sub>",
                FieldName = "value11",
                Unit = "MΩ",
                LegendText = Language.Resources.string_prots_rizwarte_rw_legend,
                Width = 20,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1,
                PrintDocking = ProtColDocking.Right

            };
            protDefinition.Columns.Add(column);

            // Result drop-down; its items are the comma-split shared result resource. PrintWidth
            // is ResultColumnWidth, or 1.5 when it cannot be reached.
            column = new ProtColumn()
            {
                ProtKind = ProtKind,
                Header = Language.Resources.string_prots_common_result_header,
                FieldName = "result",
                Unit = "",
                LegendText = Language.Resources.string_prots_rizwarte_result_legend,
                Width = 30,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 0,
                IsEditable = true,
                IsDropDown = true,
                ItemsSource = Language.Resources.string_prots_common_result_items?.Split(',')?.ToList(),
                Alignment = ProtColAlignment.Center,
                PrintWidth = _appSettings?.Settings?.MeasSettings?.MeasCommonSettings?.ResultColumnWidth ?? 1.5,
                PrintDocking = ProtColDocking.Right,
                ShowInGroupRow = true
            };

            // Result is added last, after the hidden value4 and value11.
            protDefinition.Columns.Add(column);
        }
    }
}
