/*
 * Builds the column layout of a protocol table for insulation resistance readings. The layout has
 * a running number, a symbol, a circuit, nine values headed L1-L2 through N-PE, one further value
 * and a result dropdown. ProtDefine stores the network id and the application settings on the
 * instance and then calls DefineColumns. DefineColumns reads those settings for print widths and
 * for the formula text of the measurement columns. Settings must therefore be assigned before
 * DefineColumns runs. Calling DefineColumns on its own uses whatever _appSettings an earlier call
 * left behind.
 */
namespace SollaVex.Business.ProtDefinition
{
	using System;
	using System.Collections.ObjectModel;
	using System.Linq;

	using SollaVex.Business.ApplicationSettings;
	using SollaVex.Language;

	public class ProtDefineTns : ProtDefineBase
	{
		/// <summary>
		/// Fixed to ProtKindTNS, and each column built below copies this value into its own
		/// ProtKind.
		/// </summary>
		public override ProtKind ProtKind
		{
			get
			{
				return ProtKind.ProtKindTNS;
			}
		}

		/// <summary>
		/// Set by ProtDefine; DefineColumns does not read it.
		/// </summary>
		public override int NetId { get; set; }

		public ProtDefineTns()
		{
		}

		/// <summary>
		/// The order matters: _appSettings is assigned before DefineColumns because the symbol,
		/// result and measurement columns read it while they are built.
		/// </summary>
		public override void ProtDefine(ProtDefinition protDefinition, int netId, int kableFelv, AppSettings appSettings)
		{
			NetId = netId;
			_appSettings = appSettings;
			DefineColumns(protDefinition);
			protDefinition.ShowTitle = true;
		}

