using Telerik.Reporting.Drawing;

namespace SollaVex.ReportsLibrary.Model
{
    /// <summary> Represents a user that created a report. </summary>
    public class ReportUser
    {
        /// <summary> The user's name and lastname. </summary>
        public string Description { get; set; }

        /// <summary> The stamp path. </summary>
        public string StampPath { get; set; }

        /// <summary> Optional Height of the stamp. </summary>
        public Unit StampHeight { get; set; }

        /// <summary> Optional Width of the stamp. </summary>
        public Unit StampWidth { get; set; }
    }
}
