/*
 * Builds a Telerik sub-report in code, with a report header holding the location parameter and a
 * detail section that shows three things per data row. These are the description (left empty when
 * noprint is 1), the details converted from RTF to HTML, and a picture bound to the link field.
 * The constructor lays out all items once. Init must then be called to bind the data source and to
 * decide whether the header starts a new page. FirstDocReport reuses the protected sections to
 * hide the detail instead.
 */
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Domain;
using SollaVex.Business.Helpers;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace SollaVex.ReportsLibrary.SubReports
{
    /// <summary>
    /// Document pages of a protocol (DocDataSource records): the location, then per document its
    /// description (unless noprint), its text and its image.
    /// </summary>
    public class DocReport : Report
    {
        /// <summary>
        /// Protected so that derived reports such as FirstDocReport can change the header's page
        /// break or the detail's visibility after construction.
        /// </summary>
        protected readonly ReportHeaderSection reportHeader = new ReportHeaderSection();
        protected readonly DetailSection detail = new DetailSection();

        /// <summary>
        /// width is taken in millimetres and every item spans all of it; item heights are fixed 0.5
        /// cm rows stacked at 0, 0.5 and 1 cm in the detail.
        /// </summary>
        public DocReport(PrintPlaceType printPlaceType, double width = 160.0)
        {
            Name = $"DocReport_{printPlaceType}";
            Width = Unit.Mm(width);
            foreach (var name in new[] { "location", "type", "pageBreak" })
            {
                // AllowNull lets callers leave location, type or pageBreak unset; of the three,
                // Init reads only pageBreak.
                ReportParameters.Add(new ReportParameter { Name = name, AllowNull = true });
            }

            reportHeader.Items.Add(new TextBox { Name = "LocationTextBox", Value = "= Parameters.location.Value", StyleName = "ProtPoint", Size = new SizeU(Width, Unit.Cm(0.5)) });
            var description = new TextBox { Name = "DescriptionTextBox", Value = "= IIf(Fields.noprint = 1, null, Fields.description)", StyleName = "ProtTableTitleText", Size = new SizeU(Width, Unit.Cm(0.5)) };
            var text = new HtmlTextBox { Name = "DetailsHtmlTextBox", Value = "= Proton.RtfToHtmlConvert(Fields.details)", StyleName = "ProtStandardText", Location = new PointU(Unit.Cm(0), Unit.Cm(0.5)), Size = new SizeU(Width, Unit.Cm(0.5)) };
            var picture = new PictureBox { Name = "LinkPictureBox", Sizing = ImageSizeMode.ScaleProportional, Location = new PointU(Unit.Cm(0), Unit.Cm(1)), Size = new SizeU(Width, Unit.Cm(0.5)) };
            picture.Bindings.Add(new Binding("Value", "= Fields.link"));
            // A row whose pagebreaks field is 1 starts on a new page, independent of the header
            // break that Init sets.
            detail.Bindings.Add(new Binding("PageBreak", "= IIf(Fields.pagebreaks = 1, PageBreak.Before, PageBreak.None)"));
            detail.Items.AddRange(new ReportItemBase[] { description, text, picture });
            Items.AddRange(new ReportItemBase[] { reportHeader, detail });
        }

        /// <summary>
        /// Binds the documents; the page breaks before them when the node, the location's group
        /// (pageBreak parameter) or, after the first result, the protocol asks for it.
        /// </summary>
        public void Init(DataSource dataSource, prot selectedProt, AppSettings appSettings, prot_struct protStruct, bool isFirstResult)
        {
            DataSource = dataSource;
            // The node's break always applies, the protocol's only when this is not the first
            // result; e.g. protStruct null, selectedProt.pagebreaks 1 and isFirstResult true gives
            // false.
            bool pageBreak = protStruct?.pagebreaks == 1 || (selectedProt?.pagebreaks == 1 && !isFirstResult);
            foreach (var parameter in ReportParameters)
            {
                // Only a boxed int equal to 1 counts, so a 1 held as long or string leaves the
                // flag unchanged; the parameter can turn the break on but never off.
                if (parameter.Name == "pageBreak" && parameter.Value is int value && value == 1)
                {
                    pageBreak = true;
                }
            }
            reportHeader.PageBreak = pageBreak ? PageBreak.Before : PageBreak.None;
        }
    }
}
