/*
 * Builds the column layout for the ProtKindKABLE protocol table: a fixed list of ProtColumn
 * entries with headers, field bindings, units, on-screen and print widths, editability and
 * dropdown sources. ProtDefine stores the net id and application settings on the instance and then
 * calls DefineColumns, which rebuilds the Columns collection of the given ProtDefinition from
 * scratch. The column set does not depend on NetId. Two print widths come from the common
 * measurement settings, with a fallback when those settings are absent.
 */
using SollaVex.Language;
using System.Linq;

namespace SollaVex.Business.ProtDefinition
{
    /// <summary>
    /// Column definition for the ProtKindKABLE kind, used through the ProtDefineBase overrides.
    /// </summary>
    public class ProtDefineKable: ProtDefineBase
    {
        public override ProtKind ProtKind => ProtKind.ProtKindKABLE;
        public override int NetId { get; set; }

        public ProtDefineKable() : base() { }

        /// <summary>
        /// Sets NetId and _appSettings before DefineColumns runs, because DefineColumns reads
        /// _appSettings for the symbol and result print widths. kableFelv is not used here.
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
            // A null definition leaves nothing to fill, so DefineColumns returns without touching
            // any state.
            if (protDefinition == null)
            {
                return;
            }
            // Replaces any existing collection rather than clearing it, so calling DefineColumns
            // again yields exactly this set with no duplicated columns. The order of the Add calls
            // below is the column order.
            protDefinition.Columns = new System.Collections.ObjectModel.ObservableCollection<SollaVex.Business.ProtDefinition.ProtColumn>();

            ProtColumn c = null;

            // The ordinal column binds to lp_txt and is read-only; like symbol, circuit and result
            // it is flagged ShowInGroupRow.
            c = new ProtColumn { ProtKind = this.ProtKind, Header = Resources.string_prots_comon_lp, FieldName = "lp_txt", Unit = null, LegendText = Resources.string_prots_comon_lp_legend, Width = 10, Print = true, PrintLegend = true, DecimalPlaces = 0, IsEditable = false, Alignment = ProtColAlignment.Left, PrintWidth = 1, PrintDocking = ProtColDocking.Left, ShowInGroupRow = true };
            protDefinition.Columns.Add(c);

            // Print width falls back to 1.5 when any link in the settings chain is null; for
            // example, with no _appSettings at all, the width is 1.5.
            c = new ProtColumn { ProtKind = this.ProtKind, Header = Resources.string_prots_comon_symbol, FieldName = "symbol", Unit = null, LegendText = Resources.string_prots_comon_symbol_legend, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 0, IsEditable = true, Alignment = ProtColAlignment.Left, PrintWidth = _appSettings?.Settings?.MeasSettings?.MeasCommonSettings?.SymbolColumnWidth ?? 1.5, PrintDocking = ProtColDocking.Left, ShowInGroupRow = true };
            protDefinition.Columns.Add(c);

            // Only the circuit column uses Width -1 with MinWidth 150 and Fill docking; the rest
            // get fixed widths and Left or Right docking. Its legend is not printed, and edits go
            // through the editor named CircuitsDialog.
            c = new ProtColumn { ProtKind = this.ProtKind, Header = Resources.string_prots_kable_circuit, FieldName = "circuit", EditorName = "CircuitsDialog", Unit = null, LegendText = Resources.string_prots_comon_circuit_legend, Width = -1, Print = true, PrintLegend = false, DecimalPlaces = 0, IsEditable = true, Alignment = ProtColAlignment.Left, MinWidth = 150, PrintWidth = 2.5, PrintDocking = ProtColDocking.Fill, ShowInGroupRow = true };
            protDefinition.Columns.Add(c);

            // Dropdown items come from a comma-separated resource: a value "A,B" gives the list
            // ["A", "B"]. If the resource is null, ItemsSource stays null.
            c = new ProtColumn { ProtKind = this.ProtKind, Header = Resources.string_prots_kable_isotype_header, FieldName = "string2", Unit = null, LegendText = Resources.string_prots_kable_isotype_legend, Width = 25, Print = true, PrintLegend = true, DecimalPlaces = 0, IsEditable = true, IsDropDown = true, ItemsSource = Resources.string_prots_kable_istype_items?.Split(',')?.ToList(), Alignment = ProtColAlignment.Left, PrintWidth = 2.3, PrintDocking = ProtColDocking.Right };
            protDefinition.Columns.Add(c);

            // string1 offers the same result item list as the final result column, and shows the
            // yes/no resource as its unit.
            c = new ProtColumn { ProtKind = this.ProtKind, Header = Resources.string_prots_kable_cont_header, FieldName = "string1", Unit = Resources.string_prots_common_yesno, LegendText = Resources.string_prots_kable_cont_legend, Width = 25, Print = true, PrintLegend = true, DecimalPlaces = 0, IsEditable = true, IsDropDown = true, ItemsSource = Resources.string_prots_common_result_items?.Split(',')?.ToList(), Alignment = ProtColAlignment.Center, PrintWidth = 1.4, PrintDocking = ProtColDocking.Right };
            protDefinition.Columns.Add(c);

            // value1 to value5 are numeric columns shown with two decimal places, with fixed print
            // widths of 1.4 or 1.2.
            c = new ProtColumn { ProtKind = this.ProtKind, Header = Resources.string_prots_kable_l_header, FieldName = "value1", Unit = "m", LegendText = Resources.string_prots_kable_l_legend, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 2, IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 1.4, PrintDocking = ProtColDocking.Right };
            protDefinition.Columns.Add(c);
            c = new ProtColumn { ProtKind = this.ProtKind, Header = Resources.string_prots_kable_s_header, FieldName = "value2", Unit = "mm<sup>2</sup>", LegendText = Resources.string_prots_kable_s_legend, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 2, IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 1.4, PrintDocking = ProtColDocking.Right };
            protDefinition.Columns.Add(c);
            c = new ProtColumn { ProtKind = this.ProtKind, Header = "R<sub>z</sub>", FieldName = "value3", Unit = "MΩ", LegendText = Resources.string_prots_kable_rz_legend, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 2, IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 1.4, PrintDocking = ProtColDocking.Right };
            protDefinition.Columns.Add(c);
            // value4 is the only numeric column here that is not editable.
            c = new ProtColumn { ProtKind = this.ProtKind, Header = "R<sub>1km</sub>", FieldName = "value4", Unit = "MΩ", LegendText = Resources.string_prots_kable_1km_legend, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 2, IsEditable = false, Alignment = ProtColAlignment.Center, PrintWidth = 1.2, PrintDocking = ProtColDocking.Right };
            protDefinition.Columns.Add(c);
            c = new ProtColumn { ProtKind = this.ProtKind, Header = "R<sub>w</sub>", FieldName = "value5", Unit = "MΩ", LegendText = Resources.string_prots_kable_rw_legend, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 2, IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 1.2, PrintDocking = ProtColDocking.Right };
            protDefinition.Columns.Add(c);
            // The result column is a dropdown over the shared result items, and its print width
            // falls back to 1.5 when ResultColumnWidth cannot be read.
            c = new ProtColumn
            {
                ProtKind = this.ProtKind,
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
