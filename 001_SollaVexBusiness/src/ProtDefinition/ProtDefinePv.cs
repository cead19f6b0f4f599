/*
 * Builds the column layout of the PV protocol table, in the same sequence as the other
 * definitions: ProtDefine stores the network id and settings, DefineColumns rebuilds the column
 * list, then the title is switched on. After the ordinal, symbol and circuit columns come ten
 * numeric measurement columns and a result dropdown. The numeric columns print at 1.0 each, and
 * their order follows the order they are added, not the number in their field names. Symbol and
 * result print widths come from the common measurement settings and fall back to 1.5.
 */
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.ProtDefinition;
using SollaVex.Language;
using System.Linq;

namespace SollaVex.Business.ProtDefinition
{
    public class ProtDefinePv : ProtDefineBase
    {
        /// <summary>
        /// Fixed to ProtKindPV and copied into each column.
        /// </summary>
        public override ProtKind ProtKind { get { return ProtKind.ProtKindPV; } }

        public override int NetId { get; set; }

        public ProtDefinePv()
            : base()
        {
        }

        public override void ProtDefine(ProtDefinition protDefinition, int netId, int kableFelv, AppSettings appSettings)
        {
            // Must be set before DefineColumns, which reads _appSettings for two print widths.
            this.NetId = netId;
            this._appSettings = appSettings;

            DefineColumns(protDefinition);
            protDefinition.ShowTitle = true;
        }

