/*
 * Builds the column layout for the ProtKindRCD protocol table as an ordered list of ProtColumn
 * entries bound to record fields. ProtDefine stores the net id and settings and then calls
 * DefineColumns, which replaces the Columns collection of the given ProtDefinition. The layout
 * does not change with NetId. The MeasSettingsRcd.ShowColumnUd setting decides whether the value4
 * column is included. Several columns share editors by name (CircuitsDialog, ProtectionsDialog,
 * RcdSelectTypeDialog), and the last column is the shared result dropdown.
 */
using SollaVex.Language;
using System.Linq;

namespace SollaVex.Business.ProtDefinition
{
    /// <summary>
    /// Column definition for the ProtKindRCD kind, used through the ProtDefineBase overrides.
    /// </summary>
    public class ProtDefineRcd: ProtDefineBase
    {
        public override ProtKind ProtKind => ProtKind.ProtKindRCD;
        public override int NetId { get; set; }

        public ProtDefineRcd() : base() { }

        /// <summary>
        /// _appSettings must be set before DefineColumns, which reads it for print widths and for
        /// the ShowColumnUd switch. kableFelv is ignored.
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
            // Returns early on a null definition so no collection is created.
            if (protDefinition == null)
            {
                return;
            }
            // A new collection each call means repeated calls never stack columns. The insertion
            // order below is the display order.
            protDefinition.Columns = new System.Collections.ObjectModel.ObservableCollection<SollaVex.Business.ProtDefinition.ProtColumn>();

            ProtColumn c = null;

            c = new ProtColumn { ProtKind = this.ProtKind, Header = Resources.string_prots_comon_lp, FieldName = "lp_txt", Unit = null, LegendText = Resources.string_prots_comon_lp_legend, Width = 10, Print = true, PrintLegend = true, DecimalPlaces = 0, IsEditable = false, Alignment = ProtColAlignment.Left, PrintWidth = 1, PrintDocking = ProtColDocking.Left, ShowInGroupRow = true };
            protDefinition.Columns.Add(c);

            // If any part of the settings chain is null, the symbol print width falls back to 1.5.
            c = new ProtColumn { ProtKind = this.ProtKind, Header = Resources.string_prots_comon_symbol, FieldName = "symbol", Unit = null, LegendText = Resources.string_prots_comon_symbol_legend, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 0, IsEditable = true, Alignment = ProtColAlignment.Left, PrintWidth = _appSettings?.Settings?.MeasSettings?.MeasCommonSettings?.SymbolColumnWidth ?? 1.5, PrintDocking = ProtColDocking.Left, ShowInGroupRow = true };
            protDefinition.Columns.Add(c);

            // The circuit column uses its header resource as the legend text as well. It fills the
            // remaining print width and keeps at least 150 on screen.
            c = new ProtColumn { ProtKind = this.ProtKind, Header = Resources.string_prots_rcd_circuit_header, FieldName = "circuit", EditorName = "CircuitsDialog", Unit = null, LegendText = Resources.string_prots_rcd_circuit_header, Width = -1, Print = true, PrintLegend = false, DecimalPlaces = 0, IsEditable = true, Alignment = ProtColAlignment.Left, MinWidth = 150, PrintWidth = 2.5, PrintDocking = ProtColDocking.Fill, ShowInGroupRow = true };
            protDefinition.Columns.Add(c);

            // string1 shares the ProtectionsDialog editor with value1 and has an empty unit.
            c = new ProtColumn { ProtKind = this.ProtKind, Header = Resources.string_prots_rcd_identyfication_header, FieldName = "string1", Unit = "", LegendText = Resources.string_prots_rcd_identyfication_legend, EditorName = "ProtectionsDialog", Width = 25, Print = true, PrintLegend = true, DecimalPlaces = 0, IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 2.5, PrintDocking = ProtColDocking.Right };
            protDefinition.Columns.Add(c);

