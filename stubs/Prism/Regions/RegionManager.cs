// Stand-in for Prism's region manager (Prism is not served here): keeps the named regions and
// creates a region for each ContentControl given a RegionName, registering it with the region
// manager set on it or on its nearest ancestor.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Prism.Regions
{
    public interface IRegionCollection
    {
        IRegion this[string regionName] { get; }

        bool Remove(string regionName);
    }

    public interface IRegionManager
    {
        IRegionCollection Regions { get; }

        void RequestNavigate(string regionName, string source, NavigationParameters navigationParameters);
    }

    public class RegionManager : IRegionManager
    {
        public static readonly DependencyProperty RegionNameProperty = DependencyProperty.RegisterAttached(
            "RegionName", typeof(string), typeof(RegionManager), new PropertyMetadata(null, OnRegionNameChanged));

        public static readonly DependencyProperty RegionManagerProperty = DependencyProperty.RegisterAttached(
            "RegionManager", typeof(IRegionManager), typeof(RegionManager), new PropertyMetadata(null, OnRegionManagerChanged));

        private static readonly DependencyProperty HostedRegionProperty = DependencyProperty.RegisterAttached(
            "HostedRegion", typeof(Region), typeof(RegionManager), new PropertyMetadata(null));

        /// <summary>Hosts given a name whose region manager was not yet found.</summary>
        private static readonly List<WeakReference> PendingHosts = new List<WeakReference>();

        private readonly RegionCollection _regions = new RegionCollection();

        public IRegionCollection Regions
        {
            get
            {
                UpdateRegions();
                return _regions;
            }
        }

        public static string GetRegionName(DependencyObject element) => (string)element.GetValue(RegionNameProperty);

        public static void SetRegionName(DependencyObject element, string value) => element.SetValue(RegionNameProperty, value);

        public static IRegionManager GetRegionManager(DependencyObject element) => (IRegionManager)element.GetValue(RegionManagerProperty);

        public static void SetRegionManager(DependencyObject element, IRegionManager value) => element.SetValue(RegionManagerProperty, value);

        public void RequestNavigate(string regionName, string source, NavigationParameters navigationParameters)
        {
            Regions[regionName].RequestNavigate(source, navigationParameters);
        }

        /// <summary>Registers the regions of named hosts that can now reach a region manager.</summary>
        private static void UpdateRegions()
        {
            foreach (var reference in PendingHosts.ToList())
            {
                if (!(reference.Target is ContentControl host))
                    PendingHosts.Remove(reference);
                else if (TryRegister(host))
                    PendingHosts.Remove(reference);
            }
        }

        private static void OnRegionNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Only ContentControl hosts get a region; a RegionName on any other element is
            // ignored, whereas Prism also builds regions on ItemsControl and Selector hosts.
            if (!(d is ContentControl host) || string.IsNullOrEmpty(e.NewValue as string))
                return;
            host.SetValue(HostedRegionProperty, new Region((string)e.NewValue, host));
            if (!TryRegister(host))
                PendingHosts.Add(new WeakReference(host));
        }

        private static void OnRegionManagerChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) => UpdateRegions();

        private static bool TryRegister(ContentControl host)
        {
            if (!(FindRegionManager(host) is RegionManager manager))
                return false;
            // A second region under a name already registered replaces the first here, whereas
            // Prism's region collection throws an ArgumentException on a duplicate name.
            manager._regions.Add((Region)host.GetValue(HostedRegionProperty));
            return true;
        }

        private static IRegionManager FindRegionManager(DependencyObject element)
        {
            while (element != null)
            {
                var manager = GetRegionManager(element);
                if (manager != null)
                    return manager;
                element = LogicalTreeHelper.GetParent(element)
                    ?? (element is Visual || element is System.Windows.Media.Media3D.Visual3D ? VisualTreeHelper.GetParent(element) : null);
            }
            return null;
        }

        private class RegionCollection : IRegionCollection
        {
            private readonly Dictionary<string, IRegion> _byName = new Dictionary<string, IRegion>();

            public IRegion this[string regionName] => _byName.TryGetValue(regionName, out var region)
                ? region
                : throw new KeyNotFoundException($"The region manager does not contain the region '{regionName}'.");

            /// <summary>A region registered under a name already taken replaces the earlier one.</summary>
            public void Add(IRegion region) => _byName[region.Name] = region;

            public bool Remove(string regionName) => _byName.Remove(regionName);
        }
    }
}
