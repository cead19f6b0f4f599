/*
 * Three FillPlaceType values with explicit integers 0, 1 and 2, so conversions to and from int
 * stay fixed.
 */
using Telerik.Windows.Controls.GridView;
using Prism.Commands;
using Telerik.Windows;
using Telerik.Windows.Controls;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Domain;
using SollaVex.Dialogs.Core;
using SollaVex.Dialogs.Helpers;
using SollaVex.Business.Core;
using SollaVex.Language;
using SollaVex.Dialogs.Views;
using System.Windows.Controls;

namespace SollaVex.Dialogs.ViewModels
{
  public enum FillPlaceType
  {
    SelectedRows = 0,
    AllRows = 1,
    AddRows = 2,
  }

}
