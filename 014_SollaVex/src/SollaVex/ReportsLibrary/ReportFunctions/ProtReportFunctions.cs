using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Domain;
using SollaVex.Business.Helpers;
using SollaVex.Language;
using SollaVex.ReportsLibrary.ExternalTools;
using System;
using System.Globalization;
using System.Linq;
using System.Net;
using Telerik.Reporting.Expressions;
using Telerik.Windows.Documents.FormatProviders.Rtf;

namespace SollaVex.ReportsLibrary.ReportFunctions
{
    /// <summary>
    /// The "Proton" functions the reports' expressions call, and the context the report being built
    /// sets for them (static: the most recently built report's values are the ones they see).
    /// </summary>
    public static class ProtReportFunctions
    {
        public static string Lang1;
        public static string Lang2;
        public static bool PrintToc;
        public static string MeasDateFormat;
        public static string AttachmentsFolder;
        public static TempFiles TempFiles;
        public static prot SelectedProt;
        public static AppSettings AppSettings;
        public static bool showMeters;

        /// <summary>
        /// The text of the resource in the first language, followed by " / " and the second language's
        /// text when a different second language is set.
        /// </summary>
        [Function(Category = "Proton", Namespace = "Proton")]
        public static string GetTranslated(string key)
        {
            return Translate(key, Lang1, Lang2);
        }

        public static string Translate(string key, string lang1, string lang2)
        {
            string text1 = Resources.ResourceManager.GetString(key, string.IsNullOrEmpty(lang1) ? null : new CultureInfo(lang1)) ?? key;
            if (string.IsNullOrEmpty(lang2) || lang2 == lang1)
            {
                return text1;
            }
            string text2 = Resources.ResourceManager.GetString(key, new CultureInfo(lang2)) ?? key;
            return text2 == text1 ? text1 : $"{text1} / {text2}";
        }

        /// <summary>
        /// The numbered title of a part of the protocol. Points 1 to 4 (customer, object, conditions,
        /// measurement date) and 5 (meters, when there are any) come first; the extended format prints
        /// the decision block before the results.
        /// </summary>
        [Function(Category = "Proton", Namespace = "Proton")]
        public static string GetPointNumber(string point, int? printFormat)
        {
            if (point == "POINT_NO_TOC")
            {
                return GetTranslated(nameof(Resources.string_report_toc));
            }
            var points = new[] { "POINT_NO_RESULTS", "POINT_NO_DECISION", "POINT_NO_NEXTDATES", "POINT_NO_USERS", "POINT_NO_NOTES" };
            var titles = new[] { nameof(Resources.string_prots_results), nameof(Resources.string_prots_decision), nameof(Resources.string_prots_nextdates), nameof(Resources.string_prots_users), nameof(Resources.string_prots_notes) };
            int index = Array.IndexOf(points, point);
            string title = GetTranslated(titles[index]);
            if (printFormat == (int)PrintFormatType.PrintFormatExtended)
            {
                index = (index + points.Length - 1) % points.Length;
            }
            return $"{index + (showMeters ? 6 : 5)}. {title}";
        }

        /// <summary>
        /// The page header: the active print profile's header text, else the customer and the object.
        /// </summary>
        [Function(Category = "Proton", Namespace = "Proton")]
        public static string GetHeaderText(string customer, string objectDescription)
        {
            string header = AppSettings?.Settings?.ProgramSettings?.PrintSettings?.ActiveProfile?.HeaderText;
            return string.IsNullOrEmpty(header) ? $"{customer}\n{objectDescription}" : header;
        }

        /// <summary>
        /// RTF text (notes) as simple HTML: its paragraphs joined by line breaks. Plain text is kept.
        /// </summary>
        [Function(Category = "Proton", Namespace = "Proton")]
        public static string RtfToHtmlConvert(string rtf)
        {
            if (string.IsNullOrEmpty(rtf))
            {
                return rtf;
            }
            var paragraphs = rtf.TrimStart().StartsWith("{\\rtf")
                ? new RtfFormatProvider().Import(rtf).Sections.SelectMany(s => s.Paragraphs)
                : rtf.Replace("\r", string.Empty).Split('\n');
            return string.Join("<BR>", paragraphs.Select(WebUtility.HtmlEncode));
        }

        [Function(Category = "Proton", Namespace = "Proton")]
        public static string FormatMeasDate(DateTime? measDate)
        {
            return measDate?.ToString(string.IsNullOrEmpty(MeasDateFormat) ? "yyyy-MM-dd" : MeasDateFormat);
        }

        /// <summary>
        /// Drops a leading symbol ("RO - Resistance" gives "Resistance") when the separator stands
        /// within the first ten characters.
        /// </summary>
        [Function(Category = "Proton", Namespace = "Proton")]
        public static string RemoveSymbolFromTitle(string title)
        {
            if (string.IsNullOrEmpty(title))
            {
                return title;
            }
            string separator = " - ";
            int p = title.IndexOf(separator);
            return (p > 0 && p < 10) ? title.Substring(p + separator.Length) : title;
        }
    }
}
