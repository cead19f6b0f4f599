// Stand-in for Telerik ReportViewer for WPF (not served here): a plain WPF control holding the report
// source, zoom and page state and the events the program handles. It does not draw pages (WPF does
// not run here); the report itself is rendered by the Telerik Reporting stand-in's ReportProcessor.
// Written from the callers, not the library.
using System;
using System.Windows;
using System.Windows.Controls;
using Telerik.Reporting;
using Telerik.ReportViewer.Common;

namespace Telerik.ReportViewer.Common
{
    public partial class ExportEndEventArgs : EventArgs
    {
        public string DocumentName { get; set; }
        public string DocumentExtension { get; set; }
    }

    public partial class PrintEndEventArgs : EventArgs
    {
    }

    public delegate void ExportEndEventHandler(object sender, ExportEndEventArgs args);

    public delegate void PrintEndEventHandler(object sender, PrintEndEventArgs args);
}

namespace Telerik.ReportViewer.Wpf
{
    public partial class ReportViewer : Control
    {
        public static readonly DependencyProperty ReportSourceProperty =
            DependencyProperty.Register(nameof(ReportSource), typeof(ReportSource), typeof(ReportViewer));

        public ReportSource ReportSource
        {
            get => (ReportSource)GetValue(ReportSourceProperty);
            set => SetValue(ReportSourceProperty, value);
        }

        public ITextResources TextResources { get; set; }

        public ZoomMode ZoomMode { get; set; }

        public int ZoomPercent { get; set; } = 100;

        public int CurrentPage { get; set; } = 1;

        public int TotalPages { get; set; }

        public event ExportEndEventHandler ExportEnd;

        public event PrintEndEventHandler PrintEnd;
    }
}
