// Stand-in for Telerik UI's menus, pickers and navigator (Telerik is not served here): plain WPF
// controls with the members the dialogs and their XAML use.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace Telerik.Windows.Controls
{
    public partial class RadMenuItem : MenuItem
    {
        public bool IsSeparator { get; set; }
    }

    public partial class RadMenu : Menu
    {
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

    /// <summary>The property grid's definitions, which the options dialog expands.</summary>
    public partial class RadPropertyGrid : Control
    {
        public Data.PropertyGrid.PropertyDefinitionCollection PropertyDefinitions { get; } = new Data.PropertyGrid.PropertyDefinitionCollection();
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
