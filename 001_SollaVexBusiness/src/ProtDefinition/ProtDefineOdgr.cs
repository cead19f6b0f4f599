/*
 * Builds the column layout for the ProtKindODGR protocol table. ProtDefine stores the net id and
 * the settings, then calls DefineColumns, then turns the title on. DefineColumns reads the
 * settings for two print widths and for whether the string1 drop-down column is added at all.
 * Columns are added in this order: ordinal, symbol, circuit, value1, value2 and value3 with two
 * decimals, the optional string1 drop-down, value4, and result. Ordinal and symbol dock left in
 * print, circuit fills the free space, and every later column docks right.
 */
using System;
using System.Linq;

namespace SollaVex.Business.ProtDefinition
{
    /// <summary>
    /// Column definition for the ProtKindODGR kind. Its layout depends on the settings passed to
    /// ProtDefine.
    /// </summary>
    public class ProtDefineOdgr : ProtDefineBase
    {
        /// <summary>
        /// Fixed to ProtKindODGR and stamped onto each column that DefineColumns creates.
        /// </summary>
        public override ProtKind ProtKind { get => ProtKind.ProtKindODGR;}

        public override int NetId { get; set; }


        public ProtDefineOdgr()
        {
        }

        /// <summary>
        /// Stores the settings before building the columns. DefineColumns dereferences them
        /// directly when it checks ShowOdgrCont, so they are required, not optional.
        /// </summary>
        public override void ProtDefine(ProtDefinition protDefinition, int netId, int kableFelv, ApplicationSettings.AppSettings appSettings)
        {
            NetId = netId;
            // Needed before DefineColumns: the symbol and result print widths and the ShowOdgrCont
            // check all read _appSettings.
            _appSettings = appSettings;

            DefineColumns(protDefinition);
            protDefinition.ShowTitle = true;
        }

        public override void DefineColumns(ProtDefinition protDefinition)
        {
            // A null definition ends the method before any settings are read.
            if (protDefinition == null)
                return;

            // Replaces any existing collection, so repeated calls rebuild the layout instead of
            // appending to it.
            protDefinition.Columns = new System.Collections.ObjectModel.ObservableCollection<ProtColumn>();

            ProtColumn column = null;


            // Ordinal column, read-only and docked left. Unlike the INSP layout, these columns set
            // no HeaderKey or LegendTextKey, only the translated text.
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


            // Editable symbol column. PrintWidth is SymbolColumnWidth from the settings, or 1.5
            // when the settings or any nested object is null.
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


            // Circuit column, edited through the circuits dialog. Its print docking is Fill and
            // its on-screen MinWidth is 150, with a negative Width; PrintLegend is off.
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


            // Header text uses subscript markup, so the unit symbol must be rendered by something
            // that interprets that markup. value1 is shown in ohms with two decimal places.
            column = new ProtColumn()
            {
                ProtKind = this.ProtKind,
                Header = "R<sub>uz</sub>",
                FieldName = "value1",
                Unit = "Ω",
                LegendText = Language.Resources.string_prots_odgr_ruz_legend,
                Width = 20,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1.8,
                PrintDocking = ProtColDocking.Right
            };
            protDefinition.Columns.Add(column);

            // value2 is unitless ("-") and has its own editor, OdgrKrDialog, instead of plain
            // in-cell editing only.
            column = new ProtColumn()
            {
                ProtKind = this.ProtKind,
                Header = "k<sub>r</sub>",
                FieldName = "value2",
                EditorName = "OdgrKrDialog",
                Unit = "-",
                LegendText = Language.Resources.string_prots_odgr_kr_legend,
                Width = 20,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1.8,
                PrintDocking = ProtColDocking.Right
            };

            protDefinition.Columns.Add(column);

            // value3 is in ohms with two decimals, docked right like the other numeric columns.
            column = new ProtColumn()
            {
                ProtKind = this.ProtKind,
                Header = "R<sub>u</sub>",
                FieldName = "value3",
                Unit = "Ω",
                LegendText = Language.Resources.string_prots_odgr_ru_legend,
                Width = 20,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1.8,
                PrintDocking = ProtColDocking.Right
            };

            protDefinition.Columns.Add(column);

            // Drop-down on the string1 field. It reuses the shared result items for its choices,
            // and its Unit is the yes/no resource text. It is built unconditionally but only added
            // below.
            column = new ProtColumn()
            {
                ProtKind = ProtKind,
                Header = Language.Resources.string_prots_odgr_cont_header,
                FieldName = "string1",
                Unit = Language.Resources.string_prots_common_yesno,
                LegendText = Language.Resources.string_prots_odgr_cont_legend,
                Width = 25,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 0,
                IsEditable = true,
                IsDropDown = true,
                ItemsSource = Language.Resources.string_prots_common_result_items?.Split(',')?.ToList(),
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1.8,
                PrintDocking = ProtColDocking.Right
            };
            // Reads the settings without null checks, so _appSettings, Settings, MeasSettings and
            // MeasSettingsOdgr must all be non-null here. Only a value equal to true adds the
            // column; otherwise value4 directly follows value3.
            if (_appSettings.Settings.MeasSettings.MeasSettingsOdgr.ShowOdgrCont == true)
                protDefinition.Columns.Add(column);

            // value4 in ohms, with its own editor, OdgrRwDialog.
            column = new ProtColumn()
            {
                ProtKind = this.ProtKind,
                Header = "R<sub>w</sub>",
                FieldName = "value4",
                Unit = "Ω",
                EditorName = "OdgrRwDialog",
                LegendText = Language.Resources.string_prots_odgr_rw_legend,
                Width = 20,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1.8,
                PrintDocking = ProtColDocking.Right
            };
            protDefinition.Columns.Add(column);

            // Result drop-down, built from the comma-split shared result items the same way as in
            // the INSP layout. PrintWidth falls back to 1.5 when ResultColumnWidth cannot be
            // reached.
            column = new ProtColumn()
            {
                ProtKind = ProtKind,
                Header = Language.Resources.string_prots_insp_result_header,
                FieldName = "result",
                Unit = "",
                LegendText = Language.Resources.string_prots_odgr_result_legend,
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
            // Added last, so result is the final column whether or not the string1 column was
            // included.
            protDefinition.Columns.Add(column);

        }
    }
}