        public override void DefineColumns(ProtDefinition protDefinition)
        {
            // Nothing is built when the definition is null.
            if (protDefinition == null) return;

            // A fresh collection is created on each call, so re-running DefineColumns does not
            // duplicate columns.
            protDefinition.Columns = new System.Collections.ObjectModel.ObservableCollection<ProtColumn>();

            ProtColumn col = null;

            // The ordinal column is the only read-only one; all later columns are editable.
            col = new ProtColumn { ProtKind = ProtKind, Header = Resources.string_prots_comon_lp, FieldName = "lp_txt", Unit = null, LegendText = Resources.string_prots_comon_lp_legend, Width = 10, Print = true, PrintLegend = true, DecimalPlaces = 0, IsEditable = false, Alignment = ProtColAlignment.Left, PrintWidth = 1.0, PrintDocking = ProtColDocking.Left, ShowInGroupRow = true };
            protDefinition.Columns.Add(col);

            col = new ProtColumn() { ProtKind = ProtKind, Header = Resources.string_prots_comon_symbol, FieldName = "symbol", Unit = null, LegendText = Resources.string_prots_comon_symbol_legend, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 0, IsEditable = true, Alignment = ProtColAlignment.Left, PrintWidth = _appSettings?.Settings?.MeasSettings?.MeasCommonSettings?.SymbolColumnWidth ?? 1.5, PrintDocking = ProtColDocking.Left, ShowInGroupRow = true };
            protDefinition.Columns.Add(col);

            // The circuit column alone docks with Fill. It edits through CircuitsDialog, has a 150
            // minimum width and keeps its legend out of print.
            col = new ProtColumn() { ProtKind = ProtKind, Header = Resources.string_prots_comon_circuit, FieldName = "circuit", EditorName = "CircuitsDialog", Unit = null, LegendText = Resources.string_prots_comon_circuit_legend, Width = -1, Print = true, PrintLegend = false, DecimalPlaces = 0, IsEditable = true, Alignment = ProtColAlignment.Left, MinWidth = 150, PrintWidth = 2.5, PrintDocking = ProtColDocking.Fill, ShowInGroupRow = true };
            protDefinition.Columns.Add(col);

            // Measured quantities fill value1 to value5 here, each with two decimals; the <sub>
            // tags stay inside the literal header strings.
            col = new ProtColumn { ProtKind = ProtKind, Header = "R<sub>PE</sub>", FieldName = "value1", Unit = "Ω", LegendText = Resources.string_prots_pv_rpe_legend, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 2, IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 1.0, PrintDocking = ProtColDocking.Right };
            protDefinition.Columns.Add(col);

            col = new ProtColumn { ProtKind = ProtKind, Header = "I<sub>P</sub>", FieldName = "value2", Unit = "W/m²", LegendText = Resources.string_prots_pv_ip_legend, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 2, IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 1.0, PrintDocking = ProtColDocking.Right };
            protDefinition.Columns.Add(col);

            col = new ProtColumn { ProtKind = ProtKind, Header = "U<sub>OC</sub>", FieldName = "value3", Unit = "V", LegendText = Resources.string_prots_pv_uoc_legend, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 2, IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 1.0, PrintDocking = ProtColDocking.Right };
            protDefinition.Columns.Add(col);

            col = new ProtColumn { ProtKind = ProtKind, Header = "I<sub>SC</sub>", FieldName = "value4", Unit = "A", LegendText = Resources.string_prots_pv_isc_legend, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 2, IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 1.0, PrintDocking = ProtColDocking.Right };
            protDefinition.Columns.Add(col);

            col = new ProtColumn { ProtKind = ProtKind, Header = "R<sub>ISO+</sub>", FieldName = "value5", Unit = "MΩ", LegendText = Resources.string_prots_pv_riso_legend, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 2, IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 1.0, PrintDocking = ProtColDocking.Right };
            protDefinition.Columns.Add(col);

            // Stored in value10 but added right after value5, so it appears beside the positive
            // insulation column. Both insulation columns share the same legend resource.
            col = new ProtColumn { ProtKind = ProtKind, Header = "R<sub>ISO-</sub>", FieldName = "value10", Unit = "MΩ", LegendText = Resources.string_prots_pv_riso_legend, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 2, IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 1.0, PrintDocking = ProtColDocking.Right };
            protDefinition.Columns.Add(col);

            // The remaining fields value6 to value9 follow in order; the last two use headers read
            // from Resources.
            col = new ProtColumn { ProtKind = ProtKind, Header = "T<sub>o</sub>", FieldName = "value6", Unit = "°C", LegendText = Resources.string_prots_pv_to_legend, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 2, IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 1.0, PrintDocking = ProtColDocking.Right };
            protDefinition.Columns.Add(col);

            col = new ProtColumn { ProtKind = ProtKind, Header = "T<sub>pv</sub>", FieldName = "value7", Unit = "°C", LegendText = Resources.string_prots_pv_tpv_legend, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 2, IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 1.0, PrintDocking = ProtColDocking.Right };
            protDefinition.Columns.Add(col);

            col = new ProtColumn { ProtKind = ProtKind, Header = Resources.string_prots_pv_angle_header, FieldName = "value8", Unit = "º", LegendText = Resources.string_prots_pv_angle_legend, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 2, IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 1.0, PrintDocking = ProtColDocking.Right };
            protDefinition.Columns.Add(col);

            col = new ProtColumn { ProtKind = ProtKind, Header = Resources.string_prots_pv_azymut_header, FieldName = "value9", Unit = "º", LegendText = Resources.string_prots_pv_azymut_legend, Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 2, IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 1.0, PrintDocking = ProtColDocking.Right };
            protDefinition.Columns.Add(col);

            // The result dropdown splits the common result items on commas and uses the insulation
            // result legend; without the settings chain its print width is 1.5.
            ProtColumn result = new ProtColumn
            {
                ProtKind = ProtKind,
                Header = Resources.string_prots_common_result_header,
                FieldName = "result", Unit = "",
                LegendText = Resources.string_prots_insulation_result_legend,
                Width = 30,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 0,
                IsEditable = true,
                IsDropDown = true,
                ItemsSource = Resources.string_prots_common_result_items?.Split(',')?.ToList<string>(),
                Alignment = ProtColAlignment.Center,
                PrintWidth = _appSettings?.Settings?.MeasSettings?.MeasCommonSettings?.ResultColumnWidth ?? 1.5,
                PrintDocking = ProtColDocking.Right,
                ShowInGroupRow = true
            };
            protDefinition.Columns.Add(result);
        }
    }
}
