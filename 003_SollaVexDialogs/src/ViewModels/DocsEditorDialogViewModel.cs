/*
 * Hosts the document editor in a dialog. Opening subscribes to DocsEditorEvent and navigates the
 * editor into the dialog's region with the same parameters. The editor's answer through that event
 * closes the dialog and carries the payload back.
 */
using System;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using Prism.Services.Dialogs;
using SollaVex.Infrastructure.Events;
using SollaVex.Infrastructure.Helpers;
using SollaVex.Infrastructure.Payloads;
using SollaVex.Language;

namespace SollaVex.Dialogs.ViewModels
{
    /// <summary>
    /// Shows the document editor (DocsEditor) in its DialogEditorRegion with the caller's
    /// "docsEditorPayload", "addingToProt" and "canEdit"; closes with OK and the edited payload when
    /// the editor answers with Result true, else with Cancel.
    /// </summary>
    public class DocsEditorDialogViewModel : BindableBase, IDialogAware
    {
        private readonly IRegionManager _regionManager;
        private readonly IEventAggregator _eventAggregator;

        public DocsEditorDialogViewModel(IRegionManager regionManager, IEventAggregator eventAggregator)
        {
            _regionManager = regionManager;
            _eventAggregator = eventAggregator;
        }

        public string Title => $"{Resources.string_docseditor_title} - {GlobalHelper.GetApplicationName(false)}";

        public event Action<IDialogResult> RequestClose;

        public bool CanCloseDialog() => true;

        public void OnDialogClosed()
        {
            // The subscription lasts only while the dialog is open, so events published after
            // closing do not reach this instance.
            _eventAggregator.GetEvent<DocsEditorEvent>().Unsubscribe(OnDocsEditorEvent);
        }

        public void OnDialogOpened(IDialogParameters parameters)
        {
            _eventAggregator.GetEvent<DocsEditorEvent>().Subscribe(OnDocsEditorEvent);
            var navigationParameters = new NavigationParameters();
            // Every dialog parameter is copied over, so the editor sees docsEditorPayload, canEdit
            // and any other key the caller passed.
            foreach (var key in parameters.Keys)
                navigationParameters.Add(key, parameters.GetValue<object>(key));
            // Navigates the editor view named DocsEditor into the region named DialogEditorRegion.
            _regionManager.RequestNavigate("DialogEditorRegion", "DocsEditor", navigationParameters);
        }

        private void OnDocsEditorEvent(DocsEditorPayload payload)
        {
            // A null payload, or a Result other than true, gives Cancel; the payload is attached
            // either way.
            var result = new DialogResult(payload?.Result == true ? ButtonResult.OK : ButtonResult.Cancel);
            result.Parameters.Add("docsEditorPayload", payload);
            RequestClose?.Invoke(result);
        }
    }
}
