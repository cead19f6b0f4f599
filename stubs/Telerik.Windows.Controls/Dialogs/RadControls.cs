// Stand-in for Telerik UI's menus, pickers, navigator and property grid (Telerik is not served here): plain WPF
// controls with the members the dialogs and their XAML use.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;

namespace Telerik.Windows.Controls
{
    public partial class RadMenuItem : MenuItem
    {
        /// <summary>
        /// Setting this only stores the value, so the item still draws as an ordinary menu item. In
        /// Telerik UI, setting it turns the item into a separator line.
        /// </summary>
        public bool IsSeparator { get; set; }
    }

    public partial class RadMenu : Menu
    {
        /// <summary>
        /// The value is kept, but no layout reads it here, so the items keep the base Menu's
        /// layout. Telerik's RadMenu lays its items out along this orientation.
        /// </summary>
        public static readonly DependencyProperty OrientationProperty = DependencyProperty.Register(
            nameof(Orientation), typeof(Orientation), typeof(RadMenu), new PropertyMetadata(Orientation.Horizontal));

        public Orientation Orientation
        {
            get => (Orientation)GetValue(OrientationProperty);
            set => SetValue(OrientationProperty, value);
        }
    }

    /// <summary>A context menu set on an element through the attached ContextMenu property.</summary>
    public partial class RadContextMenu : ContextMenu
    {
        public static readonly DependencyProperty ContextMenuProperty = DependencyProperty.RegisterAttached(
            "ContextMenu", typeof(RadContextMenu), typeof(RadContextMenu),
            new PropertyMetadata(null, (d, e) => ((FrameworkElement)d).ContextMenu = (ContextMenu)e.NewValue));

        public static RadContextMenu GetContextMenu(DependencyObject element) => (RadContextMenu)element.GetValue(ContextMenuProperty);

        public static void SetContextMenu(DependencyObject element, RadContextMenu value) => element.SetValue(ContextMenuProperty, value);
    }

    /// <summary>A button that opens its DropDownContent in a popup below it.</summary>
    public partial class RadDropDownButton : Button
    {
        private readonly Popup _popup = new Popup { StaysOpen = false, Placement = PlacementMode.Bottom };

        public RadDropDownButton()
        {
            _popup.PlacementTarget = this;
            AddLogicalChild(_popup);
        }

        public UIElement DropDownContent
        {
            get => _popup.Child;
            set => _popup.Child = value;
        }

        public bool IsOpen
        {
            get => _popup.IsOpen;
            set => _popup.IsOpen = value;
        }

        protected override void OnClick()
        {
            base.OnClick();
            IsOpen = true;
        }
    }

    public partial class RadDateTimePicker : DatePicker
    {
    }

    public partial class RadCollectionNavigator : Control
    {
    }

    /// <summary>A text box holding a number: Value follows the text and the text follows Value.</summary>
    public partial class RadNumericUpDown : TextBox
    {
        /// <summary>
        /// There is no Minimum, Maximum, step or spin button here: whatever number the text parses
        /// to, or null, becomes Value without clamping. Telerik's control keeps Value within its
        /// range.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            nameof(Value), typeof(double?), typeof(RadNumericUpDown),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged));

        public event EventHandler<RadRangeBaseValueChangedEventArgs> ValueChanged;

