// Stand-in for Prism's regions (Prism is not served here): a named ContentControl that shows one
// active view out of the views navigated to, with the navigation protocol of INavigationAware,
// IConfirmNavigationRequest and IRegionMemberLifetime.
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Prism.Mvvm;

namespace Prism.Regions
{
    public interface IRegion
    {
        string Name { get; }

        IEnumerable<object> ActiveViews { get; }

        void Remove(object view);

        void RequestNavigate(string source, NavigationParameters navigationParameters);
    }

    public class Region : IRegion
    {
        private readonly List<object> _views = new List<object>();
        private readonly ContentControl _host;

        public Region(string name, ContentControl host)
        {
            Name = name;
            _host = host;
        }

        public string Name { get; }

        public IEnumerable<object> ActiveViews => _host.Content == null ? Enumerable.Empty<object>() : new[] { _host.Content };

        public void Remove(object view)
        {
            _views.Remove(view);
            if (ReferenceEquals(_host.Content, view))
                _host.Content = null;
        }

        public void RequestNavigate(string source, NavigationParameters navigationParameters)
        {
            var context = new NavigationContext(navigationParameters);
            var confirm = Participants<IConfirmNavigationRequest>(_host.Content).FirstOrDefault();
            // Only the first participant is asked, the view before its view model, whereas Prism
            // asks both in turn; a refusal just ends the request.
            if (confirm != null)
                confirm.ConfirmNavigationRequest(context, go => { if (go) Navigate(source, context); });
            else
                Navigate(source, context);
        }

        private void Navigate(string source, NavigationContext context)
        {
            var target = _views.FirstOrDefault(v => v.GetType().Name == source
                && Participants<INavigationAware>(v).All(p => p.IsNavigationTarget(context)));
            if (target == null)
            {
                target = ViewModelLocator.ResolveView(source);
                _views.Add(target);
            }

            var previous = _host.Content;
            if (previous != null && !ReferenceEquals(previous, target))
            {
                foreach (var p in Participants<INavigationAware>(previous))
                    p.OnNavigatedFrom(context);
                // Only IRegionMemberLifetime is consulted; Prism also honours a
                // RegionMemberLifetime attribute on the view or view model.
                if (!Participants<IRegionMemberLifetime>(previous).All(p => p.KeepAlive))
                    _views.Remove(previous);
            }

            _host.Content = target;
            foreach (var p in Participants<INavigationAware>(target))
                p.OnNavigatedTo(context);
        }

        /// <summary>The view and its view model, where they implement T.</summary>
        private static IEnumerable<T> Participants<T>(object view) where T : class
        {
            if (view is T v)
                yield return v;
            if (view is FrameworkElement element && element.DataContext is T m && !ReferenceEquals(m, view))
                yield return m;
        }
    }
}
