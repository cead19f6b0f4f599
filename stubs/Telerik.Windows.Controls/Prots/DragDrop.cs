// Stand-in for Telerik UI for WPF (not served here): the drag-and-drop manager on top of WPF's own
// drag and drop. An element with AllowDrag raises DragInitialize when the left button is pressed and
// moved; a payload set by a handler is dragged with WPF's DoDragDrop, whose DragOver and Drop are
// handed on as this manager's events, and DragDropCompleted follows.
using System.Windows;
using System.Windows.Input;

namespace Telerik.Windows.DragDrop
{
    public delegate void DragInitializeEventHandler(object sender, DragInitializeEventArgs e);

    public delegate void DragEventHandler(object sender, DragEventArgs e);

    public delegate void DragDropCompletedEventHandler(object sender, DragDropCompletedEventArgs e);

    public partial class DragInitializeEventArgs : RoutedEventArgs
    {
        public DragInitializeEventArgs(RoutedEvent routedEvent, object source) : base(routedEvent, source)
        {
        }

        public object Data { get; set; }

        public DragDropEffects AllowedEffects { get; set; }

        public object DragVisual { get; set; }
    }

    public partial class DragEventArgs : RoutedEventArgs
    {
        private readonly System.Windows.DragEventArgs _inner;

        public DragEventArgs(RoutedEvent routedEvent, System.Windows.DragEventArgs inner) : base(routedEvent, inner.OriginalSource)
        {
            _inner = inner;
        }

        public object Data => _inner.Data;

        public DragDropEffects Effects
        {
            get => _inner.Effects;
            set => _inner.Effects = value;
        }

        public Point GetPosition(IInputElement relativeTo) => _inner.GetPosition(relativeTo);
    }

    public partial class DragDropCompletedEventArgs : RoutedEventArgs
    {
        public DragDropCompletedEventArgs(RoutedEvent routedEvent, object source, DragDropEffects effects) : base(routedEvent, source)
        {
            Effects = effects;
        }

        public DragDropEffects Effects { get; }
    }

    public static partial class DragDropPayloadManager
    {
        /// <summary>
        /// The converter argument is ignored and the payload is a new empty DataObject, so no
        /// conversion between formats happens as it does with Telerik's payload.
        /// </summary>
        public static IDataObject GeneratePayload(object dataConverter) => new DataObject();

        public static object GetDataFromObject(object data, string format) =>
            data is IDataObject dataObject && dataObject.GetDataPresent(format) ? dataObject.GetData(format) : null;
    }

    public static partial class DragDropManager
    {
        public static readonly RoutedEvent DragInitializeEvent = EventManager.RegisterRoutedEvent(
            "DragInitialize", RoutingStrategy.Bubble, typeof(DragInitializeEventHandler), typeof(DragDropManager));

        public static readonly RoutedEvent DragOverEvent = EventManager.RegisterRoutedEvent(
            "DragOver", RoutingStrategy.Bubble, typeof(DragEventHandler), typeof(DragDropManager));

        public static readonly RoutedEvent DropEvent = EventManager.RegisterRoutedEvent(
            "Drop", RoutingStrategy.Bubble, typeof(DragEventHandler), typeof(DragDropManager));

        public static readonly RoutedEvent DragDropCompletedEvent = EventManager.RegisterRoutedEvent(
            "DragDropCompleted", RoutingStrategy.Bubble, typeof(DragDropCompletedEventHandler), typeof(DragDropManager));

        public static readonly DependencyProperty AllowDragProperty = DependencyProperty.RegisterAttached(
            "AllowDrag", typeof(bool), typeof(DragDropManager), new PropertyMetadata(false, OnAllowDragChanged));

        public static bool GetAllowDrag(DependencyObject element) => (bool)element.GetValue(AllowDragProperty);

        public static void SetAllowDrag(DependencyObject element, bool value) => element.SetValue(AllowDragProperty, value);

        public static void AddDragInitializeHandler(DependencyObject element, DragInitializeEventHandler handler, bool handledEventsToo) =>
            ((UIElement)element).AddHandler(DragInitializeEvent, handler, handledEventsToo);

        public static void AddDragOverHandler(DependencyObject element, DragEventHandler handler, bool handledEventsToo) =>
            ((UIElement)element).AddHandler(DragOverEvent, handler, handledEventsToo);

        public static void AddDropHandler(DependencyObject element, DragEventHandler handler, bool handledEventsToo) =>
            ((UIElement)element).AddHandler(DropEvent, handler, handledEventsToo);

        public static void AddDragDropCompletedHandler(DependencyObject element, DragDropCompletedEventHandler handler, bool handledEventsToo) =>
            ((UIElement)element).AddHandler(DragDropCompletedEvent, handler, handledEventsToo);

        private static void OnAllowDragChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is UIElement element))
                return;
            element.PreviewMouseMove -= OnPreviewMouseMove;
            element.DragOver -= OnDragOver;
            element.Drop -= OnDrop;
            if ((bool)e.NewValue)
            {
                element.PreviewMouseMove += OnPreviewMouseMove;
                element.DragOver += OnDragOver;
                element.Drop += OnDrop;
            }
        }

        private static void OnPreviewMouseMove(object sender, MouseEventArgs e)
        {
            // No minimum distance is checked: any move with the left button held raises
            // DragInitialize, whereas Telerik waits for the system drag threshold.
            if (e.LeftButton != MouseButtonState.Pressed || !(e.OriginalSource is UIElement source))
                return;
            var args = new DragInitializeEventArgs(DragInitializeEvent, source);
            source.RaiseEvent(args);
            if (args.Data == null)
                return;
            // DragVisual is never shown here; only Data and AllowedEffects reach WPF's DoDragDrop.
            var effects = System.Windows.DragDrop.DoDragDrop(source, args.Data, args.AllowedEffects);
            source.RaiseEvent(new DragDropCompletedEventArgs(DragDropCompletedEvent, source, effects));
        }

        private static void OnDragOver(object sender, System.Windows.DragEventArgs e) =>
            RaiseFrom(e, DragOverEvent);

        private static void OnDrop(object sender, System.Windows.DragEventArgs e) =>
            RaiseFrom(e, DropEvent);

        private static void RaiseFrom(System.Windows.DragEventArgs e, RoutedEvent routedEvent)
        {
            if (!(e.OriginalSource is UIElement source))
                return;
            var args = new DragEventArgs(routedEvent, e);
            source.RaiseEvent(args);
            e.Handled = args.Handled;
        }
    }
}
