/*
 * Builds the column layout of the SPR protocol table as one ordered list of ProtColumn objects.
 * ProtDefine stores the net id and application settings, then calls DefineColumns, which replaces
 * protDefinition.Columns with a fresh collection. The columns are the row number, symbol and
 * circuit, then protection, wire, continuity, insulation, polarity, loop impedance and RCD fields,
 * and finally the result. The main value read from the settings picks the symbol, unit and legend
 * of the first three measured columns (value1 to value3). The resistance and time columns after
 * them are fixed. DefineColumns reads _appSettings and BkrMainValue, so ProtDefine has to set both
 * before the columns are built.
 */
using SollaVex.Language;
using System;
using System.Linq;
using static SollaVex.Business.ProtDefinition.ProtDefineBase;

namespace SollaVex.Business.ProtDefinition
{
    /// <summary>
    /// Column definition for the BKR protocol kind; besides the shared base members it keeps the
    /// configured main value, which ProtDefine stores and DefineColumns reads.
    /// </summary>
    public class ProtDefineBkr : ProtDefineBase
    {
        /// <summary>
        /// Copied into the ProtKind property of every column that DefineColumns creates, so each
        /// column records which protocol kind built it.
        /// </summary>
        public override ProtKind ProtKind => ProtKind.ProtKindBKR;

        public override int NetId { get; set; }

        private ApplicationSettings.BkrMainValue _bkrMainValue;

        /// <summary>
        /// Decides whether value1 to value3 are labeled P, Q or C. Any other value, including the 0
        /// fallback taken in ProtDefine, is treated as C unless it equals BkrP or BkrQ.
        /// </summary>
        public ApplicationSettings.BkrMainValue BkrMainValue  { get => _bkrMainValue; set => _bkrMainValue = value; }

        public ProtDefineBkr()
        {
        }

        /// <summary>
        /// Stores the inputs in a fixed order. NetId, the settings and the main value must be in
        /// place first, because DefineColumns uses _appSettings for print widths and BkrMainValue
        /// for the phase headers.
        /// </summary>
        public override void ProtDefine(ProtDefinition protDefinition, int netId, int kableFelv, ApplicationSettings.AppSettings appSettings)
        {
            NetId = netId;
            _appSettings = appSettings;
            // Walks the settings chain with null-conditional access. If the settings object or any
            // nested level is null, the main value falls back to the enum value 0 instead of
            // throwing.
            BkrMainValue = _appSettings?.Settings?.MeasSettings?.MeasSettingsBkr?.BkrMainValue??0;
            // Runs after the settings are stored. Calling it earlier would build the columns from
            // the previous _appSettings and BkrMainValue, or from their defaults on a new
            // instance.
            DefineColumns(protDefinition);
            // Set after the columns exist, so the definition is complete when the title flag turns
            // on.
            protDefinition.ShowTitle = true;
        }

