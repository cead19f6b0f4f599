/*
 * Prints or exports one protocol's report when navigated to, with no visible preview.
 * OnNavigatedTo builds the report source through ReportHelper, then either renders it to a PDF,
 * XLS or RTF file in the configured export folder or sends it to a printer. It then appends one
 * line per request to LogList. IsNavigationTarget always returns true, so Prism keeps reusing the
 * same instance and LogList grows across requests.
 */
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Domain;
using SollaVex.Language;
using SollaVex.Reports.Helpers;
using System;
using System.Collections.ObjectModel;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using Telerik.Reporting;
using Telerik.Reporting.Processing;

namespace SollaVex.Reports.ViewModels
{
    public class ReportPrintViewModel : BindableBase, INavigationAware
    {
        private readonly AppSettings _appSettings;
        private readonly IEventAggregator _eventAggregator;
        private string _title = Resources.string_prots_print_report_title;
        /// <summary>
        /// Changed in place with Add, so the bound list updates through the collection's own change
        /// events rather than through the LogList setter.
        /// </summary>
        private ObservableCollection<string> _logList = new ObservableCollection<string>();

        public ReportPrintViewModel(AppSettings appSettings, IEventAggregator eventAggregator)
        {
            _appSettings = appSettings;
            _eventAggregator = eventAggregator;
        }

        public string Title
        {
            get { return _title; }
            set { SetProperty(ref _title, value); }
        }

        public ObservableCollection<string> LogList
        {
            get { return _logList; }
            set { SetProperty(ref _logList, value); }
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            string printerName = null;
            prot prot = null;
            try
            {
                PrinterSettings printerSettings = null;

                prot = navigationContext.Parameters.GetValue<prot>("selectedProt");

                // Pro unless the caller passes licenseType, as in the preview view model.
                LicenseType licenseType = LicenseType.Pro;
                if (navigationContext.Parameters.ContainsKey("licenseType"))
                {
                    licenseType = navigationContext.Parameters.GetValue<LicenseType>("licenseType");
                }

                InstanceReportSource reportSource = ReportHelper.CreateReportSource(prot, _appSettings, licenseType);

                if (navigationContext.Parameters.ContainsKey("printerSettings"))
                {
                    printerSettings = navigationContext.Parameters.GetValue<PrinterSettings>("printerSettings");
                    if (printerSettings != null)
                    {
                        // Only a caller-supplied settings object gets the document name as its
                        // print file name; a newly created one keeps its defaults.
                        printerSettings.PrintFileName = reportSource.ReportDocument.DocumentName;
                    }
                }

                if (printerSettings == null)
                {
                    // A new PrinterSettings targets the system default printer.
                    printerSettings = new PrinterSettings();
                }

                var rep = new ReportProcessor();
                if (navigationContext.Parameters.ContainsKey("export"))
                {
                    var exportMode = navigationContext.Parameters.GetValue<string>("export");
                    
                    var fileName = navigationContext.Parameters.GetValue<string>("fileName");

                    // The match is exact and case-sensitive, so "pdf" or "DOCX" renders nothing.
                    // printerName then stays null, yet the processed line is still logged.
                    if (new string[] { "PDF", "XLS", "RTF" }.Contains(exportMode))
                    {
                        // The report is rendered before the folder check, so when the folder is
                        // missing the rendered bytes are discarded.
                        var result = rep.RenderReport(exportMode, reportSource, null);
                        var dir = _appSettings.Settings.ProgramSettings.FoldersSettings.ExportFolder;
                        // If the export folder does not exist, nothing is written, even when the
                        // caller supplied a full fileName.
                        if (Directory.Exists(dir))
                        {
                            if (string.IsNullOrEmpty(fileName))
                            {
                                // Example: folder Exports, document name Report1 and mode PDF give
                                // Exports\Report1.pdf.
                                fileName = Path.Combine(dir, result.DocumentName);
                                fileName = Path.ChangeExtension(fileName, exportMode.ToLower());
                            }
                            printerName = exportMode;

                            // FileMode.Create overwrites an existing file of the same name.
                            using (var fs = new FileStream(fileName, FileMode.Create))
                            {
                                fs.Write(result.DocumentBytes, 0, result.DocumentBytes.Length);
                            }
                        }
                    }
                }
                else
                {
                    // Taken from the settings before printing, so the log line names the target
                    // printer.
                    printerName = printerSettings.PrinterName;
                    rep.PrintReport(reportSource, printerSettings);
                }

                // Added after either branch, including exports that wrote nothing.
                _logList.Add($"Przetworzone protokół {prot?.number_calc} {prot?.object_description} na {printerName}");
            }
            catch (Exception ex)
            {
                // A print or export that fails is logged; with no protocol there is nothing to log.
                if (prot != null)
                    _logList.Add(ex.Message);
            }
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }
    }
}