		/// <summary>
		/// Each call replaces Columns with a new collection, so a second call discards earlier
		/// columns instead of appending to them. The order of the Add calls is the column order,
		/// and a null definition leaves everything unchanged.
		/// </summary>
		public override void DefineColumns(ProtDefinition protDefinition)
		{
			if (protDefinition == null)
			{
				return;
			}

			protDefinition.Columns = new System.Collections.ObjectModel.ObservableCollection<ProtColumn>();

			ProtColumn c = null;

			// Read-only running number column. It, the symbol, the circuit and the result are the
			// only columns here with ShowInGroupRow set.
			c = new ProtColumn
			{
				ProtKind = ProtKind,
				Header = Resources.string_prots_comon_lp,
				HeaderKey = "string_prots_comon_lp",
				FieldName = "lp_txt",
				Unit = null,
				LegendText = Resources.string_prots_comon_lp_legend,
				LegendTextKey = "string_prots_comon_lp_legend",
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
				HeaderKey = "string_prots_comon_symbol",
				FieldName = "symbol",
				Unit = null,
				LegendText = Resources.string_prots_comon_symbol_legend,
				LegendTextKey = "string_prots_comon_symbol_legend",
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

			// The circuit column is edited through the editor named CircuitsDialog and is the only
			// one docked with Fill and given a MinWidth (150). Its legend is not printed.
			c = new ProtColumn
			{
				ProtKind = ProtKind,
				Header = Resources.string_prots_comon_circuit,
				HeaderKey = "string_prots_comon_circuit",

				FieldName = "circuit",
				EditorName = "CircuitsDialog",
				Unit = null,
				LegendText = Resources.string_prots_comon_circuit_legend,
				LegendTextKey = "string_prots_comon_circuit_legend",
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
			protDefinition.Columns.Add(c);

			#region // value1 - L1-L2

			// fieldName and header are reassigned for every measurement column below, while maxInt
			// and unitsAuto are read once here and shared by all nine formulas. maxInt becomes 0
			// when any part of its settings chain is null.
			string fieldName = "value1";
			// The header is literal markup with the pair in a subscript and has no HeaderKey. It
			// is also appended to the legend, so the nine columns get distinct legend texts while
			// sharing one LegendTextKey.
			string header = @"R<sub>L1-L2</sub>";
			int maxInt = _appSettings?.Settings?.MeasSettings?.MeasSettingsIso?.MaxPrintValue ?? 0;
			bool unitsAuto = _appSettings.Settings.MeasSettings.MeasSettingsIso.UnitsAuto;
			// ColumnFormula is plain text fixed at definition time, and a C# bool interpolates as
			// True or False. With value1, maxInt 1000 and unitsAuto true, the text is
			// =Proton.ConvertUnitMega(Proton.FormatValues(value1, 1000),True). Later changes to
			// these settings reach the formula only when DefineColumns runs again.
			c = new ProtColumn
			{
				ProtKind = ProtKind,
				Header = header,
				FieldName = fieldName,
				ColumnFormula = $@"=Proton.ConvertUnitMega(Proton.FormatValues({fieldName}, {maxInt}),{unitsAuto})",
				Unit = "MΩ",
				LegendText = $"{Resources.string_prots_comon_insulation_resistance} {header}",
				LegendTextKey = "string_prots_comon_insulation_resistance",
				Width = 20,
				Print = true,
				PrintLegend = true,
				DecimalPlaces = 2,
				IsEditable = true,
				Alignment = ProtColAlignment.Center,
				PrintWidth = 0.9,
				PrintDocking = ProtColDocking.Right
			};
			protDefinition.Columns.Add(c);

			#endregion

			#region // value2 - L2-L3

			// Same shape as value1; only fieldName and header change. Both are substituted into
			// the formula and the legend, so they must be reassigned before the new ProtColumn is
			// built.
			fieldName = "value2";
			header = @"R<sub>L2-L3</sub>";
			c = new ProtColumn
			{
				ProtKind = ProtKind,
				Header = header,
				FieldName = fieldName,
				ColumnFormula = $@"=Proton.ConvertUnitMega(Proton.FormatValues({fieldName}, {maxInt}),{unitsAuto})",
				Unit = "MΩ",
				LegendText = $"{Resources.string_prots_comon_insulation_resistance} {header}",
				LegendTextKey = "string_prots_comon_insulation_resistance",
				Width = 20,
				Print = true,
				PrintLegend = true,
				DecimalPlaces = 2,
				IsEditable = true,
				Alignment = ProtColAlignment.Center,
				PrintWidth = 0.9,
				PrintDocking = ProtColDocking.Right
			};
			protDefinition.Columns.Add(c);

			#endregion

			#region // value3 - L3-L1

			fieldName = "value3";
			header = @"R<sub>L3-L1</sub>";
			c = new ProtColumn
			{
				ProtKind = ProtKind,
				Header = header,
				FieldName = fieldName,
				ColumnFormula = $@"=Proton.ConvertUnitMega(Proton.FormatValues({fieldName}, {maxInt}),{unitsAuto})",
				Unit = "MΩ",
				LegendText = $"{Resources.string_prots_comon_insulation_resistance} {header}",
				LegendTextKey = "string_prots_comon_insulation_resistance",
				Width = 20,
				Print = true,
				PrintLegend = true,
				DecimalPlaces = 2,
				IsEditable = true,
				Alignment = ProtColAlignment.Center,
				PrintWidth = 0.9,
				PrintDocking = ProtColDocking.Right
			};
			protDefinition.Columns.Add(c);

			#endregion

			#region // value4 - L1-PE

			fieldName = "value4";
			header = @"R<sub>L1-PE</sub>";
			c = new ProtColumn
			{
				ProtKind = ProtKind,
				Header = header,
				FieldName = fieldName,
				ColumnFormula = $@"=Proton.ConvertUnitMega(Proton.FormatValues({fieldName}, {maxInt}),{unitsAuto})",
				Unit = "MΩ",
				LegendText = $"{Resources.string_prots_comon_insulation_resistance} {header}",
				LegendTextKey = "string_prots_comon_insulation_resistance",
				Width = 20,
				Print = true,
				PrintLegend = true,
				DecimalPlaces = 2,
				IsEditable = true,
				Alignment = ProtColAlignment.Center,
				PrintWidth = 0.9,
				PrintDocking = ProtColDocking.Right
			};
			protDefinition.Columns.Add(c);

			#endregion

			#region // value5 - L2-PE

			fieldName = "value5";
			header = @"R<sub>L2-PE</sub>";
			c = new ProtColumn
			{
				ProtKind = ProtKind,
				Header = header,
				FieldName = fieldName,
				ColumnFormula = $@"=Proton.ConvertUnitMega(Proton.FormatValues({fieldName}, {maxInt}),{unitsAuto})",
				Unit = "MΩ",
				LegendText = $"{Resources.string_prots_comon_insulation_resistance} {header}",
				LegendTextKey = "string_prots_comon_insulation_resistance",
				Width = 20,
				Print = true,
				PrintLegend = true,
				DecimalPlaces = 2,
				IsEditable = true,
				Alignment = ProtColAlignment.Center,
				PrintWidth = 0.9,
				PrintDocking = ProtColDocking.Right
			};
			protDefinition.Columns.Add(c);

			#endregion

			#region // value6 - L3-PE

			fieldName = "value6";
			header = @"R<sub>L3-PE</sub>";
			c = new ProtColumn
			{
				ProtKind = ProtKind,
				Header = header,
				FieldName = fieldName,
				ColumnFormula = $@"=Proton.ConvertUnitMega(Proton.FormatValues({fieldName}, {maxInt}),{unitsAuto})",
				Unit = "MΩ",
				LegendText = $"{Resources.string_prots_comon_insulation_resistance} {header}",
				LegendTextKey = "string_prots_comon_insulation_resistance",
				Width = 20,
				Print = true,
				PrintLegend = true,
				DecimalPlaces = 2,
				IsEditable = true,
				Alignment = ProtColAlignment.Center,
				PrintWidth = 0.9,
				PrintDocking = ProtColDocking.Right
			};
			protDefinition.Columns.Add(c);

			#endregion

			#region // value7 - L1-N

			fieldName = "value7";
			header = @"R<sub>L1-N</sub>";
			c = new ProtColumn
			{
				ProtKind = ProtKind,
				Header = header,
				FieldName = fieldName,
				ColumnFormula = $@"=Proton.ConvertUnitMega(Proton.FormatValues({fieldName}, {maxInt}),{unitsAuto})",
				Unit = "MΩ",
				LegendText = $"{Resources.string_prots_comon_insulation_resistance} {header}",
				LegendTextKey = "string_prots_comon_insulation_resistance",
				Width = 20,
				Print = true,
				PrintLegend = true,
				DecimalPlaces = 2,
				IsEditable = true,
				Alignment = ProtColAlignment.Center,
				PrintWidth = 0.9,
				PrintDocking = ProtColDocking.Right
			};
			protDefinition.Columns.Add(c);

			#endregion

			#region // value8 - L2-N

			fieldName = "value8";
			header = @"R<sub>L2-N</sub>";
			c = new ProtColumn
			{
				ProtKind = ProtKind,
				Header = header,
				FieldName = fieldName,
				ColumnFormula = $@"=Proton.ConvertUnitMega(Proton.FormatValues({fieldName}, {maxInt}),{unitsAuto})",
				Unit = "MΩ",
				LegendText = $"{Resources.string_prots_comon_insulation_resistance} {header}",
				LegendTextKey = "string_prots_comon_insulation_resistance",
				Width = 20,
				Print = true,
				PrintLegend = true,
				DecimalPlaces = 2,
				IsEditable = true,
				Alignment = ProtColAlignment.Center,
				PrintWidth = 0.9,
				PrintDocking = ProtColDocking.Right
			};
			protDefinition.Columns.Add(c);

			#endregion

			#region // value9 - L3-N

			fieldName = "value9";
			header = @"R<sub>L3-N</sub>";
			c = new ProtColumn
			{
				ProtKind = ProtKind,
				Header = header,
				FieldName = fieldName,
				ColumnFormula = $@"=Proton.ConvertUnitMega(Proton.FormatValues({fieldName}, {maxInt}),{unitsAuto})",
				Unit = "MΩ",
				LegendText = $"{Resources.string_prots_comon_insulation_resistance} {header}",
				LegendTextKey = "string_prots_comon_insulation_resistance",
				Width = 20,
				Print = true,
				PrintLegend = true,
				DecimalPlaces = 2,
				IsEditable = true,
				Alignment = ProtColAlignment.Center,
				PrintWidth = 0.9,
				PrintDocking = ProtColDocking.Right
			};
			protDefinition.Columns.Add(c);

			#endregion

			#region // value10 - N-PE

			// value10 is the last column built through the shared FormatValues and ConvertUnitMega
			// formula.
			fieldName = "value10";
			header = @"R<sub>N-PE</sub>";
			c = new ProtColumn
			{
				ProtKind = ProtKind,
				Header = header,
				FieldName = fieldName,
				ColumnFormula = $@"=Proton.ConvertUnitMega(Proton.FormatValues({fieldName}, {maxInt}),{unitsAuto})",
				Unit = "MΩ",
				LegendText = $"{Resources.string_prots_comon_insulation_resistance} {header}",
				LegendTextKey = "string_prots_comon_insulation_resistance",
				Width = 20,
				Print = true,
				PrintLegend = true,
				DecimalPlaces = 2,
				IsEditable = true,
				Alignment = ProtColAlignment.Center,
				PrintWidth = 0.9,
				PrintDocking = ProtColDocking.Right
			};
			protDefinition.Columns.Add(c);

			#endregion

			#region // value11 - Robocze

			// Only header is reassigned here; the field name is written inline. With no
			// ColumnFormula, this value is not passed through FormatValues or ConvertUnitMega, and
			// maxInt does not apply to it.
			header = @"R<sub>w</sub>";
			c = new ProtColumn
			{
				ProtKind = ProtKind,
				Header = header,
				FieldName = "value11",
				Unit = "MΩ",
				LegendText = $"{Resources.string_prots_comon_insulation_resistance} {header}",
				LegendTextKey = "string_prots_comon_insulation_resistance",
				Width = 20,
				Print = true,
				PrintLegend = true,
				DecimalPlaces = 2,
				IsEditable = true,
				Alignment = ProtColAlignment.Center,
				PrintWidth = 0.9,
				PrintDocking = ProtColDocking.Right
			};
			protDefinition.Columns.Add(c);

			#endregion

			#region // Proper

			// Result dropdown whose items come from a comma-separated resource: "a,b" yields a and
			// b, spaces after commas are kept, and a null resource leaves ItemsSource null. Its
			// print width uses the same settings chain and 1.5 fallback as the symbol column.
			c = new ProtColumn
			{
				ProtKind = ProtKind,
				Header = Resources.string_prots_common_result_header,
				HeaderKey = "string_prots_common_result_header",
				FieldName = "result",
				Unit = "",
				LegendText = Resources.string_prots_insulation_result_legend,
				LegendTextKey = "string_prots_insulation_result_legend",
				Width = 30,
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
			protDefinition.Columns.Add(c); 
			#endregion
		}
	}
}
