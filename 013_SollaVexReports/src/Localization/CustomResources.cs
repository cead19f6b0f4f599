/*
 * Supplies the Telerik WPF report viewer with its user-interface text by implementing
 * ITextResources, with every property forwarding to the same-named member of
 * ReportViewerResources. The preview view assigns a new instance to its viewer's TextResources, so
 * toolbar tips, progress and error messages, parameter-area text, accessibility names and search
 * captions come from these lookups. The viewer's built-in text is not used for them. Each getter
 * is expression-bodied and runs its lookup on every read, so this class stores nothing and has no
 * state to keep in step.
 */
using SollaVex.Language;
using Telerik.ReportViewer.Wpf;

namespace SollaVex.Reports.Localization
{
    /// <summary>
    /// The class must implement every member of ITextResources to compile, so any member the
    /// interface gains needs a matching forwarding property here.
    /// </summary>
    public class CustomResources : ITextResources
    {
        /// <summary>
        /// Every property follows one pattern: the name matches the member on
        /// ReportViewerResources, and the value is passed through unchanged. There is no fallback
        /// if the lookup yields null or an empty string.
        /// </summary>
        public string AllFiles => ReportViewerResources.AllFiles;

        public string BackToolTip => ReportViewerResources.BackToolTip;

        public string CancelButtonText => ReportViewerResources.CancelButtonText;

        public string CurrentPageToolTip => ReportViewerResources.CurrentPageToolTip;

        public string DocumentMapToolTip => ReportViewerResources.DocumentMapToolTip;

        public string ExportError => ReportViewerResources.ExportError;

        public string ExportingMessage => ReportViewerResources.ExportingMessage;

        public string ExportToolTip => ReportViewerResources.ExportToolTip;

        public string FirstPageToolTip => ReportViewerResources.FirstPageToolTip;

        public string ForwardToolTip => ReportViewerResources.ForwardToolTip;

        public string LabelOf => ReportViewerResources.LabelOf;

        public string LastPageToolTip => ReportViewerResources.LastPageToolTip;

        public string LoadingPageMessage => ReportViewerResources.LoadingPageMessage;

        public string NextPageToolTip => ReportViewerResources.NextPageToolTip;

        public string NoPageToDisplay => ReportViewerResources.NoPageToDisplay;

        public string NoReportError => ReportViewerResources.NoReportError;

        /// <summary>
        /// The two page-range messages are returned as stored. Choosing which one to show for an
        /// out-of-range page number is left to the viewer.
        /// </summary>
        public string PageNumberGreaterThanRangeError => ReportViewerResources.PageNumberGreaterThanRangeError;

        public string PageNumberLessThanRangeError => ReportViewerResources.PageNumberLessThanRangeError;

        public string PageSetupToolTip => ReportViewerResources.PageSetupToolTip;

        public string ParametersToolTip => ReportViewerResources.ParametersToolTip;

        public string PreviewButtonText => ReportViewerResources.PreviewButtonText;

        public string PreviousPageToolTip => ReportViewerResources.PreviousPageToolTip;

        public string PrintPreviewToolTip => ReportViewerResources.PrintPreviewToolTip;

        public string PrintToolTip => ReportViewerResources.PrintToolTip;

        public string ProcessingReportMessage => ReportViewerResources.ProcessingReportMessage;

        public string RefreshToolTip => ReportViewerResources.RefreshToolTip;

        public string StopToolTip => ReportViewerResources.StopToolTip;

        /// <summary>
        /// The parameter-area entries, from here to InvalidValueForParameter, give the validation,
        /// null and select-all text for the report parameters pane. Their order in this class has
        /// no effect, since the interface binds them by name.
        /// </summary>
        public string ReportParametersAreaValidationError => ReportViewerResources.ReportParametersAreaValidationError;

        public string ReportParametersNullText => ReportViewerResources.ReportParametersNullText;

        public string ReportParametersSelectAllText => ReportViewerResources.ReportParametersSelectAllText;

        public string ReportParametersValidationError => ReportViewerResources.ReportParametersValidationError;

