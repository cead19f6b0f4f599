/*
 * Builds the column layout of the SWZL protocol table: ordinal, symbol, circuit, protection type,
 * three protection values, three phase-to-phase impedances, one further impedance and a result
 * picked from a list. ProtDefine records the circuit id and settings, then DefineColumns replaces
 * Columns with a new collection and adds the twelve columns in order, each tagged ProtKindSWZL.
 * The protection type and the In, Ia and ta columns all name ProtectionsDialog as editor. Of
 * those, only the protection type is marked editable, while all four impedance columns are
 * editable. Symbol and result print widths come from the common measurement settings or default to
 * 1.5.
 */
using System;
using System.Linq;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Language;

namespace SollaVex.Business.ProtDefinition
{
    /// <summary>
    /// Every column added by DefineColumns carries the ProtKindSWZL value returned here.
    /// </summary>
    public class ProtDefineSwzl : ProtDefineBase
    {
        /// <summary>
        /// Typ protokołu
        /// </summary>
        public override ProtKind ProtKind => ProtKind.ProtKindSWZL;

        /// <summary>
        /// Identyfikator obwodu
        /// </summary>
        public override int NetId { get; set; }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public ProtDefineSwzl() { }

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
            // Set before DefineColumns so that the symbol and result columns can read their print
            // widths from it; with null settings both use 1.5.
            _appSettings = appSettings;

            // Definiuje kolumny tabeli
            DefineColumns(protDefinition);

            //////////////////////////////////////////////////////////////////
            // Konfiguracja elementów
            protDefinition.ShowTitle = true;
        }

