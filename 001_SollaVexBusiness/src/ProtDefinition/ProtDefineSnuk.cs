/*
 * Builds the column layout of the SNUK protocol table: ordinal, symbol, circuit, a method picked
 * from a list, two currents in amperes, two voltages in volts, and a result picked from a list.
 * ProtDefine stores the circuit id and the application settings, then calls DefineColumns, which
 * swaps in a new Columns collection and appends the nine columns in that order, each stamped with
 * ProtKindSNUK. Measured values go to the generic slots value2 to value5 and the method to
 * string1; value1 is not bound by any column here. Symbol and result print widths come from the
 * common measurement settings, with 1.5 when the chain holds a null.
 */
using SollaVex.Business.ApplicationSettings;
using SollaVex.Language;
using System;
using System.Linq;

namespace SollaVex.Business.ProtDefinition
{
    /// <summary>
    /// Builds the same column set as ProtDefineSnur in this document; only the ProtKind returned
    /// here differs.
    /// </summary>
    public class ProtDefineSnuk : ProtDefineBase
    {
        /// <summary>
        /// Typ protokołu
        /// </summary>
        public override ProtKind ProtKind => ProtKind.ProtKindSNUK;

        /// <summary>
        /// Identyfikator obwodu
        /// </summary>
        public override int NetId { get; set; }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public ProtDefineSnuk() { }

        /// <summary>
        /// Tworzy definicję protokołu
        /// </summary>
        /// <param name="protDefinition">Definicja protokołu</param>
        /// <param name="netId">ID obwodu</param>
        /// <param name="kableFelv">Unos: Wykonaj pomiar obwodu</param>
        /// <param name="appSettings">Ustawienia aplikacji</param>
        public override void ProtDefine(ProtDefinition protDefinition, int netId, int kableFelv, AppSettings appSettings)
        {
            //////////////////////////////////////////////////////////////////
            // Inicjalizacja
            NetId = netId;
            // Stored before DefineColumns because the symbol and result print widths are read from
            // it; null settings give 1.5 for both.
            _appSettings = appSettings;

            // Definiuje kolumny tabeli
            DefineColumns(protDefinition);

            //////////////////////////////////////////////////////////////////
            // Konfiguracja elementów
            protDefinition.ShowTitle = true;
        }

        /// <summary>
        /// Returns at once on a null definition. When called directly, it relies on the
        /// _appSettings stored by an earlier ProtDefine call, or on the 1.5 fallbacks.
        /// </summary>
        public override void DefineColumns(ProtDefinition protDefinition)
        {
            //////////////////////////////////////////////////////////////////
            // Inicjalizacja
            if (protDefinition == null) return;
            // Replacing the collection instead of appending to it keeps repeated calls from
            // duplicating columns; the Add order below fixes the column order.
            protDefinition.Columns = new System.Collections.ObjectModel.ObservableCollection<ProtColumn>();

            // Reused for each column; every initializer below builds a new object before it is
            // added.
            ProtColumn c = null;
            //////////////////////////////////////////////////////////////////
            //L.p.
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
            // Ordinal column, read-only and printed at width 1 on the left.
            protDefinition.Columns.Add(c);

            //////////////////////////////////////////////////////////////////
            //Oznaczenie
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
            // Unlike the JPG layout, the symbol column here is visible and printed. Its print
            // width is SymbolColumnWidth taken as stored when every link of the settings chain is
            // non-null, otherwise 1.5.
            protDefinition.Columns.Add(c);

            //////////////////////////////////////////////////////////////////
            //Obwód
            c = new ProtColumn
            {
                ProtKind = ProtKind,
                Header = Resources.string_prots_snu_circuit_header,
                FieldName = "circuit",
                EditorName = "CircuitsDialog",
                Unit = null,
                LegendText = Resources.string_prots_snu_circuit_header,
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
            // The circuit column reuses its header resource as the legend text, is edited through
            // CircuitsDialog, and pairs Width -1 with MinWidth 150 and Fill docking.
            protDefinition.Columns.Add(c);

            //////////////////////////////////////////////////////////////////
            //Metoda
            c = new ProtColumn
            {
                ProtKind = ProtKind,
                Header = Resources.string_prots_snu_method_header,
                FieldName = "string1",
                Unit = "",
                LegendText = Resources.string_prots_snu_method_legend,
                Width = 20,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                IsDropDown = true,
                ItemsSource = Resources.string_prots_snu_method_items?.Split(',')?.ToList(),
                Alignment = ProtColAlignment.Left,
                PrintWidth = 3,
                PrintDocking = ProtColDocking.Right
            };
            // Method dropdown stored in string1, with options from splitting the method resource
            // on commas; for example A,B,C gives three items, and a null resource leaves
            // ItemsSource null. Unit is an empty string here rather than null, and DecimalPlaces
            // is set to 2.
            protDefinition.Columns.Add(c);

            //////////////////////////////////////////////////////////////////
            // Izw
            c = new ProtColumn
            {
                ProtKind = ProtKind,
                Header = "I<sub>zw</sub>",
                FieldName = "value2",
                Unit = "A",
                LegendText = Resources.string_prots_snu_izw_legend,
                Width = 20,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1.5,
                PrintDocking = ProtColDocking.Right
            };
            // Current with subscript zw, in amperes, stored in value2; the header string holds
            // literal sub tags to mark the subscript. The four measured columns share width 20,
            // two decimals, centre alignment and print width 1.5.
            protDefinition.Columns.Add(c);

            //////////////////////////////////////////////////////////////////
            // Ip
            c = new ProtColumn
            {
                ProtKind = ProtKind,
                Header = "I<sub>p</sub>",
                FieldName = "value3",
                Unit = "A",
                LegendText = Resources.string_prots_snu_ip_legend,
                Width = 20,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1.5,
                PrintDocking = ProtColDocking.Right
            };
            // Second current, subscript p, in amperes, stored in value3.
            protDefinition.Columns.Add(c);

            //////////////////////////////////////////////////////////////////
            //Uz
            c = new ProtColumn
            {
                ProtKind = ProtKind,
                Header = "U<sub>z</sub>",
                FieldName = "value4",
                Unit = "V",
                LegendText = Resources.string_prots_snu_uz_legend,
                Width = 20,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1.5,
                PrintDocking = ProtColDocking.Right
            };
            // Voltage with subscript z, in volts, stored in value4.
            protDefinition.Columns.Add(c);

            //////////////////////////////////////////////////////////////////
            //Ud
            c = new ProtColumn
            {
                ProtKind = ProtKind,
                Header = "U<sub>d</sub>",
                FieldName = "value5",
                Unit = "V",
                LegendText = Resources.string_prots_snu_ud_legend,
                Width = 20,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1.5,
                PrintDocking = ProtColDocking.Right
            };
            // Voltage with subscript d, in volts, stored in value5.
            protDefinition.Columns.Add(c);

            //////////////////////////////////////////////////////////////////
            //Wynik
            c = new ProtColumn
            {
                ProtKind = ProtKind,
                Header = Resources.string_prots_common_result_header,
                FieldName = "result",
                Unit = "",
                LegendText = Resources.string_prots_snu_result_legend,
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
            // Result dropdown built from the shared comma-separated result resource, split without
            // trimming. Its legend resource is specific to this protocol family, and its print
            // width is ResultColumnWidth or 1.5.
            protDefinition.Columns.Add(c);
        }
    }
}
