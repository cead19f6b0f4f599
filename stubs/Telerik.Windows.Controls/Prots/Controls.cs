// Stand-in for Telerik UI for WPF (not served here): buttons, menus, busy indicator, pane and combo
// box as plain WPF subclasses, with the members the protocol list and editor use.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.DragDrop")]

namespace Telerik.Windows.Controls
{
    public delegate void RadRoutedEventHandler(object sender, RadRoutedEventArgs e);

    public partial class RadRoutedEventArgs : RoutedEventArgs
    {
        public RadRoutedEventArgs(RoutedEvent routedEvent, object source) : base(routedEvent, source)
        {
        }
    }

    public partial class RadButton : Button
    {
    }

    /// <summary>DropDownOpened is raised when the drop-down's popup opens.</summary>
    public partial class RadDropDownButton
    {
        public static readonly RoutedEvent DropDownOpenedEvent = EventManager.RegisterRoutedEvent(
            nameof(DropDownOpened), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(RadDropDownButton));

        public event RoutedEventHandler DropDownOpened
        {
            add => AddHandler(DropDownOpenedEvent, value);
            remove => RemoveHandler(DropDownOpenedEvent, value);
        }

        protected override void OnInitialized(System.EventArgs e)
        {
            base.OnInitialized(e);
            _popup.Opened += (s, a) => RaiseEvent(new RoutedEventArgs(DropDownOpenedEvent, this));
        }
    }

    /// <summary>A menu item whose Click hands on a RadRoutedEventArgs.</summary>
    public partial class RadMenuItem : MenuItem
    {
        /// <summary>
        /// This is a plain CLR event here, so only handlers on this item get it and it does not
        /// bubble, unlike Telerik's routed Click.
        /// </summary>
        public new event RadRoutedEventHandler Click;

        protected override void OnClick()
        {
            base.OnClick();
            Click?.Invoke(this, new RadRoutedEventArgs(MenuItem.ClickEvent, this));
        }
    }

    public partial class RadBusyIndicator : ContentControl
    {
        /// <summary>
        /// Both values are only stored, so no busy overlay covers the content here, unlike
        /// Telerik's indicator.
        /// </summary>
        public static readonly DependencyProperty IsBusyProperty = DependencyProperty.Register(
            nameof(IsBusy), typeof(bool), typeof(RadBusyIndicator));

        public static readonly DependencyProperty BusyContentProperty = DependencyProperty.Register(
            nameof(BusyContent), typeof(object), typeof(RadBusyIndicator));

        public bool IsBusy
        {
            get => (bool)GetValue(IsBusyProperty);
            set => SetValue(IsBusyProperty, value);
        }

        public object BusyContent
        {
            get => GetValue(BusyContentProperty);
            set => SetValue(BusyContentProperty, value);
        }
    }

    public partial class RadPane : HeaderedContentControl
    {
    }

    public partial class RadComboBox : ComboBox
    {
    }
}
