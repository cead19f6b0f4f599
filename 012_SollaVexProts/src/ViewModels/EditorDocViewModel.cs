/*
 * Shows one structure entry of a prot for documentation editing and lets the user change its doc
 * text, link and description through a dialog. Navigation supplies the prot, the structure and an
 * edit-permission flag. OnNavigatedTo stores these and raises change notifications so that
 * bindings and the edit command refresh. EditCommand is enabled only while CanReportEdit is true
 * and opens DocsEditorDialog with a payload built from the structure. On OK, the dialog's returned
 * values are written back to the structure and the prot is marked modified.
 */
using System;
using System.Windows.Input;
using Prism.Commands;
using Prism.Common;
using Prism.Mvvm;
using Prism.Regions;
using Prism.Services.Dialogs;
using SollaVex.Business.Domain;
using SollaVex.Business.Helpers;
using SollaVex.Infrastructure.Payloads;
using SollaVex.Language;

namespace SollaVex.Prots.ViewModels;

public class EditorDocViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
{
    #region Fields

    private readonly IDialogService _dialogService;
    private prot _selectedProt;
    private prot_struct _selectedStruct;
    private bool _canReportEdit;

    private DelegateCommand _editCommand;
    /// <summary>
    /// This is a public field rather than a property, so changing it raises no change notification.
    /// </summary>
    public string Title = Resources.string_prots_summary_title;
    #endregion
    #region Construction

    public EditorDocViewModel(IDialogService dialogService)
    {
        _dialogService = dialogService;
    } 
    #endregion
    #region IRegionMemberLifetime
    /// <summary>
    /// Returning false makes Prism remove this view from its region once it is deactivated, so a
    /// later navigation here builds a new instance.
    /// </summary>
    public bool KeepAlive
    {
        get { return false; }
    }
    #endregion
    #region Properties

    public prot SelectedProt
    {
        get { return _selectedProt;}
        set { SetProperty(ref _selectedProt, value); }
    }

    public prot_struct SelectedStruct
    {
        get { return _selectedStruct;}
        set { SetProperty(ref _selectedStruct, value); }
    }

    public bool CanReportEdit
    {
        get { return _canReportEdit; }
        set { SetProperty(ref _canReportEdit, value); }
    }
    #endregion
    #region Commands

    /// <summary>
    /// The command is created on first access. ObservesProperty re-queries CanExecuteEditCommand
    /// whenever CanReportEdit raises PropertyChanged, including the manual raise in OnNavigatedTo.
    /// </summary>
    public DelegateCommand EditCommand =>
        _editCommand ?? (_editCommand = new DelegateCommand(ExecuteEditCommand, CanExecuteEditCommand)
            .ObservesProperty(() => CanReportEdit));

    private bool CanExecuteEditCommand()
    {
        return CanReportEdit;
    }

    private void ExecuteEditCommand()
    {
        var dialogParam = new DialogParameters();

        var payload = new DocsEditorPayload
        {
            Title = _selectedStruct.description, ShowTitle = false,
            Details = _selectedStruct.doc, Attachment = _selectedStruct.link, ShowAttachment = true,
           PrintPlace = PrintPlaceType.MiddlePage, ShowPrintPlace =  false,
            ShowButtonsPanel = true, 
            Result = false
        };

        dialogParam.Add("docsEditorPayload", payload);
        dialogParam.Add("addingToProt", true);
        // The dialog gets the same flag that gates this command.
        dialogParam.Add("canEdit", _canReportEdit);

        _dialogService.ShowDialog("DocsEditorDialog", dialogParam, r =>
        {
            if (r.Result == ButtonResult.OK)
            {
                try
                {
                    var resultPayload = r.Parameters.GetValue<DocsEditorPayload>("docsEditorPayload");
                    if (resultPayload == null) return;

                    _selectedStruct.doc = resultPayload.Details;
                    _selectedStruct.link = resultPayload.Attachment;
                    _selectedProt.DirtyFlag = DirtyFlagType.Modified;
                    // A null or empty title from the dialog leaves the existing description
                    // unchanged.
                    if (!string.IsNullOrEmpty(resultPayload.Title))
                        _selectedStruct.description = resultPayload.Title;
                    // The structure is changed in place, so no setter fires. This raise makes
                    // bindings re-read its values.
                    RaisePropertyChanged(nameof(SelectedStruct));
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                }
            }
        });
    }
    #endregion
    #region Methods

    /// <summary>
    /// Returning true lets Prism reuse an existing instance in the region when navigating to this
    /// view.
    /// </summary>
    public bool IsNavigationTarget(NavigationContext navigationContext)
    {
        return true;
    }

    public void OnNavigatedFrom(NavigationContext navigationContext)
    {
    }

    public void OnNavigatedTo(NavigationContext navigationContext)
    {
        try
        {
            // The fields are assigned directly and notifications are raised only afterwards, so
            // all three values are set before bindings or CanExecute observe any change.
            _selectedProt = navigationContext.Parameters.GetValue<prot>("prot");
            _canReportEdit = navigationContext.Parameters.GetValue<bool>("canReportEdit");
            _selectedStruct = navigationContext.Parameters.GetValue<prot_struct>("protStruct");

            RaisePropertyChanged(nameof(SelectedProt));
            RaisePropertyChanged(nameof(SelectedStruct));
            RaisePropertyChanged(nameof(CanReportEdit));
        }
        catch (Exception ex)
        {
            Logger.Error(ex);
        }

        // This runs after the try/catch, so the cursor override is cleared even when reading the
        // parameters fails.
        Mouse.OverrideCursor = null;
    }
    #endregion
}
