/*
 * Opens report views through Prism region navigation. Each method packs the license type, the
 * prot's id, its print format and the prot itself into NavigationParameters, then asks the region
 * manager to show a view in "ContentRegion". Preview goes to "ReportPreview". Printing and
 * exporting both go to "ReportPrint" and differ only in the extra keys they add.
 */
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Domain;
using Prism.Regions;
using System;
using System.Drawing.Printing;

namespace SollaVex.Prots.Helpers
{
    public static class PrintHelper
    {
        public static void PrintPreview(IRegionManager regionManager, prot selectedProt, LicenseType licenseType)
        {
            // Any exception from building the parameters or from RequestNavigate is caught and
            // ignored, so the caller gets no sign that the request failed.
            try
            {
                NavigationParameters parameters = new NavigationParameters();
                parameters.Add("licenseType", licenseType);
                // With a null prot, the null-conditional passes null for id here and for
                // printFormat below instead of throwing.
                parameters.Add("id", selectedProt?.id);
                parameters.Add("printFormat", selectedProt?.printformat);
                parameters.Add("selectedProt", selectedProt);
                regionManager.RequestNavigate("ContentRegion", "ReportPreview", parameters);
            }
            catch (Exception)
            {
            }
        }

        public static void Print(IRegionManager regionManager, prot selectedProt, LicenseType licenseType, PrinterSettings printerSettings)
        {
            try
            {
                NavigationParameters parameters = new NavigationParameters();
                parameters.Add("licenseType", licenseType);
                parameters.Add("id", selectedProt?.id);
                parameters.Add("printFormat", selectedProt?.printformat);
                parameters.Add("selectedProt", selectedProt);
                parameters.Add("printerSettings", printerSettings);
                regionManager.RequestNavigate("ContentRegion", "ReportPrint", parameters);
            }
            catch (Exception)
            {
            }
        }

        public static void Export(IRegionManager regionManager, prot selectedProt, LicenseType licenseType, string format, string fileName)
        {
            try
            {
                NavigationParameters parameters = new NavigationParameters();
                parameters.Add("licenseType", licenseType);
                parameters.Add("id", selectedProt?.id);
                parameters.Add("printFormat", selectedProt?.printformat);
                parameters.Add("selectedProt", selectedProt);
                // Export uses the same view as Print; the "export" format and the "fileName" keys
                // are all that mark this request as an export.
                parameters.Add("export", format);
                parameters.Add("fileName", fileName);
                regionManager.RequestNavigate("ContentRegion", "ReportPrint", parameters);
            }
            catch (Exception)
            {
            }
        }
    }
}
