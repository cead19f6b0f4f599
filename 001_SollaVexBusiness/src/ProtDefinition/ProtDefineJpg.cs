/*
 * Builds the column layout of the JPG protocol table. Each ProtColumn ties a data field name to
 * its header, legend, unit, screen width, print width and docking, decimal places and editability.
 * ProtDefine stores the circuit id and the application settings, then calls DefineColumns, which
 * replaces the Columns collection with a fresh one. It then appends seven columns in a fixed
 * order: ordinal, symbol, circuit, two image paths, H and W in millimetres, and a result picked
 * from a list. The symbol and result print widths are read from the common measurement settings
 * and fall back to 1.5 when any link of that chain is null.
 */
using SollaVex.Business.ApplicationSettings;
using SollaVex.Language;
using System;
using System.Linq;

namespace SollaVex.Business.ProtDefinition
{
    /// <summary>
    /// Reports ProtKindJPG through ProtKind, and every column built below is stamped with that
    /// kind.
    /// </summary>
    public class ProtDefineJpg : ProtDefineBase
    {
        /// <summary>
        /// Typ protokołu
        /// </summary>
        public override ProtKind ProtKind => ProtKind.ProtKindJPG;

        /// <summary>
        /// Identyfikator obwodu
        /// </summary>
        public override int NetId { get; set; }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public ProtDefineJpg() { }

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
            // The settings are stored before DefineColumns runs because the symbol and result
            // columns read their print widths from _appSettings; a null value is tolerated by the
            // null-conditional chain and yields 1.5 for both.
            _appSettings = appSettings;

            // Definiuje kolumny tabeli
            DefineColumns(protDefinition);

            //////////////////////////////////////////////////////////////////
            // Konfiguracja elementów
            protDefinition.ShowTitle = true;
        }

        /// <summary>
        /// Can also be called on its own, in which case it uses whatever _appSettings was last
        /// stored, or the 1.5 fallbacks if none was; a null protDefinition leaves everything
        /// untouched.
        /// </summary>
        public override void DefineColumns(ProtDefinition protDefinition)
        {
            //////////////////////////////////////////////////////////////////
            // Inicjalizacja
            if (protDefinition == null) return;
            // A new collection replaces the old one rather than being added to, so calling this
            // twice still leaves exactly seven columns, not fourteen; the order of the Add calls
            // below is the order of the columns in the collection.
            protDefinition.Columns = new System.Collections.ObjectModel.ObservableCollection<ProtColumn>();

            // One variable is reused for every column, but each object initializer creates a new
            // ProtColumn, so columns already added are not changed by later assignments.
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
            // Ordinal column bound to lp_txt: read-only, fixed print width 1, docked left, and
            // also shown in group rows.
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
                IsVisible = false,
                Print = false,
                PrintLegend = true,
                DecimalPlaces = 0,
                IsEditable = true,
                Alignment = ProtColAlignment.Left,
                PrintWidth = _appSettings?.Settings?.MeasSettings?.MeasCommonSettings?.SymbolColumnWidth ?? 1.5,
                PrintDocking = ProtColDocking.Left,
                ShowInGroupRow = true
            };
            // The symbol column is hidden on screen and left out of print (IsVisible and Print are
            // false) while PrintLegend stays true and it stays editable. Its print width is
            // SymbolColumnWidth as stored, or 1.5 when, for example, MeasCommonSettings is null.
            protDefinition.Columns.Add(c);

