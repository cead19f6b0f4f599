using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Regions;
using SollaVex.Business.Dto;
using SollaVex.Language;

namespace SollaVex.Prots.ViewModels
{
    /// <summary>
    /// The cost calculation of the protocols picked in the list (their ids come as "items"): one
    /// cost line per protocol, a header and a sum, shown as the cost report in "ReportPreview".
    /// </summary>
    public class CostCalcViewModel : BindableBase, INavigationAware
    {
        private readonly IRegionManager _regionManager;
        private string _header = Resources.string_common_cost;
        private double _summary;

        public CostCalcViewModel(IRegionManager regionManager)
        {
            _regionManager = regionManager;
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
            _regionManager.RequestNavigate("ContentRegion", "ReportPreview", param);
        }));

        private DelegateCommand _closeCommand;
        public DelegateCommand CloseCommand => _closeCommand ?? (_closeCommand = new DelegateCommand(() =>
            _regionManager.RequestNavigate("ContentRegion", "ProtsList", new NavigationParameters())));

        public bool IsNavigationTarget(NavigationContext navigationContext) => false;

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            Items.Clear();
            foreach (var id in navigationContext.Parameters.GetValue<List<int>>("items") ?? new List<int>())
                Items.Add(new CostCalcItem());
        }
    }
}
