/*
 * Builds the sixteen-column layout of a LAN cabling measurement table: a row number, a symbol, a
 * circuit name, two drop-down connection fields, four pair values, three frequency and decibel
 * pairs under group names, and a result drop-down. ProtDefine stores the circuit identifier and
 * the application settings, then calls DefineColumns, then turns on the title of the supplied
 * definition. The settings have to be stored before DefineColumns runs, because the symbol and
 * result columns read their print widths from them. When the settings, or any object on the way to
 * a width, are null, that width falls back to 1.5. Each build replaces the definition's column
 * collection instead of adding to it.
 */
using SollaVex.Business.ApplicationSettings;
using SollaVex.Language;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SollaVex.Business.ProtDefinition
{
    /// <summary>
    /// Pomiar okablowania LAN
    /// </summary>
    public class ProtDefineLan : ProtDefineBase
    {
        /// <summary>
        /// Rodzaj
        /// </summary>
        public override ProtKind ProtKind
        {
            // Fixed kind that every column built below copies through ProtKind = ProtKind, so all
            // columns of this table carry the same kind.
            get { return ProtKind.ProtKindLAN; }
        }

        /// <summary>
        /// Identyfikator obwodu
        /// </summary>
        public override int NetId { get; set; }

        /// <summary>
        /// Nothing is initialised here; NetId keeps its default of 0 until ProtDefine or a caller
        /// sets it.
        /// </summary>
        public ProtDefineLan()
        {
        }

        /// <summary>
        /// Order matters: state is stored first, the columns are built second and the title flag is
        /// set last.
        /// </summary>
        public override void ProtDefine(ProtDefinition protDefinition, int netId, int kableFelv, AppSettings appSettings)
        {
            NetId = netId;
            // Must come before DefineColumns, because the symbol and result print widths are read
            // from this field; a null value only makes both use the 1.5 fallback.
            _appSettings = appSettings; 

            DefineColumns(protDefinition);

            protDefinition.ShowTitle = true;
        }

        /// <summary>
        /// Rebuilds Columns from scratch, and the order of the Add calls is the order of the
        /// collection. It reads ProtKind and _appSettings, so a direct call uses whatever settings
        /// were stored last.
        /// </summary>
        public override void DefineColumns(ProtDefinition protDefinition)
        {
            // A null definition has nothing to fill, so the method returns without building any
            // column.
            if (protDefinition == null)
                return;

            // A fresh collection on every call means a second call yields sixteen columns again
            // rather than thirty-two; handlers attached to the previous collection stay on that
            // old object and see none of the new columns.
            protDefinition.Columns = new System.Collections.ObjectModel.ObservableCollection<ProtColumn>();

            // One variable is reused for every column; each Add stores the current object before
            // the variable points to a new one, so every entry is a distinct instance.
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

            // Row number column: the only column in this table that is not editable, printed with
            // a fixed width of 1 and docked left.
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

            // Symbol column: its print width walks the settings chain with null-conditional
            // access, so with no settings stored it prints 1.5 wide instead of throwing.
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

            // Circuit name column: the only one here with a negative Width, a MinWidth of 150 and
            // Fill docking; it names CircuitsDialog as its editor and its legend is not printed.
            protDefinition.Columns.Add(protColumn);

            //
            // Połączenie
            //

            protColumn = new ProtColumn()
            {
                GroupHeader = Resources.string_prots_lan_connection_group_header,
                GroupName = Resources.string_prots_lan_connection_group_header,
                ProtKind = ProtKind,
                Header = Resources.string_prots_lan_connection_start_header,
                FieldName = "string1",
                Unit = "12345678",
                LegendText = Resources.string_prots_lan_connection_start_legend,
                Width = 25,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 0,
                IsEditable = true,
                IsDropDown = true,
                ItemsSource = new List<string> { "12345678", "36145278" },
                Alignment = ProtColAlignment.Center,
                PrintWidth = 2,
                PrintDocking = ProtColDocking.Right
            };
            // Connection start column: it shares GroupHeader and GroupName with the next column,
            // and these two are the only columns in this table with a GroupHeader set. Its Unit
            // string equals the first of its two drop-down items.
            protDefinition.Columns.Add(protColumn);

            // Connection end column, built like the start column and differing only in FieldName,
            // Header and legend; it gets its own List for ItemsSource, so changing one list leaves
            // the other unchanged.
            protColumn = new ProtColumn()
            {
                GroupHeader = Resources.string_prots_lan_connection_group_header,
                GroupName = Resources.string_prots_lan_connection_group_header,
                ProtKind = ProtKind,
                Header = Resources.string_prots_lan_connection_end_header,
                FieldName = "string2",
                Unit = "12345678",
                LegendText = Resources.string_prots_lan_connection_end_legend,
                Width = 25,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 0,
                IsEditable = true,
                IsDropDown = true,
                ItemsSource = new List<string> { "12345678", "36145278" },
                Alignment = ProtColAlignment.Center,
                PrintWidth = 2,
                PrintDocking = ProtColDocking.Right
            };
            // The two connection columns edit the text fields string1 and string2, while every
            // measured column from here up to the result edits value1 through value10 in column
            // order.
            protDefinition.Columns.Add(protColumn);


            //
            // Pary
            //

            // L
            protColumn = new ProtColumn()
            {
                GroupName = Resources.string_prots_lan_pairs_group_header,
                ProtKind = ProtKind,
                Header = "L",
                FieldName = "value1",
                Unit = "m",
                LegendText = Resources.string_prots_lan_l_legend,
                Width = 20,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 0.9,
                PrintDocking = ProtColDocking.Right
            };
            // Length column, first of the pair group: the four pair columns share GroupName but
            // set no GroupHeader, and each uses two decimal places and a 0.9 print width, so the
            // group prints 4 × 0.9 = 3.6 wide.
            protDefinition.Columns.Add(protColumn);

            // Z
            protColumn = new ProtColumn()
            {
                GroupName = Resources.string_prots_lan_pairs_group_header,
                ProtKind = ProtKind,
                Header = "Z",
                FieldName = "value2",
                Unit = "Ω",
                LegendText = Resources.string_prots_lan_z_legend,
                Width = 20,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 0.9,
                PrintDocking = ProtColDocking.Right
            };
            // Impedance column in value2, laid out like the length column with Ω as its unit.
            protDefinition.Columns.Add(protColumn);

            // R
            protColumn = new ProtColumn()
            {
                GroupName = Resources.string_prots_lan_pairs_group_header,
                ProtKind = ProtKind,
                Header = "R",
                FieldName = "value3",
                Unit = "Ω",
                LegendText = Resources.string_prots_lan_r_legend,
                Width = 20,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 0.9,
                PrintDocking = ProtColDocking.Right
            };
            protDefinition.Columns.Add(protColumn);

            // C
            protColumn = new ProtColumn()
            {
                GroupName = Resources.string_prots_lan_pairs_group_header,
                ProtKind = ProtKind,
                Header = "C",
                FieldName = "value4",
                Unit = "pF",
                LegendText = Resources.string_prots_lan_c_legend,
                Width = 20,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 0.9,
                PrintDocking = ProtColDocking.Right
            };
            // Capacitance column in value4 closes the pair group, with pF as its unit.
            protDefinition.Columns.Add(protColumn);


            //
            // Tłumienie
            //

            // f
            protColumn = new ProtColumn()
            {
                GroupName = Resources.string_prots_lan_tlum_group_header,
                ProtKind = ProtKind,
                Header = Resources.string_prots_lan_f_header,
                FieldName = "value5",
                Unit = "MHz",
                LegendText = Resources.string_prots_lan_tlum_f_legend,
                Width = 20,
                Print = true,
                PrintLegend = false,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 0.9,
                PrintDocking = ProtColDocking.Right
            };
            // Attenuation frequency column in value5: like the crosstalk and ACR frequency columns
            // it has PrintLegend false, so in each frequency and decibel pair only the decibel
            // legend is printed.
            protDefinition.Columns.Add(protColumn);

            // db
            protColumn = new ProtColumn()
            {
                GroupName = Resources.string_prots_lan_tlum_group_header,
                ProtKind = ProtKind,
                Header = Resources.string_prots_lan_tlum_db_header,
                FieldName = "value6",
                Unit = "db",
                LegendText = Resources.string_prots_lan_tlum_db_legend,
                Width = 20,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 0.9,
                PrintDocking = ProtColDocking.Right
            };
            // Attenuation decibel column in value6, paired with the frequency in value5; its unit
            // is the lowercase db string exactly as written.
            protDefinition.Columns.Add(protColumn);


            //
            // Przesłuch
            //

            // f
            protColumn = new ProtColumn()
            {
                GroupName = Resources.string_prots_lan_przes_group_header,
                ProtKind = ProtKind,
                Header = Resources.string_prots_lan_f_header,
                FieldName = "value7",
                Unit = "MHz",
                LegendText = Resources.string_prots_lan_przes_f_legend,
                Width = 20,
                Print = true,
                PrintLegend = false,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 0.9,
                PrintDocking = ProtColDocking.Right
            };

            // Crosstalk frequency column in value7: it uses the same header resource as the other
            // two frequency columns, so only GroupName and the legend resource tell them apart.
            protDefinition.Columns.Add(protColumn);

            // db
            protColumn = new ProtColumn()
            {
                GroupName = Resources.string_prots_lan_przes_group_header,
                ProtKind = ProtKind,
                Header = Resources.string_prots_lan_przes_db_header,
                FieldName = "value8",
                Unit = "db",
                LegendText = Resources.string_prots_lan_przes_db_legend,
                Width = 20,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 0.9,
                PrintDocking = ProtColDocking.Right
            };

            // Crosstalk decibel column in value8, laid out like the other decibel columns.
            protDefinition.Columns.Add(protColumn);

            //
            // ACR
            //

            // f
            protColumn = new ProtColumn()
            {
                GroupName = Resources.string_prots_lan_acr_group_header,
                ProtKind = ProtKind,
                Header = Resources.string_prots_lan_f_header,
                FieldName = "value9",
                Unit = "MHz",
                LegendText = Resources.string_prots_lan_acr_f_legend,
                Width = 20,
                Print = true,
                PrintLegend = false,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 0.9,
                PrintDocking = ProtColDocking.Right
            };

            // ACR frequency column in value9, with the same settings as the other frequency
            // columns.
            protDefinition.Columns.Add(protColumn);

            // db
            protColumn = new ProtColumn()
            {
                GroupName = Resources.string_prots_lan_acr_group_header,
                ProtKind = ProtKind,
                Header = Resources.string_prots_lan_acr_db_header,
                FieldName = "value10",
                Unit = "db",
                LegendText = Resources.string_prots_lan_acr_db_legend,
                Width = 20,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 0.9,
                PrintDocking = ProtColDocking.Right
            };

            // ACR decibel column in value10, the last measured value in this table.
            protDefinition.Columns.Add(protColumn);

            // Wynik
            protColumn = new ProtColumn()
            {
                ProtKind = ProtKind,
                Header = Resources.string_prots_common_result_header,
                FieldName = "result",
                Unit = null,
                LegendText = Resources.string_prots_insulation_result_legend,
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

            // Result column: its items come from one resource string split on commas, so a value
            // "a,b" yields the two entries "a" and "b", and spaces next to commas are kept. A null
            // resource leaves ItemsSource null, because the ?. stops the chain before ToList. Its
            // print width uses the same 1.5 fallback as the symbol column.
            protDefinition.Columns.Add(protColumn);

        }
    }
}
