/*
 * Drives the report preview screen. On navigation it builds a Telerik report source for either one
 * protocol or a list of cost items, and exposes it to the view with a title and zoom defaults.
 * IsNavigationTarget lets Prism reuse an open preview only for the same positive protocol id, and
 * clears the old report first so OnNavigatedTo can load the new one. The MyReportSource setter
 * raises no change notification, so every assignment is followed by an explicit
 * RaisePropertyChanged. CloseCommand removes the active view from ContentRegion, and Dispose
 * releases the report source.
 */
using Prism.Commands;
using Prism.Common;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Domain;
using SollaVex.Business.Dto;
using SollaVex.Language;
using SollaVex.Reports.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Telerik.Reporting;
using Telerik.ReportViewer.Wpf;

namespace SollaVex.Reports.ViewModels
{
    public class ReportPreviewViewModel : BindableBase, INavigationAware, IConfirmNavigationRequest, IDisposable
    {
        private readonly AppSettings _appSettings;
        private readonly IRegionManager _regionManager;
        private DelegateCommand _closeCommand;
        private DelegateCommand _closingCommand;
        private int _id;
        private ReportSource _myReportSource;
        private Visibility _closeButtonVisibility;
        public ReportPreviewViewModel(AppSettings appSettings, IRegionManager regionManager)
        {
            _appSettings = appSettings;
            _regionManager = regionManager;
        }
        public DelegateCommand CloseCommand => _closeCommand ?? (_closeCommand = new DelegateCommand(ExecuteCloseCommand));
        /// <summary>
        /// Removes whichever view is first among ContentRegion's active views, which need not be
        /// this preview. With no active view it does nothing.
        /// </summary>
        private void ExecuteCloseCommand()
        {
            var view = _regionManager.Regions["ContentRegion"].ActiveViews.FirstOrDefault();
            if (view != null)
            {
                _regionManager.Regions["ContentRegion"].Remove(view);
            }
        }

        public DelegateCommand ClosingCommand => _closingCommand ?? (_closingCommand = new DelegateCommand(ExecuteClosingCommand));
        private void ExecuteClosingCommand() { }

        /// <summary>
        /// Placeholder title until OnNavigatedTo replaces it with the preview caption.
        /// </summary>
        private string _title = Resources.string_prots_common_edit;
        public string Title
        {
            get { return _title; }
            set { SetProperty(ref _title, value); }
        }

        public int Id
        {
            get { return _id; }
            set { SetProperty(ref _id, value); }
        }

        public ReportSource MyReportSource
        {
            get { return _myReportSource; }
            set
            {
                if (_myReportSource != value)
                {
                    _myReportSource = value;
                }
            }
        }

        public Visibility CloseButtonVisibility
        {
            get { return _closeButtonVisibility; }
            set { SetProperty(ref _closeButtonVisibility, value); }
        }

        /// <summary>
        /// Read from the print preview settings, falling back to PageWidth when the settings object
        /// or any link in the chain is null. There is no change notification, so the view gets the
        /// value current when it binds.
        /// </summary>
        public ZoomMode ZoomMode => _appSettings?.Settings?.ProgramSettings?.PrintSettings?.PrintPreviewSettings?.ZoomMode ?? ZoomMode.PageWidth;

        /// <summary>
        /// Same chain as ZoomMode, with a fallback of 100 percent.
        /// </summary>
        public double ZoomPercent => _appSettings?.Settings?.ProgramSettings?.PrintSettings?.PrintPreviewSettings?.ZoomPercent ?? 100;

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            var id = navigationContext?.Parameters.GetValue<int>("id") ?? -1;
            // True only for a positive id equal to the stored one. With _id 5, a request for 5
            // reuses this view, while 7 or 0 do not, so Prism creates another preview. A cost
            // preview keeps _id at 0 and is therefore never reused.
            if (id <= 0 || (id > 0 && id != _id))
            {
                return false;
            }

            // Drops the previous report before OnNavigatedTo builds the next one, so the viewer
            // stops showing the old document.
            MyReportSource = null;
            RaisePropertyChanged("MyReportSource");

            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Any exception from reading parameters or building a report is caught and dropped.
            // MyReportSource is then left as it was, which after a reuse is the null set by
            // IsNavigationTarget.
            try
            {
                // A protocol takes precedence: the cost branch runs only when selectedProt is
                // absent, and with neither key nothing changes.
                if (navigationContext.Parameters.ContainsKey("selectedProt"))
                {
                    var prot = navigationContext.Parameters.GetValue<prot>("selectedProt");
                    // Stored in the field, bypassing the Id setter, so no change is raised for Id.
                    _id = navigationContext?.Parameters.GetValue<int>("id") ?? -1;
                    // With a null protocol, the null-conditional parts print as empty, leaving the
                    // caption followed by a bare #.
                    Title = $"{Resources.string_prots_common_preview} #{prot?.number_calc} {prot?.object_description}";

                    // Pro is used when the caller passes no license type. The cost report
                    // always uses Pro.
                    LicenseType licenseType = LicenseType.Pro;
                    if (navigationContext.Parameters.ContainsKey("licenseType"))
                    {
                        licenseType = navigationContext.Parameters.GetValue<LicenseType>("licenseType");
                    }

                    MyReportSource = ReportHelper.CreateReportSource(prot, _appSettings, licenseType);
                    RaisePropertyChanged("MyReportSource");
                }
                else if (navigationContext.Parameters.ContainsKey("selectedCosts"))
                {
                    // Header and summary go straight to the cost report, and _id is left unchanged
                    // in this branch.
                    var selectedCosts = navigationContext.Parameters.GetValue<List<CostCalcItem>>("selectedCosts");
                    var header = navigationContext.Parameters.GetValue<string>("header");
                    var summary = navigationContext.Parameters.GetValue<double>("summary");
                    Title = $"{Resources.string_prots_common_preview} {Resources.string_common_cost}";

                    MyReportSource = ReportHelper.CreateReportCostsSource(selectedCosts, header, summary, _appSettings, LicenseType.Pro);
                    RaisePropertyChanged("MyReportSource");
                }
            }
            catch (Exception)
            {
            }
        }

        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // Never blocks navigation away from the preview.
            continuationCallback(true);
        }

        public void Dispose()
        {
            // Clearing the source and notifying lets the bound viewer release the report.
            MyReportSource = null;
            RaisePropertyChanged("MyReportSource");
        }
    }
}
