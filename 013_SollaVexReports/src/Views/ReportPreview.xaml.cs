/*
 * Code-behind for the report preview view. It gives the Telerik viewer the CustomResources text
 * and zooms in 20 percent steps on Ctrl plus mouse wheel. It turns the page when the wheel keeps
 * moving past the top or bottom of the current page. On print completion it publishes a SetPrinted
 * command carrying the view model's Id. ScrollChanged records whether the last scroll reached an
 * edge, and PreviewMouseWheel reads that record.
 */
using Prism.Ioc;
using Prism.Services.Dialogs;
using SollaVex.Reports.ViewModels;
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Telerik.ReportViewer.Common;
using Telerik.ReportViewer.Wpf;
using System.Drawing.Printing;
using Prism.Events;
using SollaVex.Infrastructure.Payloads;
using SollaVex.Infrastructure.Events;
using Prism.Regions;

namespace SollaVex.Reports.Views
{
    /// <summary>
    /// Interaction logic for ReportPreview.xaml
    /// </summary>
    public partial class ReportPreview : UserControl
    {
        private bool _sbBottom = false;
        private bool _sbTop = false;
        private readonly ReportPreviewViewModel _vm;

        public IEventAggregator _eventAggregator { get; }

        public ReportPreview(IEventAggregator eventAggregator)
        {
            InitializeComponent();

            reportViewer.TextResources = new Localization.CustomResources();
            _eventAggregator = eventAggregator;

            // The data context is read once, here; if a view model is attached later it is not
            // seen, and GetId then returns null.
            _vm = DataContext as ReportPreviewViewModel;
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        private void reportViewer_ExportEnd(object sender, ExportEndEventArgs args)
        {
            var w = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, $"{args.DocumentName}.{args.DocumentExtension}");
        }

        private void reportViewer_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            ReportViewer rv = sender as ReportViewer;

            if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
            {
                // Steps of 20 between the 20 and 500 percent limits. From 100, four notches down
                // reach 20, and further notches do nothing. A value off that grid, such as 490,
                // can step to 510.
                if (e.Delta < 0 && rv.ZoomPercent > 20)
                {
                    // Percent mode is set first so the percentage takes effect even when a
                    // page-width or whole-page mode was active.
                    rv.ZoomMode = ZoomMode.Percent;
                    rv.ZoomPercent -= 20;
                }

                if (e.Delta > 0 && rv.ZoomPercent < 500)
                {
                    rv.ZoomMode = ZoomMode.Percent;
                    rv.ZoomPercent += 20;
                }

                // Ctrl plus wheel only zooms and never changes pages.
                return;
            }

            // A page turn needs a prior scroll event that landed exactly on the edge; otherwise
            // the wheel only scrolls within the page. The last page and page 1 are the limits.
            if (_sbBottom && e.Delta < 0 && rv.CurrentPage < rv.TotalPages)
            {
                rv.CurrentPage += 1;
            }

            if (_sbTop && e.Delta > 0 && rv.CurrentPage > 1)
            {
                rv.CurrentPage -= 1;
            }
        }

        private void reportViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Both flags are cleared on every scroll event. Each is set only when the move went
            // toward its edge and ended exactly on it, with offsets compared by exact equality.
            _sbBottom = false;
            _sbTop = false;

            if (e.VerticalChange > 0 && e.VerticalOffset + e.ViewportHeight == e.ExtentHeight)
            {
                _sbBottom = true;
            }

            if (e.VerticalChange < 0 && e.VerticalOffset == 0)
            {
                _sbTop = true;
            }
        }

        public int? GetId()
        {
            return _vm?.Id;
        }

        private void reportViewer_PrintEnd(object sender, PrintEndEventArgs args)
        {
            _eventAggregator.GetEvent<ProtCommandEvent>().Publish(new ProtCommandPayload() { Command = "SetPrinted", Id = _vm.Id });
        }
    }
}