            // The column formula wraps value8 in a Proton.DecodeRcdType call; the formula text is
            // stored on the column as given.
            string formula = "=Proton.DecodeRcdType(Fields.value8)";
            // value8 is not printed as a column, but its legend is printed. Its item list is the
            // names of the RcdType enum members, and edits go through RcdSelectTypeDialog.
            c = new ProtColumn { ProtKind = this.ProtKind, Header = Resources.string_prots_rcd_type_header, ColumnFormula = formula, FieldName = "value8", Unit = "AC/A/...", EditorName = "RcdSelectTypeDialog", LegendText = Resources.string_prots_rcd_type_legend, Width = 20, Print = false, PrintLegend = true, DecimalPlaces = 0, ItemsSource = System.Enum.GetNames(typeof(SollaVex.Business.Core.RcdType)).ToList(), IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 1.2, PrintDocking = ProtColDocking.Right };
            protDefinition.Columns.Add(c);
            // string2 is a dropdown over the shared comma-separated result items; a null resource
            // leaves ItemsSource null.
            c = new ProtColumn
            {
                ProtKind = this.ProtKind,
                Header = Resources.string_prots_rcd_testbtn_header,
                FieldName = "string2",
                Unit = Resources.string_prots_rcd_testbtn_unit,
                LegendText = Resources.string_prots_rcd_testbtn_legend,
                Width = 25,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 0,
                IsEditable = true,
                IsDropDown = true,
                ItemsSource = Resources.string_prots_common_result_items?.Split(',')?.ToList(),
                Alignment = ProtColAlignment.Center,
                PrintWidth = 1.8,
                PrintDocking = ProtColDocking.Right,
            };
            protDefinition.Columns.Add(c);
            // value1 and value2 are whole numbers (zero decimals) in mA. value1 can also be set
            // through ProtectionsDialog.
            c = new ProtColumn { ProtKind = this.ProtKind, Header = "I<sub>ΔN</sub>", FieldName = "value1", Unit = "mA", LegendText = Resources.string_prots_rcd_idn_legend, EditorName = "ProtectionsDialog", Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 0, IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 1.3, PrintDocking = ProtColDocking.Right };
            protDefinition.Columns.Add(c);
            c = new ProtColumn { ProtKind = this.ProtKind, Header = "I<sub>Δ</sub>", FieldName = "value2", Unit = "mA", LegendText = Resources.string_prots_rcd_id_legend, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 0, IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 1.3, PrintDocking = ProtColDocking.Right };
            protDefinition.Columns.Add(c);
            // value3 (ms) and value4 (V) keep two decimal places.
            c = new ProtColumn { ProtKind = this.ProtKind, Header = "t<sub>Δ</sub>", FieldName = "value3", Unit = "ms", LegendText = Resources.string_prots_rcd_td_legend, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 2, IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 1.3, PrintDocking = ProtColDocking.Right };
            protDefinition.Columns.Add(c);
            c = new ProtColumn { ProtKind = this.ProtKind, Header = Resources.string_prots_rcd_ud_header, FieldName = "value4", Unit = "V", LegendText = Resources.string_prots_rcd_ud_legend, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 2, IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 1.3, PrintDocking = ProtColDocking.Right };
            // value4 is created in every case but added only when ShowColumnUd is true. This line
            // reads the settings chain without null checks, so ProtDefine must have been given
            // settings with MeasSettingsRcd filled in.
            if (_appSettings.Settings.MeasSettings.MeasSettingsRcd.ShowColumnUd) { protDefinition.Columns.Add(c); }
            // The result column uses the inspection result header, an empty unit, and the
            // configurable ResultColumnWidth with a fallback of 1.5.
            c = new ProtColumn
            {
                ProtKind = this.ProtKind,
                Header = Resources.string_prots_insp_result_header,
                FieldName = "result",
                Unit = "",
                LegendText = Resources.string_prots_rcd_result_legend,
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
                ShowInGroupRow = true,
            };
            protDefinition.Columns.Add(c);
        }
    }
}
