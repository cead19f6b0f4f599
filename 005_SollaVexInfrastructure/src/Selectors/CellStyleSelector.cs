/*
 * Picks a cell background for `m_values` rows in a Telerik grid. Read-only columns other than
 * "lp_txt" get the alternative palette colour, except on group rows. Cells in the "result" column
 * of a row with a description get light goldenrod.
 */
using SollaVex.Business.Domain;
using SollaVex.Language;
using Telerik.Windows.Controls;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace SollaVex.Infrastructure.Selectors
{
    public class CellStyleSelector : StyleSelector
    {
        /// <summary>
        /// Both styles are built in code, so they are set before any `SelectStyle` call. A caller
        /// can replace them through the setters.
        /// </summary>
        public CellStyleSelector()
        {
            ReadonlyStyle = new System.Windows.Style();
            ReadonlyStyle.Setters.Add(new System.Windows.Setter(System.Windows.Controls.Control.BackgroundProperty, new SolidColorBrush(Telerik.Windows.Controls.Office2016Palette.Palette.AlternativeColor)));

            HasnoteStyle = new System.Windows.Style();
            HasnoteStyle.Setters.Add(new System.Windows.Setter(System.Windows.Controls.Control.BackgroundProperty, new SolidColorBrush(System.Windows.Media.Colors.LightGoldenrodYellow)));
        }

        public List<string> ErrorValues { get; set; } = new List<string> { Resources.string_common_no, Resources.string_common_result_negative };

        public override System.Windows.Style SelectStyle(object item, DependencyObject container)
        {
            var _selected = false;
            var _note = false;

            if (item is m_values)
            {
                var _value = item as m_values;
                var _isgroup = item is m_values && _value.isgroup == 1;

                // True only when the container is a Telerik `GridViewCell` whose column is
                // read-only and not the "lp_txt" column.
                _selected = container is Telerik.Windows.Controls.GridView.GridViewCell cell
                    && cell.Column?.IsReadOnly == true
                    && cell.Column?.UniqueName != "lp_txt"
                    ? true
                    : false;

                _note = !string.IsNullOrEmpty((item as m_values).description)
                    && ((container as Telerik.Windows.Controls.GridView.GridViewCell)?.Column?.UniqueName == "result") ? true : false;

                // The read-only style takes precedence over the note style. A group row (`isgroup`
                // == 1) skips read-only, so a group's note on "result" can still show. Returning
                // null leaves the cell's default style.
                if (!_isgroup && _selected)
                {
                    return this.ReadonlyStyle;
                }

                if (_note)
                {
                    return this.HasnoteStyle;
                }
            }
            return null;
        }
        public System.Windows.Style ReadonlyStyle { get; set; }
        public System.Windows.Style SelectedReadonlyStyle { get; set; }
        public System.Windows.Style HasnoteStyle { get; set; }
    }
}
