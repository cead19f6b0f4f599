/*
 * Builds the column layout for a second protocol kind using the same ProtDefine-then-DefineColumns
 * sequence, which replaces the definition's column list on every call. The grid gets one editable
 * column for each measured or checked item, and none of these is printed. The printout instead
 * uses a circuit column whose formula lists each item's header and legend, plus two formula
 * columns, marked not visible, that print measured and required values line by line beside that
 * list. The three multi-line formulas line up only while they keep the same eleven lines in the
 * same order, so adding or moving an item means editing all three.
 */
using System.Linq;

namespace SollaVex.Business.ProtDefinition
{
    public class ProtDefineSpaw : ProtDefineBase
    {
        /// <summary>
        /// Fixed to SPAW and copied into each column this class builds.
        /// </summary>
        public override ProtKind ProtKind
        {
            get { return ProtKind.ProtKindSPAW; }
        }

        public override int NetId { get; set; }

        public ProtDefineSpaw() : base()
        {
        }

        public override void ProtDefine(ProtDefinition protDefinition, int netId, int kableFelv, Business.ApplicationSettings.AppSettings appSettings)
        {
            NetId = netId;
            // Stored before DefineColumns because the symbol and result print widths read
            // _appSettings and fall back to 1.5 when it is null.
            _appSettings = appSettings;

            DefineColumns(protDefinition);

            protDefinition.ShowTitle = true;
        }

