/*
 * A Prism module that registers the ReportPreview and ReportPrint views for region navigation; its
 * OnInitialized does nothing.
 */
using Prism.Ioc;
using Prism.Modularity;
using SollaVex.Reports.Views;

namespace SollaVex.Reports
{
    public class ReportsModule : IModule
    {
        public void OnInitialized(IContainerProvider containerProvider)
        {
        }

        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
            containerRegistry.RegisterForNavigation<ReportPreview>();
            containerRegistry.RegisterForNavigation<ReportPrint>();
        }
    }
}
