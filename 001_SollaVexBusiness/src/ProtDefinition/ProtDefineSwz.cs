/*
 * Builds the column layout for the ProtKindSWZ protocol table, and here the set of columns depends
 * on NetId. ProtDefine stores NetId and the settings before calling DefineColumns, which replaces
 * the Columns collection and adds a fixed leading block, then branch-dependent blocks, then the
 * result column. The branches reuse field names with different meanings: value3 and value4 carry
 * different headers depending on whether NetId is 4. The MeasSettingsSwz.ShowColumnTtUd setting
 * decides whether the value11 column is shown.
 */
using SollaVex.Language;
using System.Collections.Generic;
using System.Linq;

namespace SollaVex.Business.ProtDefinition
{
    /// <summary>
    /// Column definition for the ProtKindSWZ kind, used through the ProtDefineBase overrides.
    /// </summary>
    public class ProtDefineSwz: ProtDefineBase
    {
        public override ProtKind ProtKind => ProtKind.ProtKindSWZ;
        public override int NetId { get; set; }

        public ProtDefineSwz() : base() { }

        /// <summary>
        /// NetId must be assigned before DefineColumns, because every conditional block there
        /// branches on it. _appSettings is read for widths and for ShowColumnTtUd. kableFelv is
        /// unused.
        /// </summary>
        public override void ProtDefine(ProtDefinition protDefinition, int netId, int kableFelv, ApplicationSettings.AppSettings appSettings)
        {
            NetId = netId;
            _appSettings = appSettings;
            DefineColumns(protDefinition);
            protDefinition.ShowTitle = true;
        }