            //////////////////////////////////////////////////////////////////
            //Obwód
            c = new ProtColumn
            {
                ProtKind = ProtKind,
                Header = Resources.string_prots_jpg_circuit,
                FieldName = "circuit",
                EditorName = "CircuitsDialog",
                Unit = null,
                LegendText = Resources.string_prots_jpg_circuit_legend,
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
            // The circuit column pairs Width -1 with MinWidth 150 and Fill print docking, unlike
            // the fixed-width columns here; its value is edited through the editor named
            // CircuitsDialog.
            protDefinition.Columns.Add(c);

            //////////////////////////////////////////////////////////////////
            //Ścieżka 1
            c = new ProtColumn
            {
                ProtKind = ProtKind,
                Header = Resources.string_prots_jpg_path_header,
                FieldName = "string1",
                EditorName = "SelectImageDialog",
                Unit = null,
                LegendText = Resources.string_prots_jpg_path_legend,
                Width = 80,
                Print = true,
                PrintLegend = false,
                DecimalPlaces = 1,
                IsEditable = false,
                Alignment = ProtColAlignment.Left,
                PrintWidth = -1,
                PrintDocking = ProtColDocking.Left,
                ProtColCutom = ProtColCutomType.ImageKind,
                ShowInGroupRow = false
            };
            // First image path, stored in string1. Both path columns share the same header and
            // legend resources. Each names SelectImageDialog as editor while IsEditable is false,
            // carries the ImageKind custom type with print width -1, and is explicitly kept out of
            // group rows.
            protDefinition.Columns.Add(c);

            //////////////////////////////////////////////////////////////////
            //Ścieżka 2
            c = new ProtColumn
            {
                ProtKind = ProtKind,
                Header = Resources.string_prots_jpg_path_header,
                FieldName = "string2",
                EditorName = "SelectImageDialog",
                Unit = null,
                LegendText = Resources.string_prots_jpg_path_legend,
                Width = 80,
                Print = true,
                PrintLegend = false,
                DecimalPlaces = 1,
                IsEditable = false,
                Alignment = ProtColAlignment.Left,
                PrintWidth = -1,
                PrintDocking = ProtColDocking.Left,
                ProtColCutom = ProtColCutomType.ImageKind,
                ShowInGroupRow = false
            };
            // Second image path, stored in string2 and configured like the first, so the two
            // differ only by field name.
            protDefinition.Columns.Add(c);

            //////////////////////////////////////////////////////////////////
            //H
            c = new ProtColumn
            {
                ProtKind = ProtKind,
                Header = Resources.string_prots_jpg_h_header,
                FieldName = "value1",
                Unit = "mm",
                LegendText = Resources.string_prots_jpg_h_legend,
                Width = 20,
                Print = false,
                PrintLegend = false,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 0.9,
                PrintDocking = ProtColDocking.Right
            };
            // H dimension in mm, stored in value1 with two decimals; editable on screen but not
            // printed, and ShowInGroupRow is left at the ProtColumn default.
            protDefinition.Columns.Add(c);

            //////////////////////////////////////////////////////////////////
            //W
            c = new ProtColumn
            {
                ProtKind = ProtKind,
                Header = Resources.string_prots_jpg_w_header,
                FieldName = "value2",
                Unit = "mm",
                LegendText = Resources.string_prots_jpg_w_legend,
                Width = 20,
                Print = false,
                PrintLegend = false,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 0.9,
                PrintDocking = ProtColDocking.Right
            };
            // W dimension mirrors H and is stored in value2.
            protDefinition.Columns.Add(c);

            //////////////////////////////////////////////////////////////////
            //Wynik
            c = new ProtColumn
            {
                ProtKind = ProtKind,
                Header = Resources.string_prots_common_result_header,
                FieldName = "result",
                Unit = null,
                LegendText = Resources.string_prots_jpg_result_legend,
                Width = 30,
                Print = true,
                PrintLegend = false,
                DecimalPlaces = 0,
                IsEditable = true,
                IsDropDown = true,
                ItemsSource = Resources.string_prots_common_result_items?.Split(',')?.ToList(),
                Alignment = ProtColAlignment.Center,
                PrintWidth = _appSettings?.Settings?.MeasSettings?.MeasCommonSettings?.ResultColumnWidth ?? 1.5,
                PrintDocking = ProtColDocking.Right,
                ShowInGroupRow = true
            };
            // Result dropdown whose list comes from splitting the shared result resource on
            // commas, so a string such as OK,NOK becomes two items. A null resource leaves
            // ItemsSource null, and no trimming is done, so a space after a comma stays part of
            // the next item. The print width is ResultColumnWidth or, failing that, 1.5.
            protDefinition.Columns.Add(c);
        }
    }
}
