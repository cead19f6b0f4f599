/*
 * Shows desktop alerts by publishing `DesktopAlertParameters` through Prism's `DesktopAlertEvent`,
 * leaving display to whatever subscribes. An error alert stays until the user closes it and plays
 * a beep. An info alert closes itself and has no close button.
 */
using log4net;
using SollaVex.Infrastructure.Events;
using System.Media;
using Telerik.Windows.Controls;

namespace SollaVex.Infrastructure.Helpers
{
    public static class EventHelper
    {
        public static void ShowError(this Prism.Events.IEventAggregator ea, string message, string title = null)
        {
            ea.GetEvent<DesktopAlertEvent>().Publish(new DesktopAlertParameters()
            {
                Header = title,
                ShowCloseButton = true,
                Content = message,
                CanAutoClose = false,
                Sound = SystemSounds.Beep
            });
        }

        /// <summary>
        /// Unlike `ShowError`, this is not an extension method, so it must be called as
        /// `EventHelper.ShowInfo(ea, ...)`.
        /// </summary>
        public static void ShowInfo(Prism.Events.IEventAggregator ea, string message, string title = null)
        {
            ea.GetEvent<DesktopAlertEvent>().Publish(new DesktopAlertParameters()
            {
                Header = title,
                ShowCloseButton = false,
                Content = message,
                CanAutoClose = true
            });
        }

    }
}