        /// <summary>
        /// Does nothing for a null definition. When invoked outside ProtDefine, it takes the
        /// _appSettings left by the previous ProtDefine call, or the 1.5 defaults.
        /// </summary>
        public override void DefineColumns(ProtDefinition protDefinition)
        {
            //////////////////////////////////////////////////////////////////
            // Inicjalizacja
            if (protDefinition == null) return;
            // Assigning a new collection discards the previous columns, so repeated calls always
            // end with the same twelve; the Add order below is the column order.
            protDefinition.Columns = new System.Collections.ObjectModel.ObservableCollection<ProtColumn>();

            // Holds each freshly initialized column until it is added; no column object is shared.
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
            // Ordinal column in lp_txt, read-only, print width 1, left-docked and shown in group
            // rows.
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
            // Printed, editable symbol column whose print width is SymbolColumnWidth as stored,
            // with no range check, or 1.5 when any link of the settings chain is null.
            protDefinition.Columns.Add(c);

            //////////////////////////////////////////////////////////////////
            //Obwód
            c = new ProtColumn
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
            // Unlike the JPG and SNU layouts, the circuit column uses the common circuit header
            // and legend resources. It keeps Width -1, MinWidth 150, Fill docking and the
            // CircuitsDialog editor.
            protDefinition.Columns.Add(c);

            //////////////////////////////////////////////////////////////////
            //Rodzaj zabezpieczenia
            c = new ProtColumn
            {
                ProtKind = ProtKind,
                Header = Resources.string_prots_swz_protection_type,
                FieldName = "string1",
                EditorName = "ProtectionsDialog",
                Unit = null,
                LegendText = Resources.string_prots_swz_protection_type_legend,
                Width = 20,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 0,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 2,
                PrintDocking = ProtColDocking.Right
            };
            // Protection type text in string1, editable and edited through ProtectionsDialog,
            // centred and printed at width 2.
            protDefinition.Columns.Add(c);

            //////////////////////////////////////////////////////////////////
            //IN
            c = new ProtColumn
            {
                ProtKind = ProtKind,
                Header = "I<sub>n</sub>",
                FieldName = "value1",
                Unit = "A",
                LegendText = Resources.string_prots_swz_in_legend,
                EditorName = "ProtectionsDialog",
                Width = 20,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = false,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1.3,
                PrintDocking = ProtColDocking.Right
            };
            // Rated current In in amperes, stored in value1. The three protection value columns
            // are not editable yet name ProtectionsDialog as editor, and they share width 20, two
            // decimals and print width 1.3.
            protDefinition.Columns.Add(c);

            //////////////////////////////////////////////////////////////////
            //IA
            c = new ProtColumn
            {
                ProtKind = ProtKind,
                Header = "I<sub>a</sub>",
                FieldName = "value2",
                Unit = "A",
                LegendText = Resources.string_prots_swz_ia_legend,
                EditorName = "ProtectionsDialog",
                Width = 20,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = false,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1.3,
                PrintDocking = ProtColDocking.Right
            };

            // Current Ia in amperes, stored in value2.
            protDefinition.Columns.Add(c);
            //////////////////////////////////////////////////////////////////
            //TA
            c = new ProtColumn
            {
                ProtKind = ProtKind,
                Header = "t<sub>a</sub>",
                FieldName = "value6",
                Unit = "s",
                LegendText = Resources.string_prots_swz_ta_legend,
                EditorName = "ProtectionsDialog",
                Width = 20,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = false,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1.3,
                PrintDocking = ProtColDocking.Right,
            };

            // Time ta in seconds, stored in value6; the trailing comma after PrintDocking is legal
            // in a C# object initializer.
            protDefinition.Columns.Add(c);
            //////////////////////////////////////////////////////////////////
            //ZSz1
            c = new ProtColumn
            {
                ProtKind = ProtKind,
                Header = "Z<sub>L1-L2</sub>",
                FieldName = "value7",
                Unit = "Ω",
                LegendText = Resources.string_prots_swz_zsz_legend,
                Width = 20,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1.3,
                PrintDocking = ProtColDocking.Right
            };
            // Impedance between L1 and L2 in ohms, stored in value7, editable. The three
            // phase-to-phase columns share one legend resource and differ only in header and field
            // name.
            protDefinition.Columns.Add(c);
            //////////////////////////////////////////////////////////////////
            //ZSz2
            c = new ProtColumn
            {
                ProtKind = ProtKind,
                Header = "Z<sub>L2-L3</sub>",
                FieldName = "value8",
                Unit = "Ω",
                LegendText = Resources.string_prots_swz_zsz_legend,
                Width = 20,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1.3,
                PrintDocking = ProtColDocking.Right
            };
            // Impedance between L2 and L3, stored in value8.
            protDefinition.Columns.Add(c);
            //////////////////////////////////////////////////////////////////
            //ZSz3
            c = new ProtColumn
            {
                ProtKind = ProtKind,
                Header = "Z<sub>L3-L1</sub>",
                FieldName = "value9",
                Unit = "Ω",
                LegendText = Resources.string_prots_swz_zsz_legend,
                Width = 20,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1.3,
                PrintDocking = ProtColDocking.Right
            };
            // Impedance between L3 and L1, stored in value9.
            protDefinition.Columns.Add(c);
            //////////////////////////////////////////////////////////////////
            //ZS
            c = new ProtColumn
            {
                ProtKind = ProtKind,
                Header = "Z<sub>w</sub>",
                FieldName = "value4",
                Unit = "Ω",
                LegendText = Resources.string_prots_swz_zs_legend,
                Width = 20,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1.3,
                PrintDocking = ProtColDocking.Right
            };
            // Impedance with subscript w, stored in value4, with its own legend resource. It is
            // added after value9, so position in Columns does not follow the slot number, and
            // value3 and value5 are not bound here.
            protDefinition.Columns.Add(c);

            //////////////////////////////////////////////////////////////////
            //Wynik
            c = new ProtColumn
            {
                ProtKind = ProtKind,
                Header = Resources.string_prots_common_result_header,
                FieldName = "result",
                Unit = "",
                LegendText = Resources.string_prots_swz_result_legend,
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
            // Result dropdown split from the shared comma-separated result resource without
            // trimming; a null resource leaves ItemsSource null. The legend resource is specific
            // to this protocol, and the print width is ResultColumnWidth or 1.5.
            protDefinition.Columns.Add(c);
        }
    }
}
