using System.Windows.Controls;

namespace SollaVex.Reports.Views
{
    /// <summary>
    /// Interaction logic for ReportPrint.xaml
    /// </summary>
    public partial class ReportPrint : UserControl
    {
        /// <summary>
        /// Prism wires the view model through AutoWireViewModel in the XAML.
        /// </summary>
        public ReportPrint()
        {
            InitializeComponent();
        }
    }
}
