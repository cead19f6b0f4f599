/*
 * Builds the column layout for one protocol kind. ProtDefine stores the net id and the application
 * settings, then DefineColumns replaces the definition's column list with seven columns in display
 * order. The circuit, type, Ez and Ew columns carry formula strings that are evaluated per row
 * wherever the layout is rendered. For group rows, fixed filter conditions spliced into those
 * formulas switch on one extra line for each category that has data. The type, Ez and Ew formulas
 * test the same seven conditions in the same order, so their extra lines stay level with each
 * other across the three columns.
 */
using System.Linq;

namespace SollaVex.Business.ProtDefinition
{
    public class ProtDefineOsw : ProtDefineBase
    {
        /// <summary>
        /// Fixed to OSW, and copied into every column built below so each column knows its protocol
        /// kind.
        /// </summary>
        public override ProtKind ProtKind
        {
            get { return ProtKind.ProtKindOSW; }
        }

        public override int NetId { get; set; }

        public ProtDefineOsw() : base()
        {

        }

        public override void ProtDefine(ProtDefinition protDefinition, int netId, int kableFelv, Business.ApplicationSettings.AppSettings appSettings)
        {
            NetId = netId;
            // Stored before DefineColumns runs because the symbol and result print widths read
            // _appSettings; with null settings both widths fall back to 1.5.
            _appSettings = appSettings;

            DefineColumns(protDefinition);

            protDefinition.ShowTitle = true;
        }

