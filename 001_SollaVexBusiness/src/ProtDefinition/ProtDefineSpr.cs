/*
 * Builds the column layout of the SPR protocol table as one ordered list of ProtColumn objects.
 * ProtDefine stores the net id and application settings, then calls DefineColumns, which replaces
 * protDefinition.Columns with a fresh collection. The columns are the row number, symbol and
 * circuit, then protection, wire, continuity, insulation, polarity, loop impedance and RCD fields,
 * and finally the result. Only the symbol and result print widths depend on the settings. The rest
 * of the layout is fixed, so every SPR table gets the same columns in the same order.
 */
using SollaVex.Language;
using System;
using System.Linq;
using static SollaVex.Business.ProtDefinition.ProtDefineBase;

namespace SollaVex.Business.ProtDefinition
{
    /// <summary>
    /// Column definition for the SPR protocol kind. Unlike the BKR definition it keeps no mode of
    /// its own, so its column set never varies with the settings.
    /// </summary>
    public class ProtDefineSpr : ProtDefineBase
    {
        /// <summary>
        /// Copied into the ProtKind property of every column that DefineColumns creates.
        /// </summary>
        public override ProtKind ProtKind => ProtKind.ProtKindSPR;

        public override int NetId { get; set; }

        public ProtDefineSpr()
        {
        }

        /// <summary>
        /// Stores NetId and the settings before building the columns, because DefineColumns reads
        /// _appSettings for the symbol and result print widths.
        /// </summary>
        public override void ProtDefine(ProtDefinition protDefinition, int netId, int kableFelv, ApplicationSettings.AppSettings appSettings)
        {
            NetId = netId;
            _appSettings = appSettings;
            // Must follow the assignment of _appSettings. Otherwise the print widths would come
            // from the previous settings, or from the 1.5 fallbacks.
            DefineColumns(protDefinition);
            protDefinition.ShowTitle = true;
        }

