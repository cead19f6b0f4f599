/*
 * Progress snapshot starting indeterminate at 0 percent with no status text; callers update all
 * three fields.
 */
namespace SollaVex.Business.Core
{
    public class ProgressReportModel
    {
        public ProgressReportModel()
        {
            IsIndeterminate = true;
            PercentageComplete = 0;
        }

        public int PercentageComplete { get; set; }
        public string StatusText { get; set; }
        public bool IsIndeterminate { get; set; }
    }
}
