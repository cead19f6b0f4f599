// Stand-in for Telerik ReportViewer for WPF (not served here): the viewer's texts, which an
// application supplies to localise the toolbar, messages and dialogs. The stand-in viewer draws no
// toolbar and reads none of them, so the interface names no member. Written from the callers, not
// the library.
namespace Telerik.ReportViewer.Wpf
{
    public partial interface ITextResources
    {
    }
}
