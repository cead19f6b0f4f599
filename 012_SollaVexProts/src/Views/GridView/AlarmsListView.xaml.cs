using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Prism.Events;
using SollaVex.Business.Core;
using SollaVex.Infrastructure.Events;
using SollaVex.Prots.ViewModels;
using Telerik.Windows.Controls;

namespace SollaVex.Prots.Views.GridView
{
    /// <summary>
    /// Interaction logic for AlarmsListView.xaml
    /// </summary>
    public partial class AlarmsListView
    {
        public AlarmsListView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Clears and refills the view model's existing SelectedAlarms collection instead of
        /// replacing it; each selected item is cast to Alarm, so the grid may hold only Alarm rows.
        /// </summary>
        private void GridView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (DataContext == null && !(DataContext is AlarmsListViewModel))
                return;

            AlarmsListViewModel ViewModel = DataContext as AlarmsListViewModel;
            List<Alarm> items = GridView.SelectedItems.Cast<Alarm>().ToList();
            ViewModel.SelectedAlarms.Clear();
            foreach (Alarm item in items)
                ViewModel.SelectedAlarms.Add(item);
        }

        /// <summary>
        /// Keeps the grid to the columns this view defines: no other Alarm property gets a column.
        /// </summary>
        private void OnAutoGeneratingColumn(object sender, GridViewAutoGeneratingColumnEventArgs e)
        {
            e.Cancel = true;
        }
    }
}