        public override void DefineColumns(ProtDefinition protDefinition)
        {
            // A null definition has nothing to receive columns, so the method returns without
            // building any.
            if (protDefinition == null)
                return;

            // A new collection is assigned on every call, so a second call replaces the columns
            // instead of appending duplicates; the order of the Add calls below is the column
            // order.
            protDefinition.Columns = new System.Collections.ObjectModel.ObservableCollection<ProtColumn>();
            ProtColumn col = null;


            // True for every group row whose ref1 is positive; the circuit and type formulas use
            // it to choose the group form of a cell. Every filter in this method starts with
            // Fields.isgroup = 1, so non-group rows never match any of them and show only their
            // base value.
            const string categoryFilter = @"Fields.isgroup = 1 AND "
                + @"Fields.ref1 > 0 ";

            // Requires value16 to be positive and also not equal to 1, so a group row with ref1 =
            // 2 and value16 = 1 gets no eW line.
            const string eWCategoryFilter = @"Fields.isgroup = 1 AND Fields.value16 > 0 AND Fields.value16 <> 1 AND (" +
                "Fields.ref1 = 1 OR " +
                "Fields.ref1 = 2 OR " +
                "Fields.ref1 = 3 OR " +
                "Fields.ref1 = 4)";

            const string uoCategoryFilter = @"Fields.isgroup = 1 AND Fields.value8 > 0 AND (" +
                "Fields.ref1 = 1 OR " +
                "Fields.ref1 = 2 OR " +
                "Fields.ref1 = 3 OR " +
                "Fields.ref1 = 4)";

            // This filter and the ones after it follow the same pattern: a set of ref1 codes plus
            // one value field that must be positive. For example, ref1 = 3 with value3 = 0 fails
            // here and adds no UGR line.
            const string ugrCategoryFilter = @"Fields.isgroup = 1 AND " +
                "(" +
                "Fields.ref1 = 1 OR " +
                "Fields.ref1 = 2 OR " +
                "Fields.ref1 = 3 OR " +
                "Fields.ref1 = 4) AND Fields.value3 > 0";

            // Accepts ref1 from 1 to 4 and from 6 to 9 but not 5, so it is the only filter that
            // spans both ranges; value5 must also be positive.
            const string raCategoryFilter = @"Fields.isgroup = 1 AND " +
                "(" +
                "Fields.ref1 = 1 OR " +
                "Fields.ref1 = 2 OR " +
                "Fields.ref1 = 3 OR " +
                "Fields.ref1 = 4 OR " +
                "Fields.ref1 = 6 OR " +
                "Fields.ref1 = 7 OR " +
                "Fields.ref1 = 8 OR " +
                "Fields.ref1 = 9) AND Fields.value5 > 0";

            const string luoCategoryFilter = @"Fields.isgroup = 1 AND " +
                "(" +
                "Fields.ref1 = 1 OR " +
                "Fields.ref1 = 2 OR " +
                "Fields.ref1 = 3 OR " +
                "Fields.ref1 = 4) AND Fields.value11 > 0";

            // Covers ref1 from 5 to 9, which is disjoint from the 1 to 4 range of the eW, uo, ugr
            // and luo filters, so a row matches either this group of filters or that one, never
            // both.
            const string timeCategoryFilter = @"Fields.isgroup = 1 AND " +
                "(" +
                "Fields.ref1 = 5 OR " +
                "Fields.ref1 = 6 OR " +
                "Fields.ref1 = 7 OR " +
                "Fields.ref1 = 8 OR " +
                "Fields.ref1 = 9) AND Fields.value9 > 0";

            // Checks no value field, so every group row with ref1 from 6 to 9 gets this line
            // whatever value13 and value14 hold.
            const string emaxminCategoryFilter = @"Fields.isgroup = 1 AND " +
                "(" +
                "Fields.ref1 = 6 OR " +
                "Fields.ref1 = 7 OR " +
                "Fields.ref1 = 8 OR " +
                "Fields.ref1 = 9) ";


            // Every column in this layout sets ShowInGroupRow, and each one takes ProtKind from
            // the property above.
            col = new ProtColumn()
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

            // The print width reads through a null-conditional chain, so missing settings, or any
            // missing level between them, yield 1.5.
            col = new ProtColumn()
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

            // This is a verbatim literal rather than a C# format call, so the {0} is left as
            // written for the row-level Format, which fills it with Fields.circuit.
            string templateCircuit = @"=Format(""{0}"",Fields.circuit)";
            // For a group row with positive ref1 the cell becomes the circuit, a line break and
            // the description; any other row shows the circuit alone.
            templateCircuit += string.Format(" + IIf({0},\"<BR>\" + Fields.description,\"\")", categoryFilter);
            col = new ProtColumn()
            {
                ProtKind = this.ProtKind,
                Header = Language.Resources.string_prots_osw_circuit_header,
                FieldName = "circuit",
                ColumnFormula = templateCircuit,
                AllowHtml = true,
                EditorName = "CircuitsDialog",
                GroupEditorName = "OswDialog",
                Unit = null,
                LegendText = Language.Resources.string_prots_osw_circuit_header,
                Width = -1,
                Print = true,
                PrintLegend = false,
                DecimalPlaces = 0,
                IsEditable = true,
                Alignment = ProtColAlignment.Left,
                MinWidth = 150,
                PrintWidth = 2.5,
                PrintDocking = ProtColDocking.Fill,
                ShowInGroupRow = true,
            };
            protDefinition.Columns.Add(col);

            // A group row with positive ref1 shows a fixed caption in place of string1; every
            // other row shows its own string1 text.
            string templateType = @"=IIf(" + categoryFilter + ",\"Średnie natężenie oświetlenia\"," + "Fields.string1)";

            // Each appended IIf adds one fixed caption line when its filter holds, in the same
            // order as the value lines in the Ez and Ew formulas. Keep all three lists in step
            // when adding or removing a category, or captions will sit beside the wrong values.
            templateType += string.Format(" + IIf({0},\"<BR>Uwzględniono współczynnik utrzymania\",\"\")", eWCategoryFilter);
            templateType += string.Format(" + IIf({0},\"<BR>Równomierność oświetlenia\",\"\")", uoCategoryFilter);
            templateType += string.Format(" + IIf({0},\"<BR>Ujednolicona ocena olśnienia\",\"\")", ugrCategoryFilter);
            templateType += string.Format(" + IIf({0},\"<BR>Wskaźnik oddawania barw\",\"\")", raCategoryFilter);
            templateType += string.Format(" + IIf({0},\"<BR>Luminancja oprawy\",\"\")", luoCategoryFilter);
            templateType += string.Format(" + IIf({0},\"<BR>Czas działania\",\"\")", timeCategoryFilter);
            templateType += string.Format(" + IIf({0},\"<BR>Stosunek Emax/Emin\",\"\")", emaxminCategoryFilter);
            // The drop-down items come from a comma-separated resource that is split into a list;
            // a null resource leaves ItemsSource null.
            col = new ProtColumn()
            {
                ProtKind = this.ProtKind,
                Header = Language.Resources.string_prots_osw_type_header,
                FieldName = "string1",
                ColumnFormula = templateType,
                AllowHtml = true,
                GroupEditorName = "OswDialog",
                Unit = "",
                LegendText = Language.Resources.string_prots_osw_type_legend,
                Width = 50,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 0,
                IsEditable = false,
                IsDropDown = true,
                ItemsSource = Language.Resources.string_prots_osw_type_items?.Split(',')?.ToList(),
                Alignment = ProtColAlignment.Left,
                PrintWidth = 5,
                PrintDocking = ProtColDocking.Right,
                ShowInGroupRow = true,
            };
            protDefinition.Columns.Add(col);

            // Ez shows value1 and then one more line for each matching category. The ugr, ra, luo
            // and time lines pass their field through Proton.GetVerificationText, while the eW, uo
            // and emaxmin lines print their field directly.
            string templateEz = @"=Format(""{0}"",Fields.value1)";
            templateEz +=
                string.Format(" + IIf({0},\"<BR>\" + Fields.value16,\"\")", eWCategoryFilter);

            templateEz +=
                string.Format(" + IIf({0},\"<BR>\" + Fields.value7,\"\")", uoCategoryFilter);

            templateEz +=
                string.Format(" + IIf({0},\"<BR>\" + Proton.GetVerificationText(Fields.value3),\"\")", ugrCategoryFilter);

            templateEz +=
                string.Format(" + IIf({0},\"<BR>\" + Proton.GetVerificationText(Fields.value5),\"\")", raCategoryFilter);

            templateEz +=
                string.Format(" + IIf({0},\"<BR>\" + Proton.GetVerificationText(Fields.value11),\"\")", luoCategoryFilter);

            templateEz +=
                string.Format(" + IIf({0},\"<BR>\" + Proton.GetVerificationText(Fields.value9),\"\")", timeCategoryFilter);

            templateEz +=
                string.Format(" + IIf({0},\"<BR>\" + Fields.value13,\"\")", emaxminCategoryFilter);

            col = new ProtColumn()
            {
                ProtKind = this.ProtKind,
                Header = "E<sub>z</sub>",
                FieldName = "value1",
                ColumnFormula = templateEz,
                AllowHtml = true,
                GroupEditorName = "OswDialog",
                Unit = "Lx",
                LegendText = Language.Resources.string_prots_osw_ez_legend,
                Width = 20,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1.5,
                PrintDocking = ProtColDocking.Right,
                ShowInGroupRow = true,
            };
            protDefinition.Columns.Add(col);

            // Example: a group row with ref1 = 2, value8 = 0.6 and value16, value3, value5 and
            // value11 all zero matches only the uo filter, because ra needs value5 > 0 and time
            // and emaxmin need ref1 of 5 or more. Type then shows its caption plus one caption
            // line, Ez shows value1 then value7, and Ew shows value2 then Uo=0.6.
            string templateEw = @"=Format(""{0}"",Fields.value2)";
            // The eW and luo categories have nothing to show in Ew, yet each still adds a bare
            // line break so the lines below stay level with Ez and type.
            templateEw +=
                string.Format(" + IIf({0},\"<BR>\",\"\")", eWCategoryFilter);

            templateEw +=
                string.Format(" + IIf({0},\"<BR>Uo=\" + Fields.value8,\"\")", uoCategoryFilter);

            templateEw +=
                string.Format(" + IIf({0},\"<BR>UGR=\" + Fields.value4,\"\")", ugrCategoryFilter);

            templateEw +=
                string.Format(" + IIf({0},\"<BR>Ra=\" + Fields.value6,\"\")", raCategoryFilter);

            templateEw +=
                string.Format(" + IIf({0},\"<BR>\",\"\")", luoCategoryFilter);

            // The time line prints value10 followed by the text min.
            templateEw +=
                string.Format(" + IIf({0},\"<BR>\" + Fields.value10 + \"min\",\"\")", timeCategoryFilter);

            templateEw +=
                string.Format(" + IIf({0},\"<BR>\" + Fields.value14,\"\")", emaxminCategoryFilter);

            col = new ProtColumn()
            {
                ProtKind = this.ProtKind,
                Header = "E<sub>w</sub>",
                FieldName = "value2",
                ColumnFormula = templateEw,
                AllowHtml = true,
                GroupEditorName = "OswDialog",
                Unit = "Lx",
                LegendText = Language.Resources.string_prots_osw_ew_legend,
                Width = 20,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1.5,
                PrintDocking = ProtColDocking.Right,
                ShowInGroupRow = true,
            };
            protDefinition.Columns.Add(col);


            // Editable drop-down that uses the shared result items; its print width comes from
            // settings, with 1.5 when they are missing.
            col = new ProtColumn()
            {
                ProtKind = this.ProtKind,
                Header = Language.Resources.string_prots_common_result_header,
                FieldName = "result",
                Unit = "",
                LegendText = Language.Resources.string_prots_osw_result_legend,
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
            };
            protDefinition.Columns.Add(col);
        }
    }
}
