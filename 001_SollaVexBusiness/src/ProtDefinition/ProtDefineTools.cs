/*
 * Builds the column layout of a protocol table for tools. In it, the circuit, measured value and
 * required value columns each print one cell made of several HTML lines. The circuit formula
 * prints the circuit name followed by one label line per check or measurement. The measured and
 * required value formulas print the matching values line by line. The three cells line up only
 * because lines are added under the same conditions on string1, value4 and value6. ProtDefine
 * stores the network id and settings first, and DefineColumns then reads the settings for print
 * widths.
 */
namespace SollaVex.Business.ProtDefinition
{
	using System.Linq;

	using SollaVex.Business.ApplicationSettings;
	using SollaVex.Language;

	/// <summary>
	/// Fixed to ProtKindTOOLS and copied into each column below.
	/// </summary>
	public class ProtDefineTools : ProtDefineBase
	{
		public override ProtKind ProtKind
		{
			get
			{
				return ProtKind.ProtKindTOOLS;
			}
		}

		public override int NetId { get; set; }

		public ProtDefineTools()
		{
		}

		/// <summary>
		/// _appSettings is assigned before DefineColumns because the symbol and result print widths
		/// read it.
		/// </summary>
		public override void ProtDefine(ProtDefinition protDefinition, int netId, int kableFelv, AppSettings appSettings)
		{
			NetId = netId;
			_appSettings = appSettings;
			DefineColumns(protDefinition);
			protDefinition.ShowTitle = true;
		}

