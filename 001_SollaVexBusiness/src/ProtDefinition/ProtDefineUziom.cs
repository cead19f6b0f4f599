/*
 * Builds the column layout for the ProtKindUZIOM protocol table. ProtDefine stores the net id and
 * the settings, then calls DefineColumns, then turns the title on. DefineColumns replaces the
 * columns with, in this order: ordinal, symbol, circuit, the two ohm columns value1 and value4,
 * and result. The settings are read only through null-conditional chains, so missing settings give
 * the 1.5 fallback widths rather than an exception.
 */
using System;
using System.Linq;

namespace SollaVex.Business.ProtDefinition
{
    /// <summary>
    /// Column definition for the ProtKindUZIOM kind.
    /// </summary>
    public class ProtDefineUziom : ProtDefineBase
    {
        /// <summary>
        /// Fixed to ProtKindUZIOM and stamped onto every column built below.
        /// </summary>
        public override ProtKind ProtKind { get => ProtKind.ProtKindUZIOM;}

        public override int NetId { get; set; }


        public ProtDefineUziom()
        {
        }

        /// <summary>
        /// Order matters: the settings must be in place before DefineColumns reads the symbol and
        /// result widths, and the title flag is set after the columns exist.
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
            // A null definition means no columns are built.
            if (protDefinition == null)
                return;

            // Assigning a new collection means a second call rebuilds the layout instead of adding
            // a second set.
            protDefinition.Columns = new System.Collections.ObjectModel.ObservableCollection<ProtColumn>();

            ProtColumn column = null;


            // Ordinal column, read-only, docked left in print and shown in group rows.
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


            // Symbol column, with PrintWidth taken from SymbolColumnWidth or 1.5 when the settings
            // chain has a null.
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


            // Circuit column edited through the circuits dialog. It fills the remaining print
            // width and has MinWidth 150.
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


            // value1 in ohms with two decimals. Its print width of 2 is wider than the ohm columns
            // in the ODGR layout, which use 1.8.
            column = new ProtColumn()
            {
                ProtKind = this.ProtKind,
                Header = "R<sub>uz</sub>",
                FieldName = "value1",
                Unit = "Ω",
                LegendText = Language.Resources.string_prots_uziom_ruz_legend,
                Width = 20,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 2,
                PrintDocking = ProtColDocking.Right
            };
            protDefinition.Columns.Add(column);


            // value4 follows value1 directly, with the same unit, decimals and print width.
            column = new ProtColumn()
            {
                ProtKind = this.ProtKind,
                Header = "R<sub>w</sub>",
                FieldName = "value4",
                Unit = "Ω",
                LegendText = Language.Resources.string_prots_uziom_rw_legend,
                Width = 20,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 2,
                PrintDocking = ProtColDocking.Right
            };
            protDefinition.Columns.Add(column);


            // Result drop-down from the comma-split shared result items. For example, a resource
            // of "a,b,c" gives three choices, and spaces after the commas are kept.
            column = new ProtColumn()
            {
                ProtKind = ProtKind,
                Header = Language.Resources.string_prots_common_result_header,
                FieldName = "result",
                Unit = "",
                LegendText = Language.Resources.string_prots_uziom_result_legend,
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
            // Added last, so result is the rightmost entry in the collection.
            protDefinition.Columns.Add(column);
        }
    }
}
