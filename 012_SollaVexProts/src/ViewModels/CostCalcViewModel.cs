using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Regions;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Dto;
using SollaVex.Business.Helpers;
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
        private readonly AppSettings _appSettings;
        private string _header = Resources.string_common_cost;
        private double _summary;

        public CostCalcViewModel(IRegionManager regionManager, AppSettings appSettings)
        {
            _regionManager = regionManager;
            _appSettings = appSettings;
        }

        public string Title => Resources.string_common_cost;

        public List<int> ProtIds { get; private set; } = new List<int>();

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
            param.Add("licenseType", LicenseHelper.GetLicenseType(_appSettings?.Settings?.ProtonUser));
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
            ProtIds = navigationContext.Parameters.GetValue<List<int>>("items") ?? new List<int>();
            Items.Clear();
            foreach (var id in ProtIds)
                Items.Add(new CostCalcItem());
            RaisePropertyChanged(nameof(ProtIds));
        }
    }
}
