// Stand-in for Telerik UI's DesktopAlertParameters (Telerik is not served here): what a desktop
// alert shows and how it behaves.
using System.Media;

namespace Telerik.Windows.Controls
{
    public class DesktopAlertParameters
    {
        public object Header { get; set; }

        public object Content { get; set; }

        public bool ShowCloseButton { get; set; }

        public bool CanAutoClose { get; set; }

        public SystemSound Sound { get; set; }
    }
}
