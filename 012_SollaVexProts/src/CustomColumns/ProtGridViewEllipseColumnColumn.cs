/*
 * Defines a grid column that shows the bound value as text through the same drop-down converter as
 * the drop-down column. In edit mode it hosts an ellipse editor whose text value is bound two-way
 * to the column's data member path.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using SollaVex.Infrastructure.Converters;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace SollaVex.Prots.CustomColumns
{
    public class ProtGridViewEllipseColumnColumn : GridViewBoundColumnBase
    {
        public override FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
        {
            // A cell that already holds a TextBlock keeps it; only a new TextBlock is given the
            // converter binding.
            TextBlock textBlock = cell.Content as TextBlock;

            if (textBlock == null)
            {
                textBlock = new TextBlock();

                textBlock.SetBinding(TextBlock.TextProperty, new Binding(DataMemberBinding.Path.Path)
                {
                    Converter = new ProtGridViewDropDownConverter(),
                });
            }

            return textBlock;
        }

        public override FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
        {
            var dropDown = new ProtGridViewEllipseColumnEditor();

            dropDown.SetBinding(ProtGridViewEllipseColumnEditor.TextValueProperty, CreateBinding($"{DataMemberBinding.Path.Path}"));

            return dropDown;
        }

        private Binding CreateBinding(string property)
        {
            // TwoWay with the PropertyChanged trigger writes each change of TextValue back to the
            // source immediately.
            return new Binding(property)
            {
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            };
        }
    }
}
