/*
 * Defines a grid column that shows the bound value as read-only text passed through a converter
 * and, while the cell is edited, puts in a drop-down editor. That editor's choices come from Items
 * and its text is bound two-way to the same data member path. Items is read only when an edit
 * element is created, so a new list affects only edits started afterwards.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using SollaVex.Infrastructure.Converters;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace SollaVex.Prots.CustomColumns
{
    public class ProtGridViewDropDownColumn : GridViewBoundColumnBase
    {
        private IEnumerable<string> _items;

        public override FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
        {
            // A cell that already holds a TextBlock keeps it and its existing binding; only a
            // newly created TextBlock gets the converter binding.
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
            var dropDown = new ProtGridViewDropDownEditor()
            {
                Values = Items
            };

            dropDown.SetBinding(ProtGridViewDropDownEditor.TextValueProperty, CreateBinding($"{DataMemberBinding.Path.Path}"));

            return dropDown;
        }

        private Binding CreateBinding(string property)
        {
            // PropertyChanged pushes each change of the editor's value to the source at once, not
            // on the default trigger.
            return new Binding(property)
            {
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            };
        }

        public IEnumerable<string> Items
        {
            get { return _items; }
            set
            {
                _items = value;
            }
        }
    }
}
