/*
 * Editor view model bound straight to a DocsEditorPayload. Its properties read and write the
 * payload's fields. OK and Cancel publish that same payload with Result set, and the hosting
 * dialog turns it into its close result. OK is available only while editing is allowed.
 */
using System.Collections.Generic;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using SollaVex.Business.Helpers;
using SollaVex.Infrastructure.Events;
using SollaVex.Infrastructure.Helpers;
using SollaVex.Infrastructure.Payloads;

namespace SollaVex.Dialogs.ViewModels
{
    /// <summary>
    /// The document editor navigated to with a "docsEditorPayload": it edits the payload's title,
    /// text, attachment and print place, and hands it back through DocsEditorEvent, with Result
    /// true on OK and false on Cancel.
    /// </summary>
    public class DocsEditorViewModel : BindableBase, INavigationAware
    {
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Null until OnNavigatedTo runs. The getters fall back to null, or to MiddlePage for the
        /// print place, while the setters need the payload to be set.
        /// </summary>
        private DocsEditorPayload _payload;
        private bool _canEdit = true;
        private DelegateCommand _okCommand;
        private DelegateCommand _cancelCommand;

        public DocsEditorViewModel(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }

        public string DocTitle
        {
            get => _payload?.Title;
            // Edits land in the payload at once, so Cancel publishes it with the edited fields as
            // well, told apart only by Result being false.
            set => _payload.Title = value;
        }

        public string Details
        {
            get => _payload?.Details;
            set => _payload.Details = value;
        }

        public string Attachment
        {
            get => _payload?.Attachment;
            set => _payload.Attachment = value;
        }

        public PrintPlaceType PrintPlace
        {
            // MiddlePage is shown while no payload is set.
            get => _payload?.PrintPlace ?? PrintPlaceType.MiddlePage;
            set => _payload.PrintPlace = value;
        }

        public IEnumerable<object> PrintPlaces { get; } = PrintPlacesHelper.Get();

        public bool CanEdit
        {
            get => _canEdit;
            set => SetProperty(ref _canEdit, value);
        }

        /// <summary>
        /// OK is enabled only while CanEdit is true, and ObservesProperty re-queries that each time
        /// CanEdit changes.
        /// </summary>
        public DelegateCommand OkCommand => _okCommand ??= new DelegateCommand(() => Close(true), () => CanEdit).ObservesProperty(() => CanEdit);

        public DelegateCommand CancelCommand => _cancelCommand ??= new DelegateCommand(() => Close(false));

        private void Close(bool result)
        {
            // Result is set before publishing, because the hosting dialog picks OK or Cancel from
            // it.
            _payload.Result = result;
            _eventAggregator.GetEvent<DocsEditorEvent>().Publish(_payload);
        }

        /// <summary>
        /// Returning true lets the region reuse this instance for later navigations, and each of
        /// those replaces the payload in OnNavigatedTo.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext) => true;

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        /// <summary>"canEdit" is read only when passed: the templates dialog opens the editor to edit.</summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Without a payload parameter, an empty payload is edited.
            _payload = navigationContext.Parameters.GetValue<DocsEditorPayload>("docsEditorPayload") ?? new DocsEditorPayload();
            if (navigationContext.Parameters.ContainsKey("canEdit"))
                CanEdit = navigationContext.Parameters.GetValue<bool>("canEdit");
            // The bound properties have no backing fields, so after the payload is swapped each
            // one must be raised for the view to read the new values.
            RaisePropertyChanged(nameof(DocTitle));
            RaisePropertyChanged(nameof(Details));
            RaisePropertyChanged(nameof(Attachment));
            RaisePropertyChanged(nameof(PrintPlace));
        }
    }
}
