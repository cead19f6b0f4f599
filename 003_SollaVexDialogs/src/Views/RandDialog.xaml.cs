/*
 * Code-behind for a dialog that puts keyboard focus in its base-value field as soon as the control
 * has loaded.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace SollaVex.Dialogs.Views
{
    public partial class RandDialog
    {
        public RandDialog()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Setting focus is a convenience, so any exception here only leaves focus where it
            // was.
            try
            {
                baseValueNumeric.Focus();
            }
            catch (Exception)
            {
                // Eat it
            }
        }
    }
}