        /// <summary>
        /// Appends the SPR columns in display order. FieldName numbering does not follow that
        /// order: value7 comes right after value1, and value3 sits near the end, so the row field a
        /// column binds to cannot be inferred from its position.
        /// </summary>
        public override void DefineColumns(ProtDefinition protDefinition)
        {
            // A null definition is left alone and the method returns with no columns built.
            if (protDefinition == null)
            {
                return;
            }

            // A new collection replaces any earlier one, so repeated calls give a fresh list
            // instead of appending duplicates.
            protDefinition.Columns = new System.Collections.ObjectModel.ObservableCollection<ProtColumn>();
            ProtColumn newProtColumn = null;
            // Row-number column bound to lp_txt and marked not editable.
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

            // Circuit column edited through CircuitsDialog. Like in the BKR layout, it uses a
            // negative Width, Fill docking and a MinWidth of 150, and it stays out of the printed
            // legend.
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
            newProtColumn = new ProtColumn()
            {
                GroupName = Resources.string_prots_spr_zab_group_name,
                ProtKind = ProtKind,
                Header = Resources.string_prots_spr_zab_type_header,
                FieldName = "string1",
                Unit = "",
                LegendText = Resources.string_prots_spr_zab_type_legend,
                Width = 25.0,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 0,
                IsEditable = true,
                EditorName = "ProtectionsDialog",
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1.0,
                PrintDocking = ProtColDocking.Right
            };
            // The protection type text, in string1, and the current, in value1, both name
            // ProtectionsDialog as their editor. The kA column added next names no editor.
            protDefinition.Columns.Add(newProtColumn);

            // From this column on, most SPR columns set PrintAngle to -90. Columns that omit it,
            // such as Zs and the RCD columns, keep whatever default ProtColumn has.
            newProtColumn = new ProtColumn()
            {
                GroupName = Resources.string_prots_spr_zab_group_name,
                ProtKind = ProtKind,
                Header = Resources.string_prots_spr_zab_i_header,
                FieldName = "value1",
                Unit = "A",
                LegendText = Resources.string_prots_spr_zab_i_legend,
                Width = 20.0,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                EditorName = "ProtectionsDialog",
                Alignment = ProtColAlignment.Center,
                PrintWidth = 0.7,
                PrintDocking = ProtColDocking.Right,
                PrintAngle = -90
            };
            protDefinition.Columns.Add(newProtColumn);

            // The zab current in kA is bound to value7 and is printed wider, at 1.4, than the
            // neighboring 0.7 columns.
            newProtColumn = new ProtColumn()
            {
                GroupName = Resources.string_prots_spr_zab_group_name,
                ProtKind = ProtKind,
                Header = Resources.string_prots_spr_zab_iz_header,
                FieldName = "value7",
                Unit = "kA",
                LegendText = Resources.string_prots_spr_zab_iz_legend,
                Width = 20.0,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1.4,
                PrintDocking = ProtColDocking.Right,
                PrintAngle = -90
            };
            protDefinition.Columns.Add(newProtColumn);

            // Wire arrangement drop-down. Its items are a fixed list split on commas into nine
            // entries, A1 through G, and do not come from resources.
            newProtColumn = new ProtColumn()
            {
                GroupName = Resources.string_prots_spr_wire_group_name,
                ProtKind = ProtKind,
                Header = Resources.string_prots_spr_wire_arrangemen_header,
                FieldName = "string3",
                Unit = "",
                LegendText = Resources.string_prots_spr_wire_arrangemen_legend,
                Width = 25.0,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 0,
                IsEditable = true,
                IsDropDown = true,
                ItemsSource = "A1,A2,B1,B2,C,D,E,F,G".Split(',')?.ToList(),
                Alignment = ProtColAlignment.Center,
                PrintWidth = 0.7,
                PrintDocking = ProtColDocking.Right,
                PrintAngle = -90
            };
            protDefinition.Columns.Add(newProtColumn);

            // Cross-section drop-down for value8. Its 13 fixed entries, from "1.5" to "150", stay
            // strings. The next column, value9, reuses the same literal list.
            newProtColumn = new ProtColumn()
            {
                GroupName = Resources.string_prots_spr_wire_group_name,
                ProtKind = ProtKind,
                Header = Resources.string_prots_spr_wire_s_header,
                FieldName = "value8",
                Unit = "mm²",
                LegendText = Resources.string_prots_spr_wire_s_legend,
                Width = 20.0,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                IsDropDown = true,
                ItemsSource = "1.5,2.5,4,6,10,16,25,35,50,70,95,120,150".Split(',')?.ToList(),
                Alignment = ProtColAlignment.Center,
                PrintWidth = 0.7,
                PrintDocking = ProtColDocking.Right,
                PrintAngle = -90
            };
            protDefinition.Columns.Add(newProtColumn);
            // Second cross-section column, bound to value9. It has its own group name and legend
            // resource but the same unit and choices as value8.
            newProtColumn = new ProtColumn()
            {
                GroupName = Resources.string_prots_spr_wire_group_name,
                ProtKind = ProtKind,
                Header = Resources.string_prots_spr_wire_spe_header,
                FieldName = "value9",
                Unit = "mm²",
                LegendText = Resources.string_prots_spr_wire_spe_legend,
                Width = 20.0,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                IsDropDown = true,
                ItemsSource = "1.5,2.5,4,6,10,16,25,35,50,70,95,120,150".Split(',')?.ToList(),
                Alignment = ProtColAlignment.Center,
                PrintWidth = 0.7,
                PrintDocking = ProtColDocking.Right,
                PrintAngle = -90
            };
            protDefinition.Columns.Add(newProtColumn);

            // Continuity column in Ω, bound to value11, with no group name.
            newProtColumn = new ProtColumn()
            {
                ProtKind = ProtKind,
                Header = Resources.string_prots_spr_cont_header,
                FieldName = "value11",
                Unit = "Ω",
                LegendText = Resources.string_prots_spr_cont_legend,
                Width = 20.0,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 0.7,
                PrintDocking = ProtColDocking.Right,
                PrintAngle = -90,
            };
            protDefinition.Columns.Add(newProtColumn);

            // iso-ll
            newProtColumn = new ProtColumn()
            {
                GroupName = Resources.string_prots_spr_iso_group,
                ProtKind = ProtKind,
                Header = "L-L",
                FieldName = "value12",
                Unit = "MΩ",
                LegendText = Resources.string_prots_spr_iso_legend + " L-L",
                Width = 20.0,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 0.7,
                PrintDocking = ProtColDocking.Right,
                PrintAngle = -90,
            };
            protDefinition.Columns.Add(newProtColumn);

            // iso-lpe
            newProtColumn = new ProtColumn()
            {
                GroupName = Resources.string_prots_spr_iso_group,
                ProtKind = ProtKind,
                Header = "L-PE",
                FieldName = "value13",
                Unit = "MΩ",
                LegendText = Resources.string_prots_spr_iso_legend + " L-PE",
                Width = 20.0,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 0.7,
                PrintDocking = ProtColDocking.Right,
                PrintAngle = -90,
            };
            protDefinition.Columns.Add(newProtColumn);

            // Polarity answer, stored in string4. It is a drop-down whose items are split from the
            // comma-separated yes/no resource, and it is null if that resource is null.
            newProtColumn = new ProtColumn()
            {
                ProtKind = ProtKind,
                Header = Resources.string_prots_spr_polarity_header,
                FieldName = "string4",
                Unit = Resources.string_prots_spr_y_n_unit,
                LegendText = Resources.string_prots_spr_polarity_legend,
                Width = 20.0,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 0,
                IsEditable = true,
                IsDropDown = true,
                ItemsSource = Resources.string_prots_spr_y_n_items?.Split(',')?.ToList<string>(),
                Alignment = ProtColAlignment.Center,
                PrintWidth = 0.7,
                PrintDocking = ProtColDocking.Right,
                PrintAngle = -90,
            };
            protDefinition.Columns.Add(newProtColumn);

            // Loop impedance Z<sub>s</sub> in Ω, bound to value3. It is positioned after polarity,
            // regardless of its lower field number.
            newProtColumn = new ProtColumn()
            {
                ProtKind = ProtKind,
                Header = "Z<sub>s</sub>",
                FieldName = "value3",
                Unit = "Ω",
                LegendText = Resources.string_prots_spr_zs_legend,
                Width = 20.0,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 0.7,
                PrintDocking = ProtColDocking.Right,
            };
            protDefinition.Columns.Add(newProtColumn);

            // The first of four columns in the RCD group: the rated current in mA, in value14. It
            // is followed by two trip times and a test answer.
            newProtColumn = new ProtColumn()
            {
                GroupName = "RCD",
                ProtKind = ProtKind,
                Header = "I<sub>ΔN</sub>",
                FieldName = "value14",
                Unit = "mA",
                LegendText = Resources.string_prots_spr_idn_legend,
                Width = 20.0,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 0.7,
                PrintDocking = ProtColDocking.Right,
            };
            protDefinition.Columns.Add(newProtColumn);

            // Trip time at 1xIΔn, in ms, bound to value15. The 5xIΔn column that follows uses the
            // same legend resource, so only their headers tell them apart.
            newProtColumn = new ProtColumn()
            {
                GroupName = "RCD",
                ProtKind = ProtKind,
                Header = "T<sub>Δ 1xIΔn</sub>",
                FieldName = "value15",
                Unit = "ms",
                LegendText = Resources.string_prots_spr_itd_legend,
                Width = 20.0,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 0.7,
                PrintDocking = ProtColDocking.Right,
            };
            protDefinition.Columns.Add(newProtColumn);

            newProtColumn = new ProtColumn()
            {
                GroupName = "RCD",
                ProtKind = ProtKind,
                Header = "T<sub>Δ 5xIΔn</sub>",
                FieldName = "value16",
                Unit = "ms",
                LegendText = Resources.string_prots_spr_itd_legend,
                Width = 20.0,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 2,
                IsEditable = true,
                Alignment = ProtColAlignment.Center,
                PrintWidth = 0.7,
                PrintDocking = ProtColDocking.Right,
            };
            protDefinition.Columns.Add(newProtColumn);

            // RCD test answer, stored in string2. It uses the same yes/no items and unit resource
            // as the polarity column.
            newProtColumn = new ProtColumn()
            {
                GroupName = "RCD",
                ProtKind = ProtKind,
                Header = Resources.string_prots_spr_rcd_test_header,
                FieldName = "string2",
                Unit = Resources.string_prots_spr_y_n_unit,
                LegendText = Resources.string_prots_spr_rcd_test_legend,
                Width = 20.0,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 0,
                IsEditable = true,
                IsDropDown = true,
                ItemsSource = Resources.string_prots_spr_y_n_items?.Split(',')?.ToList<string>(),
                Alignment = ProtColAlignment.Center,
                PrintWidth = 0.7,
                PrintDocking = ProtColDocking.Right,
            };
            protDefinition.Columns.Add(newProtColumn);

            //result
            {
                // Result column shown as a drop-down with items from the common result resource.
                // Its legend uses the insulation result resource, and its print width falls back
                // to 1.5 when the result width setting is unavailable.
                newProtColumn = new ProtColumn
                {
                    ProtKind = ProtKind,
                    Header = Resources.string_prots_common_result_header,
                    FieldName = "result",
                    Unit = "",
                    LegendText = Resources.string_prots_insulation_result_legend,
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
