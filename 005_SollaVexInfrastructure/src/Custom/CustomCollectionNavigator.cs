using System.Windows.Controls;

namespace SollaVex.Infrastructure.Custom
{
    /// <summary>
    /// The navigator bar placed under the application's grids.
    /// </summary>
    public class CustomCollectionNavigator : Control
    {
    }
}
