/*
 * Checks the two alert helpers against a real event aggregator. ShowError publishes one alert with
 * a header, content, a close button, no auto close and a sound. ShowInfo publishes one alert with
 * no header, no close button, auto close and no sound. Received subscribes the list's Add method
 * and gives that handler back to the test.
 */
using Prism.Events;
using SollaVex.Infrastructure.Events;
using SollaVex.Infrastructure.Helpers;
using System.Collections.Generic;
using Telerik.Windows.Controls;
using Xunit;

namespace SollaVex.Tests.Infrastructure
{
    public class AlertAndNameTests
    {
        private static List<DesktopAlertParameters> Received(IEventAggregator ea, out System.Action<DesktopAlertParameters> handler)
        {
            var received = new List<DesktopAlertParameters>();
            // Prism subscribes with a weak reference by default, so the handler delegate is
            // returned to the caller to keep alive; otherwise it could be collected before the
            // publish reaches it.
            handler = received.Add;
            ea.GetEvent<DesktopAlertEvent>().Subscribe(handler);
            return received;
        }

        [Fact]
        public void ShowError_PublishesAnAlertThatStaysAndBeeps()
        {
            var ea = new EventAggregator();
            var received = Received(ea, out var handler);

            ea.ShowError("Brak połączenia", "Protokoły");

            var alert = Assert.Single(received);
            Assert.Equal("Protokoły", alert.Header);
            Assert.Equal("Brak połączenia", alert.Content);
            Assert.True(alert.ShowCloseButton);
            Assert.False(alert.CanAutoClose);
            Assert.NotNull(alert.Sound);
            // Keeps the handler reachable until after the assertions, as the weak subscription
            // requires.
            System.GC.KeepAlive(handler);
        }

        [Fact]
        public void ShowInfo_PublishesAnAlertThatClosesByItselfSilently()
        {
            var ea = new EventAggregator();
            var received = Received(ea, out var handler);

            EventHelper.ShowInfo(ea, "Zapisano");

            var alert = Assert.Single(received);
            Assert.Null(alert.Header);
            Assert.Equal("Zapisano", alert.Content);
            Assert.False(alert.ShowCloseButton);
            Assert.True(alert.CanAutoClose);
            Assert.Null(alert.Sound);
            System.GC.KeepAlive(handler);
        }
    }
}
