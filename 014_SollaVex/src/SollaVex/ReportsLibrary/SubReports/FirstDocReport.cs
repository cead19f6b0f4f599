using SollaVex.Business.Helpers;
using Telerik.Reporting;

namespace SollaVex.ReportsLibrary.SubReports
{
    /// <summary>
    /// The documents printed before the protocol (title pages); nothing shows when there are none.
    /// </summary>
    public class FirstDocReport : DocReport
    {
        public FirstDocReport(PrintPlaceType printPlaceType, double width = 160.0)
            : base(printPlaceType, width)
        {
        }

        public void Init(DataSource dataSource, bool noDocuments)
        {
            DataSource = dataSource;
            detail.Visible = !noDocuments;
        }
    }
}
