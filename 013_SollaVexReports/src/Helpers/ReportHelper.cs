/*
 * Builds Telerik InstanceReportSource objects for two reports: a protocol report and a costs
 * report. Both methods resolve a primary and a secondary culture from the common program settings
 * the same way, then construct the report document with them. For the protocol report,
 * CreateReportSource also fills named report parameters from the print settings and the protocol.
 * It assembles the footer text line by line from the footer switches, and a Demo licence replaces
 * the header and licence texts.
 */
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Domain;
using SollaVex.Business.Dto;
using SollaVex.Language;
using SollaVex.Languages.Helpers;
using SollaVex.ReportsLibrary;
using StandardReport;
using System.Collections.Generic;
using System.Linq;
using Telerik.Reporting;


namespace SollaVex.Reports.Helpers {

    /// <summary>
    /// Builds Telerik report sources; the licence type defaults to Demo when a caller omits it.
    /// </summary>
    public static class ReportHelper {

        /// <summary>
        /// Tworzenie raportu z protokołu
        /// </summary>
        /// <param name="selectedProt"></param>
        /// <param name="appSettings"></param>
        /// <param name="licenseType"></param>
        /// <returns></returns>
        public static InstanceReportSource CreateReportSource(prot selectedProt, AppSettings appSettings, LicenseType licenseType = LicenseType.Demo) {

            // języki
            string language1 = LanguageHelper.LanguageToCulture(appSettings.Settings.ProgramSettings.ProgramCommonSettings.Language);
            // The second culture starts equal to the first, so both report languages match unless
            // the second language is switched on. appSettings down to ProgramCommonSettings is
            // dereferenced without null checks here, so it must be non-null.
            string language2 = LanguageHelper.LanguageToCulture(appSettings.Settings.ProgramSettings.ProgramCommonSettings.Language);
            if (appSettings.Settings.ProgramSettings.ProgramCommonSettings.LanguageSecondUse) {
                language2 = LanguageHelper.LanguageToCulture(appSettings.Settings.ProgramSettings.ProgramCommonSettings.LanguageSecond);
            }

            var instanceReportSource = new InstanceReportSource {
                ReportDocument = new MainReport(selectedProt, appSettings, language1, language2)        // utwórz instancję raportu
            };
            // The enum is passed as its integer value, because report parameters carry plain
            // values.
            instanceReportSource.Parameters.Add("licenseType", (int)licenseType);
            // When any link of these settings chains is null, the parameter value is null rather
            // than an exception.
            instanceReportSource.Parameters.Add("ReportHeaderShow", appSettings?.Settings?.ProgramSettings?.PrintSettings?.ActiveProfile?.ReportHeaderShow);
            instanceReportSource.Parameters.Add("PageSettingsMarginsLeft", appSettings?.Settings?.ProgramSettings?.PrintSettings?.MarginSettings?.LeftMargin);
            instanceReportSource.Parameters.Add("PageSettingsMarginsTop", appSettings?.Settings?.ProgramSettings?.PrintSettings?.MarginSettings?.TopMargin);
            instanceReportSource.Parameters.Add("PageSettingsMarginsRight", appSettings?.Settings?.ProgramSettings?.PrintSettings?.MarginSettings?.RightMargin);
            instanceReportSource.Parameters.Add("PageSettingsMarginsBottom", appSettings?.Settings?.ProgramSettings?.PrintSettings?.MarginSettings?.BottomMargin);
            // This is true only when the documents list exists and holds no entry with type_id -1
            // or -2. If selectedProt or documents is null, null == 0 yields false.
            instanceReportSource.Parameters.Add("HeaderPrintOnFirstPage", selectedProt?.documents?.Where((e) => e.type_id == -1 || e.type_id == -2)?.Count() == 0);

            // dodatnie tekstów do stopki
            string headerText = appSettings?.Settings?.ProgramSettings?.PrintSettings?.ActiveProfile?.HeaderText;
            // This is the licence line for licensed runs. In Demo, the text is overwritten further
            // down.
            string licenseText = string.Format("{0}: {1}", Resources.string_report_footer_license, appSettings.Settings.ProtonUser.UserName2);
            string footerText = "";

            // datum pomiaru
            if (appSettings?.Settings?.ProgramSettings?.PrintSettings?.FooterSettings?.PrintMeasDate == true) {
                // A newline is added only when earlier parts already wrote text, so the footer
                // never starts with an empty line.
                footerText = string.IsNullOrEmpty(footerText) ? footerText : footerText + "\n";
                footerText = string.Format("{0}{1} {2}", footerText, Resources.string_prots_measdate, selectedProt?.meas_date?.ToString(appSettings?.Settings?.ProgramSettings?.PrintSettings?.NumberingSettings?.MeasDateFormat));
            }

            if (appSettings?.Settings?.ProgramSettings?.PrintSettings?.FooterSettings?.PrintReportNumber == true) {
                footerText = string.IsNullOrEmpty(footerText) ? footerText : footerText + "\n";
                // Each enabled part becomes its own line, for example "<measdate label>
                // <date>\n<report label> <number>" when both switches are on.
                footerText = string.Format("{0}{1} {2}", footerText, Resources.string_report_reportname, selectedProt?.number_calc);
            }

            // A protocol with printformat 2 gets no page number or page count in its footer. Other
            // values, and a null protocol, do.
            if (selectedProt?.printformat != 2) {
                if (appSettings?.Settings?.ProgramSettings?.PrintSettings?.FooterSettings?.PrintPageNumber == true || appSettings?.Settings?.ProgramSettings?.PrintSettings?.FooterSettings?.PrintPageCount == true) {
                    footerText = string.IsNullOrEmpty(footerText) ? footerText : footerText + "\n";
                    if (appSettings?.Settings?.ProgramSettings?.PrintSettings?.FooterSettings?.PrintPageNumber == true) {
                        // The doubled braces produce a literal {PageNumber}, a Telerik embedded
                        // expression that is filled in when the report renders.
                        footerText = string.Format("{0}{1} {{PageNumber}}", footerText, Resources.string_report_footer_page_number);
                        if (appSettings?.Settings?.ProgramSettings?.PrintSettings?.FooterSettings?.PrintPageCount == true) {
                            // With both switches on, the result reads "<page label>
                            // {PageNumber}/{PageCount}".
                            footerText = string.Format("{0}/", footerText);
                        }
                    }
                    if (appSettings?.Settings?.ProgramSettings?.PrintSettings?.FooterSettings?.PrintPageCount == true) {
                        // With only the page count on, the count label is written instead, giving
                        // "<text> <count label> {PageCount}", which includes a leading space.
                        if (appSettings?.Settings?.ProgramSettings?.PrintSettings?.FooterSettings?.PrintPageNumber == false) {
                            footerText = string.Format("{0} {1} ", footerText, Resources.string_report_footer_page_count);
                        }
                        footerText = string.Format("{0}{{PageCount}}", footerText);
                    }
                }
            }

            // wersja demo
            if (licenseType == LicenseType.Demo) {
                // In Demo mode, the header from the active print profile is replaced by a fixed
                // sales notice.
                headerText = string.Format("{0}: {1}", Resources.string_report_footer_license_sellinfo, "SAMPLE VENDOR\nwww.vendor.example, sales@vendor.example, +00 00 000-00-00");
                // In Demo mode, the user's name is dropped, and the licence line shows the licence
                // info text followed by "!".
                licenseText = string.Format("{0}: {1}!", Resources.string_report_footer_license, Resources.string_report_footer_license_info);
            }

            // A missing profile header becomes an empty string. The licence and footer texts are
            // never null at this point.
            instanceReportSource.Parameters.Add("ReportHeaderText", headerText ?? string.Empty);
            instanceReportSource.Parameters.Add("ReportLicenseText", licenseText);
            instanceReportSource.Parameters.Add("ReportFooterText", footerText);
            return instanceReportSource;
        }