        /// <summary>
        /// Builds the whole BKR column list in display order. Each ProtColumn is created, filled by
        /// an object initializer and appended, so the order of the Add calls is the column order.
        /// </summary>
        public override void DefineColumns(ProtDefinition protDefinition)
        {
            // A null definition is left alone and the method returns with nothing built.
            if (protDefinition == null)
            {
                return;
            }
            // A new collection replaces any earlier one, so calling this method again gives a
            // fresh list and never duplicates columns.
            protDefinition.Columns = new System.Collections.ObjectModel.ObservableCollection<ProtColumn>();

            ProtColumn newProtColumn = null;
            
            // Row-number column bound to lp_txt. It is the only column here with IsEditable false,
            // so users cannot type into it.
            newProtColumn = new ProtColumn()
            {
                ProtKind = ProtKind,
                Header = Resources.string_prots_comon_lp,
                FieldName = "lp_txt",
                Unit = null,
                LegendText = Resources.string_prots_comon_lp_legend,
                Width = 10.0,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 0,
                IsEditable = false,
                Alignment = ProtColAlignment.Left,
                PrintWidth = 1.0,
                PrintDocking = ProtColDocking.Left,
                ShowInGroupRow = true
            };
            protDefinition.Columns.Add(newProtColumn);

            // Symbol column; its print width comes from the common measurement settings and falls
            // back to 1.5 when any part of that chain is null.
            newProtColumn = new ProtColumn()
            {
                ProtKind = ProtKind,
                Header = Resources.string_prots_comon_symbol,
                FieldName = "symbol",
                Unit = null,
                LegendText = Resources.string_prots_comon_symbol_legend,
                Width = 20.0,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 0,
                IsEditable = true,
                Alignment = ProtColAlignment.Left,
                PrintWidth = _appSettings?.Settings?.MeasSettings?.MeasCommonSettings?.SymbolColumnWidth??1.5,
                PrintDocking = ProtColDocking.Left,
                ShowInGroupRow = true
            };
            protDefinition.Columns.Add(newProtColumn);

            // Circuit column edited through the editor named CircuitsDialog. It is the only column
            // here with a negative Width, Fill docking and a MinWidth of 150, and it is left out
            // of the printed legend.
            newProtColumn = new ProtColumn()
            {
                ProtKind = ProtKind,
                Header = Resources.string_prots_comon_circuit,
                FieldName = "circuit",
                EditorName = "CircuitsDialog",
                Unit = null,
                LegendText = Resources.string_prots_comon_circuit_legend,
                Width = -1.0,
                Print = true,
                PrintLegend = false,
                DecimalPlaces = 0,
                IsEditable = true,
                Alignment = ProtColAlignment.Left,
                PrintWidth = 2.5,
                PrintDocking = ProtColDocking.Fill,
                MinWidth = 150.0,
                ShowInGroupRow = true
            };
            protDefinition.Columns.Add(newProtColumn);

            //core columns


            string phaseUn = string.Empty;
            string phaseVn = string.Empty;
            string phaseWn = string.Empty;
            string title1Legend = string.Empty;
            string unit1 = string.Empty;
            // Chooses the labels of the first three measured columns. For example, with BkrP the
            // headers become P<sub>L1</sub> to P<sub>L3</sub> in kW; with BkrQ they become
            // Q<sub>L1</sub> to Q<sub>L3</sub> in kVAr.
            if(BkrMainValue== ApplicationSettings.BkrMainValue.BkrP)
            {
                phaseUn = "P<sub>L1</sub>";
                phaseVn = "P<sub>L2</sub>";
                phaseWn = "P<sub>L3</sub>";
                title1Legend = Resources.string_prots_bkr_p_legend;
                unit1 = "kW";
            }
            else if(BkrMainValue == ApplicationSettings.BkrMainValue.BkrQ)
            {
                phaseUn = "Q<sub>L1</sub>";
                phaseVn = "Q<sub>L2</sub>";
                phaseWn = "Q<sub>L3</sub>";
                title1Legend = Resources.string_prots_bkr_q_legend;
                unit1 = "kVAr";
            }
            else
            {
                // Reached for every main value other than BkrP and BkrQ, which gives C headers in
                // µF.
                phaseUn = "C<sub>L1</sub>";
                phaseVn = "C<sub>L2</sub>";
                phaseWn = "C<sub>L3</sub>";
                title1Legend = Resources.string_prots_bkr_c_legend;
                unit1 = "µF";
            }
            // Phase L1 of the main value, bound to value1. The legend is the resource text, a
            // space and the header, so it carries the same <sub> markup as the header.
            newProtColumn = new ProtColumn()
            {
                ProtKind = ProtKind,
                Header = phaseUn,
                FieldName = "value1",
                Unit = unit1,
                LegendText = title1Legend + " " + phaseUn,
                Width = 20.0,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 0.9,
                PrintDocking = ProtColDocking.Right
            };
            protDefinition.Columns.Add(newProtColumn);

            newProtColumn = new ProtColumn()
            {
                ProtKind = ProtKind,
                Header = phaseVn,
                FieldName = "value2",
                Unit = unit1,
                LegendText = title1Legend + " " + phaseVn,
                Width = 20.0,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 0.9,
                PrintDocking = ProtColDocking.Right
            };
            protDefinition.Columns.Add(newProtColumn);

            newProtColumn = new ProtColumn()
            {
                ProtKind = ProtKind,
                Header = phaseWn,
                FieldName = "value3",
                Unit = unit1,
                LegendText = title1Legend + " " + phaseWn,
                Width = 20.0,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 0.9,
                PrintDocking = ProtColDocking.Right
            };
            protDefinition.Columns.Add(newProtColumn);

            // Resistance columns value4 to value6 share the unit Ω. Only the phase suffix of the
            // header changes between them, and the legend is rebuilt from it each time.
            string headerR = "R<sub>L1</sub>";
            string title2Legend = Resources.string_prots_bkr_r_legend + " " + headerR;
            string unit2 = "Ω";
            newProtColumn = new ProtColumn()
            {
                ProtKind = ProtKind,
                Header = headerR,
                FieldName = "value4",
                Unit = unit2,
                LegendText = title2Legend,
                Width = 20.0,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 0.9,
                PrintDocking = ProtColDocking.Right
            };
            protDefinition.Columns.Add(newProtColumn);

            // headerR and title2Legend are reassigned before each column is created, so each
            // column keeps the strings of its own phase.
            headerR = "R<sub>L2</sub>";
            title2Legend = Resources.string_prots_bkr_r_legend + " " + headerR;
            newProtColumn = new ProtColumn()
            {
                ProtKind = ProtKind,
                Header = headerR,
                FieldName = "value5",
                Unit = unit2,
                LegendText = title2Legend,
                Width = 20.0,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 0.9,
                PrintDocking = ProtColDocking.Right
            };
            protDefinition.Columns.Add(newProtColumn);

            headerR = "R<sub>L3</sub>";
            title2Legend = Resources.string_prots_bkr_r_legend + " " + headerR;
            newProtColumn = new ProtColumn()
            {
                ProtKind = ProtKind,
                Header = headerR,
                FieldName = "value6",
                Unit = unit2,
                LegendText = title2Legend,
                Width = 20.0,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 0.9,
                PrintDocking = ProtColDocking.Right
            };
            protDefinition.Columns.Add(newProtColumn);

            // Time columns value7 to value9 in seconds. They follow the same pattern as the
            // resistance columns, using the t legend resource.
            string headerT = "t<sub>L1</sub>";
            string title3Legend = Resources.string_prots_bkr_t_legend + " " + headerT;
            string unit3 = "s";
            newProtColumn = new ProtColumn()
            {
                ProtKind = ProtKind,
                Header = headerT,
                FieldName = "value7",
                Unit = unit3,
                LegendText = title3Legend,
                Width = 20.0,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 0.9,
                PrintDocking = ProtColDocking.Right
            };
            protDefinition.Columns.Add(newProtColumn);

            headerT = "t<sub>L2</sub>";
            title3Legend = Resources.string_prots_bkr_t_legend + " " + headerT;
            newProtColumn = new ProtColumn()
            {
                ProtKind = ProtKind,
                Header = headerT,
                FieldName = "value8",
                Unit = unit3,
                LegendText = title3Legend,
                Width = 20.0,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 0.9,
                PrintDocking = ProtColDocking.Right
            };
            protDefinition.Columns.Add(newProtColumn);

            headerT = "t<sub>L3</sub>";
            title3Legend = Resources.string_prots_bkr_t_legend + " " + headerT;
            newProtColumn = new ProtColumn()
            {
                ProtKind = ProtKind,
                Header = headerT,
                FieldName = "value9",
                Unit = unit3,
                LegendText = title3Legend,
                Width = 20.0,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 0.9,
                PrintDocking = ProtColDocking.Right
            };
            protDefinition.Columns.Add(newProtColumn);

            // The last measured column, t<sub>w</sub>, bound to value10. Its unit is also seconds
            // but is held in its own variable.
            string headerUw = "t<sub>w</sub>";
            string title4Legend = Resources.string_prots_bkr_tw_legend + " " + headerUw;
            string unit4 = "s";
            newProtColumn = new ProtColumn()
            {
                ProtKind = ProtKind,
                Header = headerUw,
                FieldName = "value10",
                Unit = unit4,
                LegendText = title4Legend,
                Width = 20.0,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 0.9,
                PrintDocking = ProtColDocking.Right
            };
            protDefinition.Columns.Add(newProtColumn);

            //result
            {
                // Result column shown as a drop-down. Its items come from splitting the
                // comma-separated result resource, and if that resource is null, ItemsSource is
                // null too. Its print width falls back to 1.5 when the result width setting is
                // unavailable.
                newProtColumn = new ProtColumn
                {
                    ProtKind = ProtKind,
                    Header = Resources.string_prots_common_result_header,
                    FieldName = "result",
                    Unit = null,
                    LegendText = Resources.string_prots_bkr_result_legend,
                    Width = 30.0,
                    Print = true,
                    PrintLegend = true,
                    DecimalPlaces = 0,
                    IsEditable = true,
                    IsDropDown = true,
                    ItemsSource = Resources.string_prots_common_result_items?.Split(',')?.ToList<string>(),
                    Alignment = ProtColAlignment.Center,
                    PrintWidth = _appSettings?.Settings?.MeasSettings?.MeasCommonSettings?.ResultColumnWidth??1.5,
                    PrintDocking = ProtColDocking.Right,
                    ShowInGroupRow = true
                };
                protDefinition.Columns.Add(newProtColumn);
            }
        }
    }
}
