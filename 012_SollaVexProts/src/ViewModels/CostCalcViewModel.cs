/*
 * Builds the cost lines each time the view is navigated to and keeps Summary equal to the sum of
 * their values as they are edited. Lines, header and sum are then handed to the report preview as
 * navigation parameters.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Regions;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Core;
using SollaVex.Business.Dto;
using SollaVex.Business.Helpers;
using SollaVex.Business.ProtDefinition;
using SollaVex.Data.Helpers;
using SollaVex.Infrastructure.Async;
using SollaVex.Language;

namespace SollaVex.Prots.ViewModels
{
    /// <summary>
    /// The cost calculation of the protocols picked in the list (their ids come as "items"): one
    /// cost line per measurement kind (its rows counted over the protocols, times the unit price the
    /// user enters), a header and the sum of the values, shown as the cost report in "ReportPreview".
    /// </summary>
    public class CostCalcViewModel : BindableBase, INavigationAware
    {
        private readonly IRegionManager _regionManager;
        private readonly ProtonConnection _protonConnection;
        private string _header = Resources.string_common_cost;
        private double _summary;

        public CostCalcViewModel(IRegionManager regionManager, AppSettings appSettings)
        {
            _regionManager = regionManager;
            // The connection is chosen once, at construction; when settings are missing, GetActive
            // receives null.
            _protonConnection = ProtonConnectionHelper.GetActive(appSettings?.Settings?.LastConnections);
        }

        public string Title => Resources.string_common_cost;

        public ObservableCollection<CostCalcItem> Items { get; } = new ObservableCollection<CostCalcItem>();

        public string Header
        {
            get => _header;
            set => SetProperty(ref _header, value);
        }

        public double Summary
        {
            get => _summary;
            set => SetProperty(ref _summary, value);
        }

        private DelegateCommand _previewCommand;
        public DelegateCommand PreviewCommand => _previewCommand ?? (_previewCommand = new DelegateCommand(() =>
        {
            var param = new NavigationParameters();
            param.Add("selectedCosts", Items.ToList());
            param.Add("header", Header);
            param.Add("summary", Summary);
            // ToList hands over a new list holding the same line objects, so later adds or
            // removals in Items do not reach the preview.
            _regionManager.RequestNavigate("ContentRegion", "ReportPreview", param);
        }));

        private DelegateCommand _closeCommand;
        public DelegateCommand CloseCommand => _closeCommand ?? (_closeCommand = new DelegateCommand(() =>
            _regionManager.RequestNavigate("ContentRegion", "ProtsList", new NavigationParameters())));

        /// <summary>
        /// Returning false makes the region create a new view model for each navigation here, not
        /// reuse this one.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext) => false;

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            Items.Clear();
            var kinds = new List<int?>();
            foreach (var id in navigationContext.Parameters.GetValue<List<int>>("items") ?? new List<int>())
            {
                // Protocols are loaded one at a time and synchronously through RunSync inside the
                // navigation callback; an id whose protocol comes back null adds nothing.
                var prot = AsyncHelpers.RunSync(() => DataHelper.GetSelectedProtAsync(id, _protonConnection));
                // One entry is added per measured value, carrying its node's type: a node of type
                // 3 with four m_values adds 3 four times.
                kinds.AddRange(prot?.prot_struct.SelectMany(s => s.m_values.Select(v => s.type)) ?? Enumerable.Empty<int?>());
            }
            foreach (var kind in kinds.GroupBy(k => k))
            {
                // Grouping counts those entries per type, so the example gives count 4 for type 3.
                // A null type forms its own group and is described as type 0.
                var item = new CostCalcItem { description = ProtKindLang.GetDescription(kind.Key.GetValueOrDefault()), count = kind.Count() };
                // Any property change on a line sums all lines again, so editing one value updates
                // Summary.
                item.PropertyChanged += (s, e) => Summary = Items.Sum(i => i.value);
                Items.Add(item);
            }
            // Set once after the loop, because the handlers fire only on later changes; with no
            // ids, Items is empty and Summary is 0.
            Summary = Items.Sum(i => i.value);
        }
    }
}