        public string InvalidValueForParameter => ReportViewerResources.InvalidValueForParameter;

        public string TotalPagesToolTip => ReportViewerResources.TotalPagesToolTip;

        public string UpdatingParametersMessage => ReportViewerResources.UpdatingParametersMessage;

        public string ZoomToolTip => ReportViewerResources.ZoomToolTip;

        public string ZoomToPageWidth => ReportViewerResources.ZoomToPageWidth;

        public string ZoomToWholePage => ReportViewerResources.ZoomToWholePage;

        public string SessionExpired => ReportViewerResources.SessionExpired;

        /// <summary>
        /// The Accessibility entries that follow give names and state texts for the viewer's areas,
        /// editors, status and toolbar toggle buttons. They are forwarded exactly like the visible
        /// labels.
        /// </summary>
        public string AccessibilityReportContentsArea => ReportViewerResources.AccessibilityReportContentsArea;

        public string AccessibilityDocumentMapArea => ReportViewerResources.AccessibilityDocumentMapArea;

        public string AccessibilityParametersArea => ReportViewerResources.AccessibilityParametersArea;

        public string AccessibilityParameter => ReportViewerResources.AccessibilityParameter;

        public string AccessibilityParameterText => ReportViewerResources.AccessibilityParameterText;

        public string AccessibilityParameterBoolean => ReportViewerResources.AccessibilityParameterBoolean;

        public string AccessibilityParameterDateTime => ReportViewerResources.AccessibilityParameterDateTime;

        public string AccessibilityParameterNumerical => ReportViewerResources.AccessibilityParameterNumerical;

        public string AccessibilityParameterMultiSelect => ReportViewerResources.AccessibilityParameterMultiSelect;

        public string AccessibilityParameterMultiValue => ReportViewerResources.AccessibilityParameterMultiValue;

        public string AccessibilityParameterErrorMessage => ReportViewerResources.AccessibilityParameterErrorMessage;

        public string AccessibilityPageNumberEditor => ReportViewerResources.AccessibilityPageNumberEditor;

        public string AccessibilityPageNumberSelector => ReportViewerResources.AccessibilityPageNumberSelector;

        public string AccessibilityReportViewerToolbar => ReportViewerResources.AccessibilityReportViewerToolbar;

        public string AccessibilityStatus => ReportViewerResources.AccessibilityStatus;

        public string AccessibilityStatusEnabled => ReportViewerResources.AccessibilityStatusEnabled;

        public string AccessibilityStatusDisabled => ReportViewerResources.AccessibilityStatusDisabled;

        public string AccessibilityToolbarButtonToggleParameters => ReportViewerResources.AccessibilityToolbarButtonToggleParameters;

        public string AccessibilityToolbarButtonToggleDocumentMap => ReportViewerResources.AccessibilityToolbarButtonToggleDocumentMap;

        public string AccessibilityStateChecked => ReportViewerResources.AccessibilityStateChecked;

        public string AccessibilityStateUnchecked => ReportViewerResources.AccessibilityStateUnchecked;

        /// <summary>
        /// The Search entries give the search panel's caption, its tool tips and its no-metadata
        /// and no-results messages.
        /// </summary>
        public string SearchCaptionLabel => ReportViewerResources.SearchCaptionLabel;

        public string SearchToolTip => ReportViewerResources.SearchToolTip;

        public string SearchStopToolTip => ReportViewerResources.SearchStopToolTip;

        public string SearchMatchCaseToolTip => ReportViewerResources.SearchMatchCaseToolTip;

        public string SearchMatchWholeWordToolTip => ReportViewerResources.SearchMatchWholeWordToolTip;

        public string SearchUseRegexToolTip => ReportViewerResources.SearchUseRegexToolTip;

        public string SearchNoMetadata => ReportViewerResources.SearchNoMetadata;

        public string SearchNoResults => ReportViewerResources.SearchNoResults;

        /// <summary>
        /// Returned unformatted: this class supplies no arguments to the format string.
        /// </summary>
        public string SearchResultsFormatString => ReportViewerResources.SearchResultsFormatString;
    }
}
