/*
 * Builds the layout of a measurement table with a row number, a symbol, a circuit name, a type
 * drop-down, an optional voltage column, two resistance columns and a result drop-down. ProtDefine
 * stores the circuit identifier and the settings, calls DefineColumns and then enables the title.
 * A flag read from the settings decides whether the voltage column appears, so the table has nine
 * columns when the flag is set and eight when it is not. That flag is read without
 * null-conditional access, unlike the print width lookups, so DefineColumns needs the whole
 * settings chain to be present.
 */
using SollaVex.Business.ApplicationSettings;
using SollaVex.Language;
using System;
using System.Linq;

namespace SollaVex.Business.ProtDefinition
{
    /// <summary>
    /// Pomiar Jednoczesny rezystancji
    /// </summary>
    public class ProtDefinePochr : ProtDefineBase
    {
        /// <summary>
        /// Rodzaj
        /// </summary>
        public override ProtKind ProtKind
        {
            // Fixed kind that every column built in DefineColumns copies.
            get { return ProtKind.ProtKindPOCHR; }
        }

        /// <summary>
        /// Identyfikator obwodu
        /// </summary>
        public override int NetId { get; set; }

        public ProtDefinePochr()
        {
        }

        public override void ProtDefine(ProtDefinition protDefinition, int netId, int kableFelv, AppSettings appSettings)
        {
            this.NetId = netId;
            // Must precede DefineColumns, which reads the voltage column flag straight from this
            // field and fails on null here, rather than falling back as the width lookups do.
            _appSettings = appSettings; 

            DefineColumns(protDefinition);

            protDefinition.ShowTitle = true;
        }

        /// <summary>
        /// Rebuilds the column collection in Add order; the column count depends on the stored
        /// settings.
        /// </summary>
        public override void DefineColumns(ProtDefinition protDefinition)
        {
            // A null definition is skipped before any settings are touched.
            if (protDefinition == null)
                return;

            // A fresh collection on every call, so repeated builds replace the columns instead of
            // appending to them.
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

            // Symbol column: its print width comes from the common settings, or 1.5 when any link
            // of the chain is null.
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

            // Circuit name column: negative Width, MinWidth 150, Fill docking, CircuitsDialog as
            // its editor and no printed legend.
            protDefinition.Columns.Add(protColumn);


            // TN/TT
            protColumn = new ProtColumn()
            {
                ProtKind = ProtKind,
                Header = Resources.string_prots_pochr_type_header,
                FieldName = "string3",
                Unit = "",
                LegendText = Resources.string_prots_pochr_type_legend,
                Width = 40,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 0,
                IsEditable = true,
                IsDropDown = true,
                ItemsSource = Resources.string_prots_pochr_type_items?.Split(',').ToList(),
                Alignment = ProtColAlignment.Left,
                PrintWidth = 3,
                PrintDocking = ProtColDocking.Right,
            };
            // Type column in string3: its items come from a comma-separated resource split as
            // written, so "x,y" gives two entries and a null resource leaves ItemsSource null. Its
            // print width of 3 is the widest fixed width in this table.
            protDefinition.Columns.Add(protColumn);

            // U
            protColumn = new ProtColumn()
            {
                ProtKind = ProtKind,
                Header = Resources.string_prots_pochr_u_header,
                FieldName = "value3",
                Unit = "V",
                LegendText = Resources.string_prots_pochr_u_legend,
                Width = 20,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1.5,
                PrintDocking = ProtColDocking.Right
            };

            // The voltage column object is always built, but it is added only when ShowColumnUd is
            // true; when the flag is false, value3 has no column and Rz follows the type column
            // directly. Each link from _appSettings down to MeasSettingsPochr must be non-null
            // here.
            if (_appSettings.Settings.MeasSettings.MeasSettingsPochr.ShowColumnUd)
            {
                protDefinition.Columns.Add(protColumn);
            }

            // Rz
            protColumn = new ProtColumn()
            {
                ProtKind = ProtKind,
                Header = @"R<sub>z</sub>",
                FieldName = "value4",
                Unit = "Ω",
                LegendText = Resources.string_prots_pochr_rz_legend,
                Width = 20,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1.5,
                PrintDocking = ProtColDocking.Right
            };
            // Rz resistance column in value4, always present whatever the voltage flag says.
            protDefinition.Columns.Add(protColumn);

            // Rd
            protColumn = new ProtColumn()
            {
                ProtKind = ProtKind,
                Header = @"R<sub>d</sub>",
                FieldName = "value5",
                Unit = "Ω",
                LegendText = Resources.string_prots_pochr_rd_legend,
                Width = 20,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1.5,
                PrintDocking = ProtColDocking.Right
            };
            // Rd resistance column in value5, the last numeric column.
            protDefinition.Columns.Add(protColumn);

            // Wynik
            protColumn = new ProtColumn()
            {
                ProtKind = ProtKind,
                Header = Resources.string_prots_common_result_header,
                FieldName = "result",
                Unit = "",
                LegendText = Resources.string_prots_pochr_result_legend,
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

            // Result column: uses the common comma-separated result items with a legend resource
            // of its own, and the same 1.5 print width fallback as the symbol column.
            protDefinition.Columns.Add(protColumn);

        }
    }
}
