/*
 * Builds the column layout of the AKU protocol table. ProtDefine records the network id and
 * application settings, DefineColumns fills a fresh column collection on the given ProtDefinition,
 * and ProtDefine then turns its title on. Columns are added in display order: ordinal, symbol,
 * circuit, five numeric measurements in value1 to value5, and a result dropdown. The settings must
 * be stored before DefineColumns runs, because the symbol and result print widths are read from
 * them. Every text comes from Resources when the column is built, and each resource-based text
 * also records its resource name in HeaderKey or LegendTextKey.
 */
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.ProtDefinition;
using SollaVex.Language;
using System.Linq;

namespace SollaVex.Business.ProtDefinition
{
    public class ProtDefineAku : ProtDefineBase
    {
        /// <summary>
        /// Fixed kind copied into every column built below, so all columns of this table report
        /// ProtKindAKU.
        /// </summary>
        public override ProtKind ProtKind { get { return ProtKind.ProtKindAKU; } }

        /// <summary>
        /// Set from the netId argument of ProtDefine; DefineColumns does not read it.
        /// </summary>
        public override int NetId { get; set; }

        public ProtDefineAku()
            : base()
        {
        }

        public override void ProtDefine(ProtDefinition protDefinition, int netId, int kableFelv, AppSettings appSettings)
        {
            // Both assignments must come before DefineColumns, because _appSettings feeds the
            // symbol and result print widths; a null settings object only makes them fall back to
            // 1.5.
            this.NetId = netId;
            this._appSettings = appSettings;

            DefineColumns(protDefinition);
            protDefinition.ShowTitle = true;
        }

        public override void DefineColumns(ProtDefinition protDefinition)
        {
            // A null definition is left untouched and no columns are created.
            if (protDefinition == null) return;

            // A new collection replaces any existing one, so calling this again rebuilds the list
            // instead of appending duplicate columns.
            protDefinition.Columns = new System.Collections.ObjectModel.ObservableCollection<ProtColumn>();

            ProtColumn col = null;

            // Only the ordinal column is read-only; every later column sets IsEditable to true.
            col = new ProtColumn { ProtKind = ProtKind, Header = Resources.string_prots_comon_lp, HeaderKey = nameof(Resources.string_prots_comon_lp), FieldName = "lp_txt", Unit = null, LegendText = Resources.string_prots_comon_lp_legend, LegendTextKey = nameof(Resources.string_prots_comon_lp_legend), Width = 10, Print = true, PrintLegend = true, DecimalPlaces = 0, IsEditable = false, Alignment = ProtColAlignment.Left, PrintWidth = 1.0, PrintDocking = ProtColDocking.Left, ShowInGroupRow = true };
            protDefinition.Columns.Add(col);

            // The print width follows the common symbol-width setting when every link of the
            // settings chain is present; a null anywhere yields 1.5.
            col = new ProtColumn() { ProtKind = ProtKind, Header = Resources.string_prots_comon_symbol, HeaderKey = nameof(Resources.string_prots_comon_symbol), FieldName = "symbol", Unit = null, LegendText = Resources.string_prots_comon_symbol_legend, LegendTextKey = nameof(Resources.string_prots_comon_symbol_legend), Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 0, IsEditable = true, Alignment = ProtColAlignment.Left, PrintWidth = _appSettings?.Settings?.MeasSettings?.MeasCommonSettings?.SymbolColumnWidth ?? 1.5, PrintDocking = ProtColDocking.Left, ShowInGroupRow = true };
            protDefinition.Columns.Add(col);

            // The circuit column is the only one docked with Fill. It names CircuitsDialog as its
            // editor, sets a 150 minimum width and leaves its legend out of print.
            col = new ProtColumn() { ProtKind = ProtKind, Header = Resources.string_prots_comon_circuit, HeaderKey = nameof(Resources.string_prots_comon_circuit), FieldName = "circuit", EditorName = "CircuitsDialog", Unit = null, LegendText = Resources.string_prots_comon_circuit_legend, LegendTextKey =nameof(Resources.string_prots_comon_circuit_legend), Width = -1, Print = true, PrintLegend = false, DecimalPlaces = 0, IsEditable = true, Alignment = ProtColAlignment.Left, MinWidth = 150, PrintWidth = 2.5, PrintDocking = ProtColDocking.Fill, ShowInGroupRow = true };
            protDefinition.Columns.Add(col);

            // Literal headers such as this one keep <sub> tags around the subscript and set no
            // HeaderKey, only LegendTextKey. The measured values take the value fields in order,
            // each with two decimals and a 1.4 print width.
            col = new ProtColumn { ProtKind = ProtKind, Header = "R<sub>w</sub>", FieldName = "value1", Unit = "mΩ", LegendText = Resources.string_prots_aku_rw_legend, LegendTextKey = nameof(Resources.string_prots_aku_rw_legend), Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 2, IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 1.4, PrintDocking = ProtColDocking.Right };
            protDefinition.Columns.Add(col);

            col = new ProtColumn { ProtKind = ProtKind, Header = "R<sub>ww</sub>", FieldName = "value2", Unit = "mΩ", LegendText = Resources.string_prots_aku_rww_legend, LegendTextKey = nameof(Resources.string_prots_aku_rww_legend), Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 2, IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 1.4, PrintDocking = ProtColDocking.Right };
            protDefinition.Columns.Add(col);

            col = new ProtColumn { ProtKind = ProtKind, Header = "U", FieldName = "value3", Unit = "V", LegendText = Resources.string_prots_aku_u_legend, LegendTextKey = nameof(Resources.string_prots_aku_u_legend), Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 2, IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 1.4, PrintDocking = ProtColDocking.Right };
            protDefinition.Columns.Add(col);

            col = new ProtColumn { ProtKind = ProtKind, Header = "T", FieldName = "value4", Unit = "°C", LegendText = Resources.string_prots_aku_t_legend, LegendTextKey = nameof(Resources.string_prots_aku_t_legend), Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 2, IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 1.4, PrintDocking = ProtColDocking.Right };
            protDefinition.Columns.Add(col);

            col = new ProtColumn { ProtKind = ProtKind, Header = "Q", FieldName = "value5", Unit = "%", LegendText = Resources.string_prots_aku_q_legend, LegendTextKey = nameof(Resources.string_prots_aku_q_legend), Width = 20, Print = true, PrintLegend = true, DecimalPlaces = 2, IsEditable = true, Alignment = ProtColAlignment.Center, PrintWidth = 1.4, PrintDocking = ProtColDocking.Right };
            protDefinition.Columns.Add(col);

            // The result column is a dropdown whose items come from splitting the shared result
            // resource on commas, with no trimming: for example "A,B" gives two entries. A null
            // resource leaves ItemsSource null.
            ProtColumn result = new ProtColumn
            {
                ProtKind = ProtKind,
                Header = Resources.string_prots_common_result_header,
                HeaderKey = nameof(Resources.string_prots_common_result_header),
                FieldName = "result",
                Unit = null,
                LegendText = Resources.string_prots_aku_result_legend,
                LegendTextKey = nameof(Resources.string_prots_aku_result_legend),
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