        /// <summary>
        /// Tworzenie raportu z kosztów
        /// </summary>
        /// <param name="items"></param>
        /// <param name="header"></param>
        /// <param name="summary"></param>
        /// <param name="appSettings"></param>
        /// <param name="licenseType"></param>
        /// <returns></returns>
        public static InstanceReportSource CreateReportCostsSource(List<CostCalcItem> items, string header, double summary, AppSettings appSettings, LicenseType licenseType = LicenseType.Demo) {

            // języki
            string language1 = LanguageHelper.LanguageToCulture(appSettings.Settings.ProgramSettings.ProgramCommonSettings.Language);
            // The costs report resolves the same two cultures as the protocol report, with the
            // same fallback to the primary language.
            string language2 = LanguageHelper.LanguageToCulture(appSettings.Settings.ProgramSettings.ProgramCommonSettings.Language);
            if (appSettings.Settings.ProgramSettings.ProgramCommonSettings.LanguageSecondUse) {
                language2 = LanguageHelper.LanguageToCulture(appSettings.Settings.ProgramSettings.ProgramCommonSettings.LanguageSecond);
            }

            // Unlike the protocol report, no report parameters are added here. Items, header,
            // summary and settings all go straight to the CostReport constructor.
            return new InstanceReportSource {
                ReportDocument = new CostReport(items, header, summary, appSettings, language1, language2)        // utwórz instancję raportu
            };
        }

    }

}
