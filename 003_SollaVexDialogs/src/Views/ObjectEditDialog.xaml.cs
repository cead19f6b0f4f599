/*
 * Code-behind for an edit dialog that fills the next-date picker with the test date plus the
 * number of months picked in the period combo box.
 */
using System;
using System.Windows.Controls;

namespace SollaVex.Dialogs.Views
{
    public partial class ObjectEditDialog
    {
        public ObjectEditDialog()
        {
            InitializeComponent();
        }

        private void TestPeriodComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (testDatePicker.SelectedDate != null && testPeriodComboBox.SelectedValue != null)
            {
                var tDate = testDatePicker.SelectedDate ?? DateTime.Now;
                // The combo box's selected value must be a boxed int, or this cast throws.
                var tMonths = (int)testPeriodComboBox.SelectedValue;
                // AddMonths keeps the day where it can and clamps it otherwise, so 31 January plus
                // 1 month gives the last day of February.
                var nDate = tDate.AddMonths(tMonths);

                nextDatePicker.SelectedDate = nDate;
            }
        }
    }
}