        public override void DefineColumns(ProtDefinition protDefinition)
        {
            // Returns on a null definition, before NetId is consulted.
            if (protDefinition == null)
            {
                return;
            }
            // A fresh collection per call keeps repeated calls from accumulating columns when
            // NetId changes.
            protDefinition.Columns = new System.Collections.ObjectModel.ObservableCollection<SollaVex.Business.ProtDefinition.ProtColumn>();

            ProtColumn c = null;

            c = new ProtColumn { ProtKind = this.ProtKind, Header = Resources.string_prots_comon_lp, FieldName = "lp_txt", Unit = null, LegendText = Resources.string_prots_comon_lp_legend, Width = 10, Print = true, PrintLegend = true, DecimalPlaces = 0, IsEditable = false, Alignment = ProtColAlignment.Left, PrintWidth = 1, PrintDocking = ProtColDocking.Left, ShowInGroupRow = true };
            protDefinition.Columns.Add(c);

            // The symbol print width falls back to 1.5 if any settings link is null.
            c = new ProtColumn { ProtKind = this.ProtKind, Header = Resources.string_prots_comon_symbol, FieldName = "symbol", Unit = null, LegendText = Resources.string_prots_comon_symbol_legend, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 0, IsEditable = true, Alignment = ProtColAlignment.Left, PrintWidth = _appSettings?.Settings?.MeasSettings?.MeasCommonSettings?.SymbolColumnWidth ?? 1.5, PrintDocking = ProtColDocking.Left, ShowInGroupRow = true };
            protDefinition.Columns.Add(c);

            // The circuit column is the only Fill-docked column, with Width -1 and a MinWidth of
            // 150; its legend is not printed.
            c = new ProtColumn { ProtKind = this.ProtKind, Header = Resources.string_prots_comon_circuit, FieldName = "circuit", EditorName = "CircuitsDialog", Unit = null, LegendText = Resources.string_prots_comon_circuit_legend, Width = -1, Print = true, PrintLegend = false, DecimalPlaces = 0, IsEditable = true, Alignment = ProtColAlignment.Left, MinWidth = 150, PrintWidth = 2.5, PrintDocking = ProtColDocking.Fill, ShowInGroupRow = true };
            protDefinition.Columns.Add(c);

            // Only NetId 5 adds this three-column group, placed right after circuit. All three
            // share one resource as both GroupName and GroupHeader, so they are grouped under a
            // single header.
            if (NetId == 5)
            {
                // value8 (mA) and value9 (Ω) are whole-number entries inside the group.
                c = new ProtColumn { GroupName = Resources.string_prots_swz_first_foult_group_header, GroupHeader = Resources.string_prots_swz_first_foult_group_header, ProtKind = this.ProtKind, Header = "I", FieldName = "value8", Unit = "mA", LegendText = Resources.string_prots_swz_first_foult_I_legend, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 0, IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 1.3, PrintDocking = ProtColDocking.Right };
                protDefinition.Columns.Add(c);
                c = new ProtColumn { GroupName = Resources.string_prots_swz_first_foult_group_header, GroupHeader = Resources.string_prots_swz_first_foult_group_header, ProtKind = this.ProtKind, Header = "R", FieldName = "value9", Unit = "Ω", LegendText = Resources.string_prots_swz_first_foult_R_legend, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 0, IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 1.3, PrintDocking = ProtColDocking.Right };
                protDefinition.Columns.Add(c);
                // string2 holds the group's own result dropdown, separate from the final result
                // field. Its items are the shared comma-separated result list.
                c = new ProtColumn { GroupName = Resources.string_prots_swz_first_foult_group_header, GroupHeader = Resources.string_prots_swz_first_foult_group_header, ProtKind = this.ProtKind, Header = Resources.string_prots_common_result_header, FieldName = "string2", Unit = Resources.string_prots_common_yesno, LegendText = Resources.string_prots_swz_first_foult_result_legend, Width = 30, Print = true, PrintLegend = true, DecimalPlaces = 0, IsEditable = true, IsDropDown = true, ItemsSource = Resources.string_prots_common_result_items?.Split(',')?.ToList(), Alignment = ProtColAlignment.Center, PrintWidth = 1.5, PrintDocking = ProtColDocking.Right };
                protDefinition.Columns.Add(c);
            }

            // string1, value1 and value2 share the ProtectionsDialog editor. value1 and value2
            // cannot be edited directly in the grid.
            c = new ProtColumn { ProtKind = this.ProtKind, Header = Resources.string_prots_swz_protection_type, FieldName = "string1", EditorName = "ProtectionsDialog", Unit = null, LegendText = Resources.string_prots_swz_protection_type_legend, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 0, IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 2, PrintDocking = ProtColDocking.Right };
            protDefinition.Columns.Add(c);
            c = new ProtColumn { ProtKind = this.ProtKind, Header = "I<sub>n</sub>", FieldName = "value1", Unit = "A", LegendText = Resources.string_prots_swz_in_legend, EditorName = "ProtectionsDialog", Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 2, IsEditable = false, Alignment = ProtColAlignment.Center, PrintWidth = 1.3, PrintDocking = ProtColDocking.Right };
            protDefinition.Columns.Add(c);
            c = new ProtColumn { ProtKind = this.ProtKind, Header = "I<sub>a</sub>", FieldName = "value2", Unit = "A", LegendText = Resources.string_prots_swz_ia_legend, EditorName = "ProtectionsDialog", Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 2, IsEditable = false, Alignment = ProtColAlignment.Center, PrintWidth = 1.3, PrintDocking = ProtColDocking.Right };
            protDefinition.Columns.Add(c);

            // NetId 3 or lower, including 0 or negative values, adds the read-only value6 column
            // in seconds. Any larger NetId takes the else branch instead.
            if (NetId <= 3)
            {
                c = new ProtColumn { ProtKind = this.ProtKind, Header = "t<sub>a</sub>", FieldName = "value6", Unit = "s", LegendText = Resources.string_prots_swz_ta_legend, EditorName = "ProtectionsDialog", Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 2, IsEditable = false, Alignment = ProtColAlignment.Center, PrintWidth = 1.3, PrintDocking = ProtColDocking.Right };
                protDefinition.Columns.Add(c);
            }
            else
            {
                // value11 is always built in this branch, but it is added only when ShowColumnTtUd
                // is true. That check reads the settings chain without null checks, so settings
                // must be present whenever NetId is above 3.
                c = new ProtColumn { ProtKind = this.ProtKind, Header = "U<sub>d</sub>", FieldName = "value11", Unit = "V", LegendText = Resources.string_prots_swz_ud_legend, Width = 20, Print = true, IsVisible = true, PrintLegend = true, DecimalPlaces = 2, IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 1.3, PrintDocking = ProtColDocking.Right };
                if (_appSettings.Settings.MeasSettings.MeasSettingsSwz.ShowColumnTtUd) { protDefinition.Columns.Add(c); }

                // value5 is an editable dropdown with three fixed voltage choices: 50, 25 and
                // 12.5.
                c = new ProtColumn
                {
                    ProtKind = this.ProtKind,
                    Header = "U<sub>l</sub>",
                    FieldName = "value5",
                    IsDropDown = true,
                    ItemsSource = new List<string> { "50", "25", "12.5" },
                    Unit = "V",
                    LegendText = Resources.string_prots_swz_ul_legend,
                    Width = 20,
                    Print = true,
                    PrintLegend = true,
                    DecimalPlaces = 2,
                    IsEditable = true,
                    Alignment = ProtColAlignment.Center,
                    PrintWidth = 1.3,
                    PrintDocking = ProtColDocking.Right,
                };
                protDefinition.Columns.Add(c);
            }

            // Every NetId except 4 binds value3 and value4 to the Zsz and Zs headers. NetId 4
            // binds value3 and value4 to Raz and Ra instead and adds value7. Code that reads these
            // fields must know the NetId to interpret them.
            if (NetId != 4)
            {
                c = new ProtColumn { ProtKind = this.ProtKind, Header = "Z<sub>sz</sub>", FieldName = "value3", Unit = "Ω", LegendText = Resources.string_prots_swz_zsz_legend, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 2, IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 1.3, PrintDocking = ProtColDocking.Right };
                protDefinition.Columns.Add(c);
                // The formula shows value4 followed by an asterisk when vinteger2 is 1, and value4
                // alone otherwise.
                string formula = "=value4 + IIf(vinteger2=1, \"*\", \"\")";
                // value4 here is read-only in the grid and editable through ProtectionsDialog. In
                // the NetId 4 branch the same field is directly editable.
                c = new ProtColumn { ProtKind = this.ProtKind, Header = "Z<sub>s</sub>", ColumnFormula = formula, FieldName = "value4", Unit = "Ω", LegendText = Resources.string_prots_swz_zs_legend, EditorName = "ProtectionsDialog", Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 2, IsEditable = false, Alignment = ProtColAlignment.Center, PrintWidth = 1.3, PrintDocking = ProtColDocking.Right };
                protDefinition.Columns.Add(c);
            }
            else
            {
                c = new ProtColumn { ProtKind = this.ProtKind, Header = "R<sub>az</sub>", FieldName = "value3", Unit = "Ω", LegendText = Resources.string_prots_swz_raz_legend, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 2, IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 1.3, PrintDocking = ProtColDocking.Right };
                protDefinition.Columns.Add(c);
                // value7 is read-only, while value3 and value4 stay editable in this branch.
                c = new ProtColumn { ProtKind = this.ProtKind, Header = "R<sub>e</sub>", FieldName = "value7", Unit = "Ω", LegendText = Resources.string_prots_swz_re_legend, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 2, IsEditable = false, Alignment = ProtColAlignment.Center, PrintWidth = 1.3, PrintDocking = ProtColDocking.Right };
                protDefinition.Columns.Add(c);
                c = new ProtColumn { ProtKind = this.ProtKind, Header = "R<sub>a</sub>", FieldName = "value4", Unit = "Ω", LegendText = Resources.string_prots_swz_ra_legend, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 2, IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 1.3, PrintDocking = ProtColDocking.Right };
                protDefinition.Columns.Add(c);
            }

            // Only NetId 1, 2 or 3 get the string3 column. It is hidden (IsVisible false) and not
            // printed, but its legend is still marked for printing. Its dropdown uses the
            // yes/no/none items. As a worked case, NetId 2 gets lp, symbol, circuit, string1,
            // value1, value2, value6, value3, value4, string3 and result. NetId 5 gets the
            // three-column group plus value5, value11 if enabled, value3 and value4, but not
            // string3.
            if (NetId == 2 || NetId == 1 || NetId == 3)
            {
                c = new ProtColumn { IsVisible = false, ProtKind = this.ProtKind, Header = "Ciągłość PE/PEN", FieldName = "string3", Unit = "", LegendText = Resources.string_prots_swz_pen_cont_legend, Width = 20, Print = false, PrintLegend = true, DecimalPlaces = 0, IsEditable = true, IsDropDown = true, ItemsSource = Resources.string_prots_common_yesnonone_items?.Split(',')?.ToList(), Alignment = ProtColAlignment.Center, PrintWidth = 1.5, PrintDocking = ProtColDocking.Right };
                protDefinition.Columns.Add(c);
            }

            // Every branch ends with this result dropdown. Its print width comes from
            // ResultColumnWidth, or 1.5 when the settings chain has a null link.
            c = new ProtColumn { ProtKind = this.ProtKind, Header = Resources.string_prots_common_result_header, FieldName = "result", Unit = "", LegendText = Resources.string_prots_swz_result_legend, Width = 30, Print = true, PrintLegend = true, DecimalPlaces = 0, IsEditable = true, IsDropDown = true, ItemsSource = Resources.string_prots_common_result_items?.Split(',')?.ToList(), Alignment = ProtColAlignment.Center, PrintWidth = _appSettings?.Settings?.MeasSettings?.MeasCommonSettings?.ResultColumnWidth ?? 1.5, PrintDocking = ProtColDocking.Right, ShowInGroupRow = true };
            protDefinition.Columns.Add(c);
        }
    }
}