        public override void DefineColumns(ProtDefinition protDefinition)
        {
            // With no definition there is nothing to fill, so no columns are built.
            if (protDefinition == null)
                return;

            // Assigning a new collection discards any earlier columns; the Add order below becomes
            // the column order.
            protDefinition.Columns = new System.Collections.ObjectModel.ObservableCollection<ProtColumn>();
            ProtColumn col = null;

            col = new ProtColumn
            {
                ProtKind = this.ProtKind,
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
                PrintWidth = 1.0,
                PrintDocking = ProtColDocking.Left,
                ShowInGroupRow = true,
            };
            protDefinition.Columns.Add(col);

            // The null-conditional chain yields 1.5 if the settings or any level inside them is
            // missing.
            col = new ProtColumn
            {
                ProtKind = this.ProtKind,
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
                ShowInGroupRow = true,
            };
            protDefinition.Columns.Add(col);


            // The bold wrapper is spliced into the verbatim format string, which gives
            // =Format("<B>{0}</B>",Fields.circuit); the {0} is filled per row, not by C#.
            var style = "<B>{0}</B>";
            var templateResult = "";
            templateResult = @"=Format(""" + style + @""",Fields.circuit)";
            // Each appended piece is a fixed line, built now by string.Format from a header and
            // its legend resource, so only the circuit part varies from row to row. There are
            // eleven lines in all, in the same order as the values in the measured and required
            // formulas.
            templateResult += string.Format("+ \"<BR/>&nbsp;{0} - {1}\"", "U<sub>oz</sub>", Language.Resources.string_prots_spaw_uoz_legend);

            templateResult += string.Format("+ \"<BR/>&nbsp;{0} - {1}\"", "Auto U<sub>o</sub>", Language.Resources.string_prots_spaw_uoauto_legend);

            // These two lines end with an empty subscript, the same padding the measured and
            // required formulas put on their lines.
            templateResult += string.Format("+ \"<BR/>&nbsp;{0} - {1}<sub>&nbsp;</sub>\"", Language.Resources.string_prots_spaw_pecont_header, Language.Resources.string_prots_spaw_pecont_legend);

            templateResult += string.Format("+ \"<BR/>&nbsp;{0} - {1}<sub>&nbsp;</sub>\"", Language.Resources.string_prots_spaw_ogl_header, Language.Resources.string_prots_spaw_ogl_legend);

            templateResult += string.Format("+ \"<BR/>&nbsp;{0} - {1}\"", "R<sub>A1-A2</sub>", Language.Resources.string_prots_spaw_ra1a2_legend);

            templateResult += string.Format("+ \"<BR/>&nbsp;{0} - {1}\"", Language.Resources.string_prots_spaw_ra1obudowa_header, Language.Resources.string_prots_spaw_ra1obudowa_legend);

            templateResult += string.Format("+ \"<BR/>&nbsp;{0} - {1}\"", Language.Resources.string_prots_spaw_ra2obudowa_header, Language.Resources.string_prots_spaw_ra2obudowa_legend);

            templateResult += string.Format("+ \"<BR/>&nbsp;{0} - {1}\"", Language.Resources.string_prots_spaw_wejspaw_header, Language.Resources.string_prots_spaw_wejspaw_legend);

            templateResult += string.Format("+ \"<BR/>&nbsp;{0} - {1}\"", Language.Resources.string_prots_spaw_spawobud_header, Language.Resources.string_prots_spaw_spawobud_legend);

            templateResult += string.Format("+ \"<BR/>&nbsp;{0} - {1}\"", Language.Resources.string_prots_spaw_spawster_header, Language.Resources.string_prots_spaw_spawster_legend);

            templateResult += string.Format("+ \"<BR/>&nbsp;{0} - {1}\"", Language.Resources.string_prots_spaw_sterobud_header, Language.Resources.string_prots_spaw_sterobud_legend);

            // Printed and filling the remaining print width, with AllowHtml set because the
            // formula output contains bold, break and subscript markup; PrintLegend is off because
            // the cell carries its own legend lines.
            col = new ProtColumn
            {
                ProtKind = this.ProtKind,
                Header = Language.Resources.string_prots_spaw_circuit,
                FieldName = "circuit",
                EditorName = "CircuitsDialog",
                ColumnFormula = templateResult,
                Unit = null,
                LegendText = Language.Resources.string_prots_spaw_circuit,
                Width = -1,
                Print = true,
                PrintLegend = false,
                DecimalPlaces = 0,
                IsEditable = true,
                Alignment = ProtColAlignment.Left,
                MinWidth = 150,
                PrintWidth = 15,
                PrintDocking = ProtColDocking.Fill,
                AllowHtml = true,
            };
            protDefinition.Columns.Add(col);


            // This and the other raw value columns set Print and PrintLegend to false: they are
            // edited in the grid and reach the printout only through the measured and required
            // formula columns.
            col = new ProtColumn()
            {
                ProtKind = this.ProtKind,
                Header = "U<sub>oz</sub>",
                FieldName = "value1",
                Unit = "V",
                LegendText = Language.Resources.string_prots_spaw_uoz_legend,
                Width = 20,
                Print = false,
                PrintLegend = false,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1.4,
                PrintDocking = ProtColDocking.Right,
            };
            protDefinition.Columns.Add(col);

            // value2 has no line in the circuit legend list; its value is printed as the first
            // line of the required column, beside value1 in the measured column.
            col = new ProtColumn()
            {
                ProtKind = this.ProtKind,
                Header = "U<sub>ow</sub>",
                FieldName = "value2",
                Unit = "V",
                LegendText = Language.Resources.string_prots_spaw_uow_legend,
                Width = 20,
                Print = false,
                PrintLegend = false,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1.4,
                PrintDocking = ProtColDocking.Right,
            };
            protDefinition.Columns.Add(col);

            // The three yes/no items reuse the shared result items for their drop-down and show
            // the yes/no resource as their Unit; unlike the numeric columns, they keep PrintLegend
            // true.
            col = new ProtColumn()
            {
                ProtKind = this.ProtKind,
                Header = "Auto U<sub>o</sub>",
                FieldName = "string1",
                Unit = Language.Resources.string_prots_common_yesno,
                LegendText = Language.Resources.string_prots_spaw_uoauto_legend,
                Width = 25,
                Print = false,
                PrintLegend = true,
                DecimalPlaces = 0,
                IsEditable = true,
                IsDropDown = true,
                ItemsSource = Language.Resources.string_prots_common_result_items?.Split(',')?.ToList(),
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1.8,
                PrintDocking = ProtColDocking.Right,
            };
            protDefinition.Columns.Add(col);


            col = new ProtColumn()
            {
                ProtKind = this.ProtKind,
                Header = Language.Resources.string_prots_spaw_pecont_header,
                FieldName = "string2",
                Unit = Language.Resources.string_prots_common_yesno,
                LegendText = Language.Resources.string_prots_spaw_pecont_legend,
                Width = 25,
                Print = false,
                PrintLegend = true,
                DecimalPlaces = 0,
                IsEditable = true,
                IsDropDown = true,
                ItemsSource = Language.Resources.string_prots_common_result_items?.Split(',')?.ToList(),
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1.8,
                PrintDocking = ProtColDocking.Right,
            };
            protDefinition.Columns.Add(col);

            col = new ProtColumn()
            {
                ProtKind = this.ProtKind,
                Header = Language.Resources.string_prots_spaw_ogl_header,
                FieldName = "string3",
                Unit = Language.Resources.string_prots_common_yesno,
                LegendText = Language.Resources.string_prots_spaw_ogl_legend,
                Width = 25,
                Print = false,
                PrintLegend = true,
                DecimalPlaces = 0,
                IsEditable = true,
                IsDropDown = true,
                ItemsSource = Language.Resources.string_prots_common_result_items?.Split(',')?.ToList(),
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1.8,
                PrintDocking = ProtColDocking.Right,
            };
            protDefinition.Columns.Add(col);


            // The MΩ columns bind value3, value4, value5, value7, value9, value11 and value13. The
            // even-numbered fields from value6 to value14 are bound to no column here and are read
            // only by the required formula.
            col = new ProtColumn()
            {
                ProtKind = this.ProtKind,
                Header = "R<sub>A1-A2</sub>",
                FieldName = "value3",
                Unit = "MΩ",
                LegendText = Language.Resources.string_prots_spaw_ra1a2_legend,
                Width = 20,
                Print = false,
                PrintLegend = false,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1.4,
                PrintDocking = ProtColDocking.Right,
            };
            protDefinition.Columns.Add(col);

            col = new ProtColumn()
            {
                ProtKind = this.ProtKind,
                Header = Language.Resources.string_prots_spaw_ra1obudowa_header,
                FieldName = "value4",
                Unit = "MΩ",
                LegendText = Language.Resources.string_prots_spaw_ra1obudowa_legend,
                Width = 20,
                Print = false,
                PrintLegend = false,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1.4,
                PrintDocking = ProtColDocking.Right,
            };
            protDefinition.Columns.Add(col);

            col = new ProtColumn()
            {
                ProtKind = this.ProtKind,
                Header = Language.Resources.string_prots_spaw_ra2obudowa_header,
                FieldName = "value5",
                Unit = "MΩ",
                LegendText = Language.Resources.string_prots_spaw_ra2obudowa_legend,
                Width = 20,
                Print = false,
                PrintLegend = false,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1.4,
                PrintDocking = ProtColDocking.Right,
            };
            protDefinition.Columns.Add(col);


            // The field numbering skips value6 here and continues with odd fields only, because
            // the even fields between them hold the required values.
            col = new ProtColumn()
            {
                ProtKind = this.ProtKind,
                Header = Language.Resources.string_prots_spaw_wejspaw_header,
                FieldName = "value7",
                Unit = "MΩ",
                LegendText = Language.Resources.string_prots_spaw_wejspaw_legend,
                Width = 20,
                Print = false,
                PrintLegend = false,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1.4,
                PrintDocking = ProtColDocking.Right,
            };
            protDefinition.Columns.Add(col);

            col = new ProtColumn()
            {
                ProtKind = this.ProtKind,
                Header = Language.Resources.string_prots_spaw_spawobud_header,
                FieldName = "value9",
                Unit = "MΩ",
                LegendText = Language.Resources.string_prots_spaw_spawobud_legend,
                Width = 20,
                Print = false,
                PrintLegend = false,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1.4,
                PrintDocking = ProtColDocking.Right,
            };
            protDefinition.Columns.Add(col);

            col = new ProtColumn()
            {
                ProtKind = this.ProtKind,
                Header = Language.Resources.string_prots_spaw_spawster_header,
                FieldName = "value11",
                Unit = "MΩ",
                LegendText = Language.Resources.string_prots_spaw_spawster_legend,
                Width = 20,
                Print = false,
                PrintLegend = false,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1.4,
                PrintDocking = ProtColDocking.Right,
            };
            protDefinition.Columns.Add(col);

            col = new ProtColumn()
            {
                ProtKind = this.ProtKind,
                Header = Language.Resources.string_prots_spaw_sterobud_header,
                FieldName = "value13",
                Unit = "MΩ",
                LegendText = Language.Resources.string_prots_spaw_sterobud_legend,
                Width = 20,
                Print = false,
                PrintLegend = false,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1.4,
                PrintDocking = ProtColDocking.Right,
            };
            protDefinition.Columns.Add(col);


            //Pomiar
            const string templateMeasuredValue = @"=Format(""&nbsp;<BR/>{0} [V]" +
                    "<sub>&nbsp;</sub><BR/>" +
                    "{1}<sub>&nbsp;</sub><BR/>" +
                    "{2}<sub>&nbsp;</sub><BR/>" +
                    "{3}<sub>&nbsp;</sub><BR/>" +
                    "{4} [MΩ]<sub>&nbsp;</sub><BR/>" +
                    "{5} [MΩ]<sub>&nbsp;</sub><BR/>" +
                    "{6} [MΩ]<sub>&nbsp;</sub><BR/>" +
                    "{7} [MΩ]<sub>&nbsp;</sub><BR/>" +
                    "{8} [MΩ]<sub>&nbsp;</sub><BR/>" +
                    "{9} [MΩ]<sub>&nbsp;</sub><BR/>" +
                    "{10} [MΩ]\", Fields.value1, Fields.string1, Fields.string2, Fields.string3, Fields.value3, Fields.value4, Fields.value5, Fields.value7, Fields.value9, Fields.value11, Fields.value13)";

            // The measured formula opens with a non-breaking space and a line break so that its
            // first value sits beside the first legend line, below the bold circuit line. It then
            // prints value1 in V, the three yes/no strings and the seven MΩ values in legend
            // order. FieldName is empty because the cell comes only from the formula, and the
            // column is marked not visible but printed.
            col = new ProtColumn()
            {
                IsVisible = false,
                ProtKind = this.ProtKind,
                Header = Language.Resources.string_prots_spaw_measured_value_header,
                FieldName = "",
                ColumnFormula = templateMeasuredValue,
                Unit = "",
                LegendText = "",
                Width = 20,
                Print = true,
                PrintLegend = false,
                DecimalPlaces = 2,
                IsEditable = false,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1.4,
                PrintDocking = ProtColDocking.Right,
                AllowHtml = true,
            };
            protDefinition.Columns.Add(col);


            //Wymagana
            const string templateRequiredValue = @"=Format(""<BR>{0} [V]<sub>&nbsp;</sub><BR>" +
                    "<sub>&nbsp;</sub><BR>" +
                    "<sub>&nbsp;</sub><BR>" +
                    "<sub>&nbsp;</sub><BR/>" +
                    "{1} [MΩ]<sub>&nbsp;</sub><BR/>" +
                    "{2} [MΩ]<sub>&nbsp;</sub><BR/>" +
                    "{3} [MΩ]<sub>&nbsp;</sub><BR/>" +
                    "{4} [MΩ]<sub>&nbsp;</sub><BR/>" +
                    "{5} [MΩ]<sub>&nbsp;</sub><BR/>" +
                    "{6} [MΩ]<sub>&nbsp;</sub><BR/>" +
                    "{7} [MΩ]\", Fields.value2, Fields.value6, Fields.value6, Fields.value6, Fields.value8, Fields.value10, Fields.value12, Fields.value14)";
            // Matches the measured column line for line: value2 in V beside value1, then three
            // empty lines beside the yes/no answers. After that, value6 fills the three slots
            // paired with value3, value4 and value5, and value8, value10, value12 and value14 sit
            // beside value7, value9, value11 and value13. Eight arguments fill {0} to {7} across
            // the eleven lines.
            col = new ProtColumn()
            {
                IsVisible = false,
                ProtKind = this.ProtKind,
                Header = Language.Resources.string_prots_spaw_required_value_header,
                FieldName = "",
                ColumnFormula = templateRequiredValue,
                Unit = "",
                LegendText = "",
                Width = 20,
                Print = true,
                PrintLegend = false,
                DecimalPlaces = 2,
                IsEditable = false,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1.4,
                PrintDocking = ProtColDocking.Right,
                AllowHtml = true,
            };
            protDefinition.Columns.Add(col);

            // Editable drop-down that uses the shared result items, takes its legend from the
            // insulation result resource and gets its print width from settings with a fallback of
            // 1.5; AllowHtml is set on this column, unlike the result column of the other layout.
            col = new ProtColumn()
            {
                ProtKind = this.ProtKind,
                Header = Language.Resources.string_prots_common_result_header,
                FieldName = "result",
                Unit = "",
                LegendText = Language.Resources.string_prots_insulation_result_legend,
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
                ShowInGroupRow = true,
                AllowHtml = true,
            };
            protDefinition.Columns.Add(col);
        }
    }
}