		/// <summary>
		/// Each call replaces Columns with a new collection; the order of the Add calls is the
		/// column order, and a null definition leaves everything unchanged.
		/// </summary>
		public override void DefineColumns(ProtDefinition protDefinition)
		{
			if (protDefinition == null)
			{
				return;
			}

			protDefinition.Columns = new System.Collections.ObjectModel.ObservableCollection<ProtColumn>();

			ProtColumn c = null;

			c = new ProtColumn
			{
				ProtKind = ProtKind,
				Header = Resources.string_prots_comon_lp,
				FieldName = "lp_txt",
				Unit = null,
				LegendText = Resources.string_prots_comon_lp_legend,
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
			protDefinition.Columns.Add(c);

			c = new ProtColumn
			{
				ProtKind = ProtKind,
				Header = Resources.string_prots_comon_symbol,
				FieldName = "symbol",
				Unit = null,
				LegendText = Resources.string_prots_comon_symbol_legend,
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
			protDefinition.Columns.Add(c);

			// The printed circuit cell consists of the bold circuit name and three label lines for
			// the checks held in string2, string3 and string4. It adds a PE line only for class
			// "I", then an insulation line, then up to two more lines for class "II" when value4
			// or value6 is above zero. Resource texts are pasted in at definition time. Doubled
			// quotes in the verbatim strings become single quotes in the formula.
			string s =
				@"=Format(""<B>{0}</B>"",Fields.circuit)";
			s += $@"+ ""<BR/>&nbsp;{Resources.string_prots_tools_ogl_wew_legend}""";
			s += $@"+ ""<BR/>&nbsp;{Resources.string_prots_tools_ogl_zew_legend}""";
			s += $@"+ ""<BR/>&nbsp;{Resources.string_prots_tools_jalowy_legend}""";
			// The conditional lines appear only when string1 is exactly "I" or "II"; any other
			// class leaves just the fixed lines.
			s += $@"+ IIf(Fields.string1 = ""I"", ""<BR/>&nbsp;{Resources.string_tools_pe}"", """")";
			s += $@"+ ""<BR/>&nbsp;{Resources.string_tools_isolation}""";
			s += $@"+ IIf(Fields.string1 = ""II"" And Fields.value4 > 0, ""<BR/>&nbsp;{Resources.string_tools_isolation_primary}"", """")";
			s += $@"+ IIf(Fields.string1 = ""II"" And Fields.value6 > 0, ""<BR/>&nbsp;{Resources.string_tools_isolation_additional}"", """")";

			// Editing goes through CircuitsDialog, while the printed cell comes from the formula,
			// and AllowHtml is set alongside it for the markup.
			c = new ProtColumn
			{
				ProtKind = ProtKind,
				Header = Resources.string_prots_tools_circuit,
				FieldName = "circuit",
				EditorName = "CircuitsDialog",
				Unit = null,
				ColumnFormula = s,
				LegendText = Resources.string_prots_tools_circuit,
				Width = -1,
				Print = true,
				PrintLegend = false,
				DecimalPlaces = 0,
				IsEditable = true,
				Alignment = ProtColAlignment.Left,
				MinWidth = 150,
				PrintWidth = 2.5,
				PrintDocking = ProtColDocking.Fill,
				AllowHtml = true,
				ShowInGroupRow = true
			};

			protDefinition.Columns.Add(c);

			// Class dropdown; the formulas compare the chosen text with "I" and "II", so those
			// exact texts decide which extra lines print.
			c = new ProtColumn
			{
				ProtKind = ProtKind,
				Header = Resources.string_prots_tools_class_header,
				FieldName = "string1",
				EditorName = "ToolsDialog",
				Unit = "",
				LegendText = Resources.string_prots_tools_class_legend,
				Width = 20,
				Print = true,
				PrintLegend = true,
				DecimalPlaces = 0,
				IsEditable = true,
				IsDropDown = true,
				ItemsSource = Resources.string_prots_tools_class_items?.Split(',')?.ToList(),
				Alignment = ProtColAlignment.Left,
				PrintWidth = 1.5,
				PrintDocking = ProtColDocking.Right
			};
			protDefinition.Columns.Add(c);

			// The three check columns have Print set to false. Their values reach the printout
			// only as lines in the measured value cell, but their legends are still printed.
			c = new ProtColumn
			{
				ProtKind = ProtKind,
				Header = Resources.string_prots_tools_ogl_wew_header,
				FieldName = "string2",
				EditorName = "ToolsDialog",
				Unit = "",
				LegendText = Resources.string_prots_tools_ogl_wew_legend,
				Width = 30,
				Print = false,
				PrintLegend = true,
				DecimalPlaces = 0,
				IsEditable = true,
				IsDropDown = true,
				ItemsSource = Resources.string_prots_common_result_items?.Split(',')?.ToList(),
				Alignment = ProtColAlignment.Left,
				PrintWidth = 1.5,
				PrintDocking = ProtColDocking.Right
			};
			protDefinition.Columns.Add(c);

			c = new ProtColumn
			{
				ProtKind = ProtKind,
				Header = Resources.string_prots_tools_ogl_zew_header,
				FieldName = "string3",
				EditorName = "ToolsDialog",
				Unit = "",
				LegendText = Resources.string_prots_tools_ogl_zew_legend,
				Width = 30,
				Print = false,
				PrintLegend = true,
				DecimalPlaces = 0,
				IsEditable = true,
				IsDropDown = true,
				ItemsSource = Resources.string_prots_common_result_items?.Split(',')?.ToList(),
				Alignment = ProtColAlignment.Left,
				PrintWidth = 1.5,
				PrintDocking = ProtColDocking.Right
			};
			protDefinition.Columns.Add(c);

			c = new ProtColumn
			{
				ProtKind = ProtKind,
				Header = Resources.string_prots_tools_jalowy_header,
				FieldName = "string4",
				EditorName = "ToolsDialog",
				Unit = "",
				LegendText = Resources.string_prots_tools_jalowy_legend,
				Width = 30,
				Print = false,
				PrintLegend = true,
				DecimalPlaces = 0,
				IsEditable = true,
				IsDropDown = true,
				ItemsSource = Resources.string_prots_common_result_items?.Split(',')?.ToList(),
				Alignment = ProtColAlignment.Left,
				PrintWidth = 1.5,
				PrintDocking = ProtColDocking.Right
			};
			protDefinition.Columns.Add(c);

			// Printed cell of the measured value column. The leading &nbsp; line sits level with
			// the bold circuit name. The next three lines hold the check results string2, string3
			// and string4.
			s =
				@"=Format(""&nbsp;";
			s+=@"<BR />{0}";
			s+=@"<BR />{1}";
			s += @"<BR />{2}";
			s += @"""";
			s += @", Fields.string2, Fields.string3, Fields.string4)";
			// In these $@ strings, {{0}} yields a literal {0} for the report Format, and &#8486;
			// is the Ohm sign. The lines above are not interpolated and write {0} directly, so
			// turning one of them into $@ means doubling its braces.
			s += $@"+ IIf(Fields.string1 = ""I"",  Format(""<BR />{{0}} [&#8486;]"", Fields.value5), """")";
			s += $@"+ Format(""<BR />{{0}} [M&#8486;]"", Fields.value1)";
			// Worked case: string1 "II", value4 5, value6 0. After the name row this prints the
			// three checks, value1 and value3, which is level with the circuit cell's insulation
			// and primary insulation labels. value5 feeds both the class "I" line in Ω and the
			// class "II" line in MΩ; only one of them can appear.
			s += $@"+ IIf(Fields.string1 = ""II"" And Fields.value4 > 0,  Format(""<BR />{{0}} [M&#8486;]"", Fields.value3), """")";
			s += $@"+ IIf(Fields.string1 = ""II"" And Fields.value6 > 0,  Format(""<BR />{{0}} [M&#8486;]"", Fields.value5), """")";
					
			c = new ProtColumn
			{
				ProtKind = ProtKind,
				Header = Resources.string_prots_tools_measured_value_header,
				FieldName = "value1",
				ColumnFormula = s,
				EditorName = "ToolsDialog",
				Unit = "",
				LegendText = Resources.string_prots_tools_measured_value_header,
				Width = 20,
				Print = true,
				PrintLegend = true,
				DecimalPlaces = 2,
				IsEditable = true,
				Alignment = ProtColAlignment.Left,
				PrintWidth = 2.5,
				PrintDocking = ProtColDocking.Right,
				AllowHtml = true
			};
			protDefinition.Columns.Add(c);

			// Required value cell: an empty first line and three empty lines fill the name and
			// check rows, so the values start level with the measurement lines beside them. This
			// Format call has no arguments.
			s= @"=Format(""&nbsp;";
			s += @"<BR />";
			s += @"<BR />";
			s += @"<BR />";
			s += @"""";
			s += @")";
			// Mirrors the measured value formula with the other field of each pair: value6 for
			// class "I", value2 for insulation, and value4 and value6 for class "II". The
			// conditions and fixed lines match, so both cells get the same number of lines.
			s += $@"+ IIf(Fields.string1 = ""I"",  Format(""<BR />{{0}} [&#8486;]"", Fields.value6), """")";
			s += $@"+ Format(""<BR />{{0}} [M&#8486;]"", Fields.value2)";
			s += $@"+ IIf(Fields.string1 = ""II"" And Fields.value4 > 0,  Format(""<BR />{{0}} [M&#8486;]"", Fields.value4), """")";
			s += $@"+ IIf(Fields.string1 = ""II"" And Fields.value6 > 0,  Format(""<BR />{{0}} [M&#8486;]"", Fields.value6), """")";


			c = new ProtColumn
			{
				ProtKind = ProtKind,
				Header = Resources.string_prots_tools_required_value_header,
				FieldName = "value2",
				ColumnFormula = s,
				Unit = "",
				LegendText = Resources.string_prots_tools_required_value_header,
				Width = 20,
				Print = true,
				PrintLegend = true,
				DecimalPlaces = 2,
				IsEditable = true,
				Alignment = ProtColAlignment.Left,
				PrintWidth = 2.5,
				PrintDocking = ProtColDocking.Right,
				AllowHtml = true
			};
			protDefinition.Columns.Add(c);

			// Result dropdown using the common result items, with the print width taken from the
			// settings chain or 1.5.
			c = new ProtColumn
			{
				ProtKind = ProtKind,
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
				Alignment = ProtColAlignment.Left,
				PrintWidth = _appSettings?.Settings?.MeasSettings?.MeasCommonSettings?.ResultColumnWidth ?? 1.5,
				PrintDocking = ProtColDocking.Right,
				AllowHtml = true,
				ShowInGroupRow = true
			};
			protDefinition.Columns.Add(c);
		}
	}
}
