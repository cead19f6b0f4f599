// Stand-in for Telerik ReportViewer for WPF (Telerik.ReportViewer.Wpf): only the zoom mode that
// SollaVex.Business's print preview settings store. Written from the callers, not the library.
namespace Telerik.ReportViewer.Wpf
{
    /// <summary>
    /// How the report viewer scales the page.
    /// </summary>
    public enum ZoomMode
    {
        PageWidth,

        Percent
    }
}
