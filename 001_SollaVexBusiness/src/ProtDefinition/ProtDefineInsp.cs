/*
 * Builds the column layout for the ProtKindINSP protocol table. ProtDefine first stores the net id
 * and the application settings, then calls DefineColumns, and last turns the title on.
 * DefineColumns fills a new column collection on the given ProtDefinition, in the order the
 * columns are added: a read-only ordinal text column, an editable circuit column edited through
 * the circuits dialog, and a result column picked from a drop-down list. The settings have to be
 * stored before DefineColumns runs, because the result column reads its print width from them.
 */
using System;
using System.Linq;

namespace SollaVex.Business.ProtDefinition
{
    /// <summary>
    /// Column definition for the ProtKindINSP kind. The only state it keeps is NetId and the
    /// settings stored by ProtDefine.
    /// </summary>
    public class ProtDefineInsp : ProtDefineBase
    {
        /// <summary>
        /// Fixed to ProtKindINSP. DefineColumns copies this value into every column it creates, so
        /// each column reports which kind built it.
        /// </summary>
        public override ProtKind ProtKind { get => ProtKind.ProtKindINSP;}

        public override int NetId { get; set; }


        public ProtDefineInsp()
        {
        }

        /// <summary>
        /// Entry point that turns an empty ProtDefinition into an INSP table. The steps are
        /// ordered: store the settings, then build the columns, then set the title flag.
        /// </summary>
        public override void ProtDefine(ProtDefinition protDefinition, int netId, int kableFelv, ApplicationSettings.AppSettings appSettings)
        {
            NetId = netId;
            // Must come before DefineColumns, because the result column reads ResultColumnWidth
            // through _appSettings. Without this the width would fall back to 1.5 instead of the
            // configured value.
            _appSettings = appSettings;

            DefineColumns(protDefinition);
            protDefinition.ShowTitle = true;

        }

        public override void DefineColumns(ProtDefinition protDefinition)
        {
            // With a null definition the method does nothing. ProtDefine still goes on to set
            // ShowTitle afterwards, so a null argument only gets past this check.
            if (protDefinition == null)
                return;

            // Assigns a new collection rather than clearing the old one, so calling this again
            // replaces any earlier column set instead of appending duplicates.
            protDefinition.Columns = new System.Collections.ObjectModel.ObservableCollection<ProtColumn>();

            ProtColumn column = null;


            // Ordinal column, read-only, docked left in print and shown in group rows. It carries
            // both the translated text and the resource key for its header and legend.
            column = new ProtColumn()
            {
                ProtKind = ProtKind,
                Header = Language.Resources.string_prots_comon_lp,
                HeaderKey="string_prots_comon_lp",
                FieldName = "lp_txt",
                Unit = null,
                LegendText = Language.Resources.string_prots_comon_lp_legend,
                LegendTextKey = "string_prots_comon_lp_legend",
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

            protDefinition.Columns.Add(column);


            // Circuit column: Width is -1 and MinWidth is 150, unlike the fixed widths of the
            // other columns. It is the only column with Fill print docking, and PrintLegend is
            // off, so it adds no legend entry.
            column = new ProtColumn()
            {
                ProtKind = ProtKind,
                Header = Language.Resources.string_prots_insp_circuit_header,
                HeaderKey = "string_prots_insp_circuit_header",
                FieldName = "circuit",
                EditorName = "CircuitsDialog",
                Unit = null,
                LegendText = Language.Resources.string_prots_insp_circuit_legend,
                LegendTextKey = "string_prots_insp_circuit_legend",
                Width = -1,
                MinWidth = 150,
                Print = true,
                PrintLegend = false,
                DecimalPlaces = 0,
                IsEditable = true,
                Alignment = ProtColAlignment.Left,
                PrintWidth = 2.5,
                PrintDocking = ProtColDocking.Fill,
                ShowInGroupRow = true
            };
            protDefinition.Columns.Add(column);

            column = new ProtColumn()
            {
                IsVisible = false,
                ProtKind = ProtKind,
                Header = Language.Resources.string_prots_jpg_path_header,
                HeaderKey = "string_prots_jpg_path_header",
                FieldName = "string4",
                EditorName = "SelectImageDialog",
                Unit = null,
                LegendText = Language.Resources.string_prots_jpg_path_legend,
                LegendTextKey = "string_prots_jpg_path_legend",
                Width = 80,
                Print = true,
                PrintLegend = false,
                DecimalPlaces = 1,
                IsEditable = false,
                Alignment = ProtColAlignment.Left,
                PrintWidth = -1,
                PrintDocking = ProtColDocking.Left,
                ProtColCutom = ProtColCutomType.ImageKind
            };

            // Result drop-down. ItemsSource is the shared result resource split on commas, so a
            // resource of "x,y" gives the items x and y. Spaces are not trimmed, and a null
            // resource leaves ItemsSource null. PrintWidth is ResultColumnWidth from the settings,
            // or 1.5 when any link in that chain is null.
            column = new ProtColumn()
            {
                ProtKind = ProtKind,
                Header = Language.Resources.string_prots_insp_result_header,
                HeaderKey = "string_prots_insp_result_header",
                FieldName = "result",
                Unit = null,
                LegendText = Language.Resources.string_prots_insp_result_legend,
                LegendTextKey = "string_prots_insp_result_legend",
                Width = 30,
                Print = true,
                PrintLegend = true,
                DecimalPlaces = 0,
                IsEditable = true,
                IsDropDown = true,
                ItemsSource = Language.Resources.string_prots_common_result_items?.Split(',')?.ToList(),
                Alignment = ProtColAlignment.Center,
                PrintWidth = _appSettings?.Settings?.MeasSettings?.MeasCommonSettings?.ResultColumnWidth ?? 1.5,
                PrintDocking = ProtColDocking.Right,
                ShowInGroupRow = true
            };
            // The result column is added last, so it ends up rightmost in the collection order.
            protDefinition.Columns.Add(column);
        }
    }
}
