/*
 * Defines the column layout of a protocol of kind TNC. ProtDefine stores the network id and the
 * application settings, then calls DefineColumns. DefineColumns replaces the definition's Columns
 * with a fixed sequence: row number, symbol, circuit, six resistance columns, Rw and a result
 * drop-down. The stored settings supply the print widths for symbol and result, as well as the
 * maximum print value and unit mode used in the resistance formulas.
 */
using SollaVex.Business.ApplicationSettings;
using SollaVex.Language;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace SollaVex.Business.ProtDefinition
{
    public class ProtDefineTnc : ProtDefineBase
    {
        #region implements ProtDefineBase
        /// <summary>
        /// Fixed kind, copied into every column's ProtKind.
        /// </summary>
        public override ProtKind ProtKind { get { return ProtKind.ProtKindTNC; } }
        public override int NetId { get; set; }

        public ProtDefineTnc() : base() {}

        /// <summary>
        /// _appSettings must be assigned before DefineColumns, which reads it for widths and
        /// formula values; ShowTitle is set only after the columns are built.
        /// </summary>
        public override void ProtDefine(ProtDefinition protDefinition, int netId, int kableFelv, AppSettings appSettings)
        {
            this.NetId = netId;
            _appSettings = appSettings;
            DefineColumns(protDefinition);

            protDefinition.ShowTitle = true;


        }


        public override void DefineColumns(ProtDefinition protDefinition)
        {
            // A null definition is left unchanged and no exception is raised.
            if(protDefinition == null)
            {
                return;
            }

            // A fresh collection replaces any previous columns, so calling this again rebuilds the
            // layout instead of appending a second set.
            protDefinition.Columns = new ObservableCollection<ProtColumn>();
            ProtColumn column = null;

            column = new ProtColumn() { ProtKind = this.ProtKind, Header = Resources.string_prots_comon_lp, FieldName = "lp_txt", Unit = null, LegendText = Resources.string_prots_comon_lp_legend, Width = 10, Print = true, PrintLegend = true, DecimalPlaces = 0, IsEditable = false, Alignment = ProtColAlignment.Left, PrintWidth = 1.0, PrintDocking = ProtColDocking.Left, ShowInGroupRow=true };
            protDefinition.Columns.Add(column);

            // The print width falls back to 1.5 when any link in the settings chain is null.
            column = new ProtColumn() { ProtKind = this.ProtKind, Header = Resources.string_prots_comon_symbol, FieldName = "symbol", Unit = null, LegendText = Resources.string_prots_comon_symbol_legend, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 0, IsEditable = true, Alignment = ProtColAlignment.Left, PrintWidth = _appSettings?.Settings?.MeasSettings?.MeasCommonSettings?.SymbolColumnWidth ?? 1.5, PrintDocking = ProtColDocking.Left, ShowInGroupRow=true };
            protDefinition.Columns.Add(column);            

            // Circuit is the only column docked Fill and the only one with Width -1 and a
            // MinWidth. Its editor is named CircuitsDialog, and its legend is not printed.
            column = new ProtColumn() { ProtKind = this.ProtKind, Header = Resources.string_prots_comon_circuit, FieldName = "circuit", EditorName = "CircuitsDialog", Unit = null, LegendText = Resources.string_prots_comon_circuit_legend, Width = -1, Print = true, PrintLegend = false, DecimalPlaces = 0, IsEditable = true, Alignment = ProtColAlignment.Left, MinWidth = 150, PrintWidth = 2.5, PrintDocking = ProtColDocking.Fill, ShowInGroupRow=true };
            protDefinition.Columns.Add(column);



            var field = "value1";
            var header = $"R<sub>L1-L2</sub>";
            // Missing settings give a maximum print value of 0.
            var maxPrintValue = _appSettings?.Settings?.MeasSettings?.MeasSettingsIso?.MaxPrintValue?? 0;
            // Unlike the line above, this chain has no null checks, so _appSettings and its nested
            // MeasSettingsIso must be set before DefineColumns runs.
            var mAuto = _appSettings.Settings.MeasSettings.MeasSettingsIso.UnitsAuto;
            // The formula is text built by interpolation: for value1 with a maximum print value of
            // 0 it starts "=Proton.ConvertUnitMega(Proton.FormatValues(value1, 0)," and continues
            // with the unit mode and ")". The legend is the resistance resource, a space, then the
            // header with its sub tags.
            column = new ProtColumn() { ProtKind = this.ProtKind, Header = header, FieldName = field, ColumnFormula = $"=Proton.ConvertUnitMega(Proton.FormatValues({field}, {maxPrintValue}),{mAuto})", Unit = "MΩ", LegendText = Resources.string_prots_comon_insulation_resistance + " " + header, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 2, IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 1.4, PrintDocking = ProtColDocking.Right };
            protDefinition.Columns.Add(column);

            // field and header are reused for each resistance column, but each one gets a new
            // ProtColumn, so earlier columns keep their own values.
            field = "value2";
            header = $"R<sub>L2-L3</sub>";
            column = new ProtColumn() { ProtKind = this.ProtKind, Header = header, FieldName = field, ColumnFormula = $"=Proton.ConvertUnitMega(Proton.FormatValues({field}, {maxPrintValue}),{mAuto})", Unit = "MΩ", LegendText = Resources.string_prots_comon_insulation_resistance + " " + header, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 2, IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 1.4, PrintDocking = ProtColDocking.Right };
            protDefinition.Columns.Add(column);

            field = "value3";
            header = $"R<sub>L3-L1</sub>";
            column = new ProtColumn() { ProtKind = this.ProtKind, Header = header, FieldName = field, ColumnFormula = $"=Proton.ConvertUnitMega(Proton.FormatValues({field}, {maxPrintValue}),{mAuto})", Unit = "MΩ", LegendText = Resources.string_prots_comon_insulation_resistance + " " + header, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 2, IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 1.4, PrintDocking = ProtColDocking.Right };
            protDefinition.Columns.Add(column);

            field = "value4";
            // Headers switch here from line-to-line pairs to line-to-PEN pairs, while the value
            // fields continue in sequence up to value6.
            header = $"R<sub>L1-PEN</sub>";
            column = new ProtColumn() { ProtKind = this.ProtKind, Header = header, FieldName = field, ColumnFormula = $"=Proton.ConvertUnitMega(Proton.FormatValues({field}, {maxPrintValue}),{mAuto})", Unit = "MΩ", LegendText = Resources.string_prots_comon_insulation_resistance + " " + header, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 2, IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 1.4, PrintDocking = ProtColDocking.Right };
            protDefinition.Columns.Add(column);

            field = "value5";
            header = $"R<sub>L2-PEN</sub>";
            column = new ProtColumn() { ProtKind = this.ProtKind, Header = header, FieldName = field, ColumnFormula = $"=Proton.ConvertUnitMega(Proton.FormatValues({field}, {maxPrintValue}),{mAuto})", Unit = "MΩ", LegendText = Resources.string_prots_comon_insulation_resistance + " " + header, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 2, IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 1.4, PrintDocking = ProtColDocking.Right };
            protDefinition.Columns.Add(column);

            field = "value6";
            header = $"R<sub>L3-PEN</sub>";
            column = new ProtColumn() { ProtKind = this.ProtKind, Header = header, FieldName = field, ColumnFormula = $"=Proton.ConvertUnitMega(Proton.FormatValues({field}, {maxPrintValue}),{mAuto})", Unit = "MΩ", LegendText = Resources.string_prots_comon_insulation_resistance + " " + header, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 2, IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 1.4, PrintDocking = ProtColDocking.Right };
            protDefinition.Columns.Add(column);

            header = $"R<sub>w</sub>";
            // Rw reads value11 and has no ColumnFormula, so it does not pass through the formula
            // used by value1 to value6.
            column = new ProtColumn() { ProtKind = this.ProtKind, Header = header, FieldName = "value11", Unit = "MΩ", LegendText = Resources.string_prots_comon_insulation_resistance + " " + header, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 2, IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 1.4, PrintDocking = ProtColDocking.Right };
            protDefinition.Columns.Add(column);

            // The drop-down lists the items of the comma-separated result resource, split without
            // trimming; a null resource leaves ItemsSource null. Its print width falls back to
            // 1.5, as symbol's does.
            column = new ProtColumn()
            {
                ProtKind = this.ProtKind,
                Header = Resources.string_prots_common_result_header,
                FieldName = "result",
                Unit = "",
                LegendText = Resources.string_prots_insulation_result_legend,
                Width = 30,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 0,
                IsEditable = true,
                IsDropDown = true,
                ItemsSource = Resources.string_prots_common_result_items?.Split(',')?.ToList(),
                Alignment = ProtColAlignment.Center,
                PrintWidth = _appSettings?.Settings?.MeasSettings?.MeasCommonSettings?.ResultColumnWidth ?? 1.5, PrintDocking = ProtColDocking.Right, ShowInGroupRow=true
            };
            protDefinition.Columns.Add(column);

        }

        #endregion

    }

}
