/*
 * Builds the ten-column layout of a measurement table: a row number, a symbol, a circuit name, a
 * free text identification field, five numeric columns for a current in mA, a time in ms, a
 * voltage and two resistances, and a result drop-down. ProtDefine stores the circuit identifier
 * and the settings, calls DefineColumns and then enables the title. The configured symbol and
 * result print widths are used only when settings were stored before the build; otherwise both
 * fall back to 1.5. The numeric columns edit value fields out of numeric order.
 */
using SollaVex.Business.ApplicationSettings;
using SollaVex.Language;
using System;
using System.Linq;

namespace SollaVex.Business.ProtDefinition
{
    /// <summary>
    /// Pomiar Odbiorczy RCD
    /// </summary>
    public class ProtDefineOdbrcd : ProtDefineBase
    {
        /// <summary>
        /// Rodzaj
        /// </summary>
        public override ProtKind ProtKind
        {
            // Fixed kind that every column built in DefineColumns copies.
            get { return ProtKind.ProtKindODBRCD; }
        }

        /// <summary>
        /// Identyfikator obwodu
        /// </summary>
        public override int NetId { get; set; }

        public ProtDefineOdbrcd()
        {
        }

        public override void ProtDefine(ProtDefinition protDefinition, int netId, int kableFelv, AppSettings appSettings)
        {
            NetId = netId;
            // Stored before DefineColumns so that the symbol and result columns can read their
            // print widths; when it is null they print 1.5 wide.
            _appSettings = appSettings; 

            DefineColumns(protDefinition);

            protDefinition.ShowTitle = true;
        }

        /// <summary>
        /// Replaces the whole column collection on each call, in the order of the Add calls below,
        /// and returns early on a null definition.
        /// </summary>
        public override void DefineColumns(ProtDefinition protDefinition)
        {
            if (protDefinition == null)
                return;

            // A new collection per call keeps repeated calls from doubling the columns; handlers
            // attached to the old collection do not follow to the new one.
            protDefinition.Columns = new System.Collections.ObjectModel.ObservableCollection<ProtColumn>();

            ProtColumn protColumn = null;

            // Numer
            protColumn = new ProtColumn()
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
                ShowInGroupRow = true,

            };

            // Row number column: not editable, left docked, with a fixed print width of 1.
            protDefinition.Columns.Add(protColumn);

            // Oznaczenie (opis) obwodu
            protColumn = new ProtColumn()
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

            // Symbol column: its print width is taken from the common settings when the whole
            // chain is present, and is 1.5 otherwise.
            protDefinition.Columns.Add(protColumn);

            // Nazwa obwodu
            protColumn = new ProtColumn()
            {
                
                ProtKind = ProtKind,
                Header = Resources.string_prots_comon_circuit,
                FieldName = "circuit",
                EditorName = "CircuitsDialog",
                Unit = null,
                LegendText = Resources.string_prots_comon_circuit_legend,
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

            // Circuit name column: negative Width, MinWidth 150 and Fill docking, edited through
            // CircuitsDialog, with its legend not printed.
            protDefinition.Columns.Add(protColumn);

            // Etykieta
            protColumn = new ProtColumn()
            {
                ProtKind = ProtKind,
                Header = Resources.string_prots_odbrcd_identyfication_header,
                FieldName = "string1",
                Unit = "",
                LegendText = Resources.string_prots_odbrcd_identyfication_legend,
                Width = 30,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 0,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 2,
                PrintDocking = ProtColDocking.Right
            };

            // Identification column: free text in string1 with no drop-down, an empty Unit string
            // rather than null, and a print width of 2.
            protDefinition.Columns.Add(protColumn);

            // IΔ
            protColumn = new ProtColumn()
            {
                ProtKind = ProtKind,
                Header = @"I<sub>Δ</sub>",
                FieldName = "value2",
                Unit = "mA",
                LegendText = Resources.string_prots_odbrcd_id_legend,
                Width = 20,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 0,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1.5,
                PrintDocking = ProtColDocking.Right
            };
            // Current column in value2: unlike the other numeric columns it shows no decimal
            // places. Its header carries subscript tags as plain text in the string.
            protDefinition.Columns.Add(protColumn);

            // tΔ
            protColumn = new ProtColumn()
            {
                ProtKind = ProtKind,
                Header = @"t<sub>Δ</sub>",
                FieldName = "value6",
                Unit = "ms",
                LegendText = Resources.string_prots_odbrcd_td_legend,
                Width = 20,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1.5,
                PrintDocking = ProtColDocking.Right
            };
            // Time column in value6: here collection order and field number differ, so the numeric
            // columns appear as value2, value6, value5, value7, value4, and value1 and value3 get
            // no column. Moving an Add call changes the display order, not which field a column
            // edits.
            protDefinition.Columns.Add(protColumn);

            // UΔ
            protColumn = new ProtColumn()
            {
                ProtKind = ProtKind,
                Header = Resources.string_prots_odbrcd_ud_header,
                FieldName = "value5",
                Unit = "V",
                LegendText = Resources.string_prots_odbrcd_ud_legend,
                Width = 20,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1.5,
                PrintDocking = ProtColDocking.Right
            };
            // Voltage column in value5, two decimal places and a print width of 1.5, like the time
            // and resistance columns.
            protDefinition.Columns.Add(protColumn);

            // Rez
            protColumn = new ProtColumn()
            {
                ProtKind = ProtKind,
                Header = @"R<sub>ez</sub>",
                FieldName = "value7",
                Unit = "Ω",
                LegendText = Resources.string_prots_odbrcd_rez_legend,
                Width = 20,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1.5,
                PrintDocking = ProtColDocking.Right
            };
            // First resistance column in value7; the header uses subscript tags like the current
            // and time headers.
            protDefinition.Columns.Add(protColumn);

            // Red
            protColumn = new ProtColumn()
            {
                ProtKind = ProtKind,
                Header = @"R<sub>ed</sub>",
                FieldName = "value4",
                Unit = "Ω",
                LegendText = Resources.string_prots_odbrcd_red_legend,
                Width = 20,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1.5,
                PrintDocking = ProtColDocking.Right
            };
            // Second resistance column in value4, the last numeric column before the result.
            protDefinition.Columns.Add(protColumn);

            // Wynik
            protColumn = new ProtColumn()
            {
                ProtKind = ProtKind,
                Header = Resources.string_prots_common_result_header,
                FieldName = "result",
                Unit = "",
                LegendText = Resources.string_prots_odbrcd_result_legend,
                Width = 30,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 0,
                IsEditable = true,
                IsDropDown = true,
                ItemsSource = Resources.string_prots_common_result_items?.Split(',').ToList(),
                Alignment = ProtColAlignment.Center,
                PrintWidth =  _appSettings?.Settings?.MeasSettings?.MeasCommonSettings?.ResultColumnWidth ?? 1.5, 
                PrintDocking = ProtColDocking.Right,
                ShowInGroupRow = true
            };

            // Result column: shares the common comma-separated result items, so a null resource
            // leaves ItemsSource null. It uses a legend resource of its own and the same 1.5 print
            // width fallback as the symbol column.
            protDefinition.Columns.Add(protColumn);

        }
    }
}