        public double? Value
        {
            get => (double?)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            var text = Text?.Replace(',', '.');
            Value = double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var value) ? value : (double?)null;
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var upDown = (RadNumericUpDown)d;
            var value = (double?)e.NewValue;
            var text = upDown.Text?.Replace(',', '.');
            if (!(double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var shown) && shown == value))
                upDown.Text = value?.ToString(CultureInfo.CurrentCulture);
            upDown.ValueChanged?.Invoke(upDown, new RadRangeBaseValueChangedEventArgs());
        }
    }

    public partial class RadRangeBaseValueChangedEventArgs : EventArgs
    {
    }

    /// <summary>A text box holding a path; the dialogs replace its file dialog with their own.</summary>
    public partial class RadFilePathPicker : TextBox
    {
        public static readonly DependencyProperty FilePathProperty = DependencyProperty.Register(
            nameof(FilePath), typeof(string), typeof(RadFilePathPicker),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnFilePathChanged));

        public event EventHandler<DialogOpeningEventArgs> DialogOpening;

        public event EventHandler<FilePathChangedEventArgs> FilePathChanged;

        public string FilePath
        {
            get => (string)GetValue(FilePathProperty);
            set => SetValue(FilePathProperty, value);
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            FilePath = Text;
        }

        /// <summary>F4 asks for the file dialog, as the picker's button does.</summary>
        protected override void OnKeyDown(System.Windows.Input.KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // No file dialog opens here after DialogOpening, whether or not a handler sets Cancel.
            // Telerik's picker shows its own dialog unless the event is cancelled.
            if (e.Key == System.Windows.Input.Key.F4)
                DialogOpening?.Invoke(this, new DialogOpeningEventArgs());
        }

        private static void OnFilePathChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var picker = (RadFilePathPicker)d;
            if (picker.Text != (string)e.NewValue)
                picker.Text = (string)e.NewValue;
            picker.FilePathChanged?.Invoke(picker, new FilePathChangedEventArgs());
        }
    }

    public partial class DialogOpeningEventArgs : System.ComponentModel.CancelEventArgs
    {
    }

    public partial class FilePathChangedEventArgs : EventArgs
    {
    }

    /// <summary>
    /// The property grid: Item's browsable properties as definitions, nested for class-typed ones, shown as rows of
    /// a name and a text box editing the value; a nested definition is an expander holding its rows.
    /// </summary>
    public partial class RadPropertyGrid : ContentControl
    {
        public static readonly DependencyProperty ItemProperty = DependencyProperty.Register(
            nameof(Item), typeof(object), typeof(RadPropertyGrid), new PropertyMetadata(null, (d, e) => ((RadPropertyGrid)d).Define()));

        public RadPropertyGrid()
        {
            PropertyDefinitions.CollectionChanged += (s, e) => Content = Rows(PropertyDefinitions);
        }

        public object Item
        {
            get => GetValue(ItemProperty);
            set => SetValue(ItemProperty, value);
        }

        public Data.PropertyGrid.PropertyDefinitionCollection PropertyDefinitions { get; } = new Data.PropertyGrid.PropertyDefinitionCollection();

        private void Define()
        {
            PropertyDefinitions.SuspendNotifications();
            PropertyDefinitions.Clear();
            foreach (var definition in Definitions(Item))
                PropertyDefinitions.Add(definition);
            PropertyDefinitions.ResumeNotifications();
        }

        /// <summary>A class-typed property (not a string) has no binding of its own, only its value's definitions.</summary>
        private static IEnumerable<Data.PropertyGrid.PropertyDefinition> Definitions(object item)
        {
            if (item == null)
                yield break;
            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(item))
            {
                if (!property.IsBrowsable)
                    continue;
                var definition = new Data.PropertyGrid.PropertyDefinition { DisplayName = property.DisplayName };
                if (property.PropertyType.IsClass && property.PropertyType != typeof(string))
                {
                    foreach (var nested in Definitions(property.GetValue(item)))
                        definition.NestedProperties.Add(nested);
                }
                else
                {
                    definition.Binding = new Binding(property.Name) { Source = item, Mode = property.IsReadOnly ? BindingMode.OneWay : BindingMode.TwoWay };
                }
                yield return definition;
            }
        }

        private static StackPanel Rows(IEnumerable<Data.PropertyGrid.PropertyDefinition> definitions)
        {
            var rows = new StackPanel();
            foreach (var definition in definitions)
            {
                if (definition.Binding == null)
                {
                    var expander = new Expander { Header = definition.DisplayName, Content = Rows(definition.NestedProperties) };
                    expander.SetBinding(Expander.IsExpandedProperty, new Binding(nameof(definition.IsExpanded)) { Source = definition, Mode = BindingMode.TwoWay });
                    rows.Children.Add(expander);
                    continue;
                }
                // Every value, bools and enums included, is edited as text here. Telerik's grid
                // picks an editor from the property's type.
                var value = new TextBox();
                value.SetBinding(TextBox.TextProperty, definition.Binding);
                var row = new DockPanel();
                row.Children.Add(new TextBlock { Text = definition.DisplayName, Width = 240 });
                row.Children.Add(value);
                rows.Children.Add(row);
            }
            return rows;
        }
    }

    /// <summary>Finds elements around one in the element tree.</summary>
    public static partial class ChildrenOfTypeExtensions
    {
        public static IEnumerable<T> ChildrenOfType<T>(this DependencyObject element) where T : DependencyObject
        {
            for (var i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
            {
                var child = VisualTreeHelper.GetChild(element, i);
                if (child is T found)
                    yield return found;
                foreach (var inner in child.ChildrenOfType<T>())
                    yield return inner;
            }
        }

        public static T ParentOfType<T>(this DependencyObject element) where T : DependencyObject
        {
            for (var parent = Parent(element); parent != null; parent = Parent(parent))
            {
                if (parent is T found)
                    return found;
            }
            return null;
        }

        private static DependencyObject Parent(DependencyObject element) =>
            LogicalTreeHelper.GetParent(element) ?? (element is Visual ? VisualTreeHelper.GetParent(element) : null);
    }
}

namespace Telerik.Windows.Controls.Data.PropertyGrid
{
    public partial class PropertyDefinition
    {
        internal string DisplayName { get; set; }

        /// <summary>The binding of the value's row; null for a definition of nested ones.</summary>
        internal System.Windows.Data.Binding Binding { get; set; }

        public bool IsExpanded { get; set; }

        public PropertyDefinitionCollection NestedProperties { get; } = new PropertyDefinitionCollection();
    }

    /// <summary>Definitions whose change notices can be held back while many change.</summary>
    public partial class PropertyDefinitionCollection : System.Collections.ObjectModel.ObservableCollection<PropertyDefinition>
    {
        private bool _suspended;

        public void SuspendNotifications() => _suspended = true;

        public void ResumeNotifications()
        {
            _suspended = false;
            OnCollectionChanged(new System.Collections.Specialized.NotifyCollectionChangedEventArgs(System.Collections.Specialized.NotifyCollectionChangedAction.Reset));
        }

        protected override void OnCollectionChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (!_suspended)
                base.OnCollectionChanged(e);
        }
    }
}
