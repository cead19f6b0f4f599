// Stand-in for Telerik ReportViewer for WPF (not served here): the viewer's texts, which an
// application supplies to localise the toolbar, messages and dialogs. Written from the callers
// (the members SollaVex.Reports' CustomResources implements), not the library.
namespace Telerik.ReportViewer.Wpf
{
    public partial interface ITextResources
    {
        string AllFiles { get; }

        string BackToolTip { get; }

        string CancelButtonText { get; }

        string CurrentPageToolTip { get; }

        string DocumentMapToolTip { get; }

        string ExportError { get; }

        string ExportingMessage { get; }

        string ExportToolTip { get; }

        string FirstPageToolTip { get; }

        string ForwardToolTip { get; }

        string LabelOf { get; }

        string LastPageToolTip { get; }

        string LoadingPageMessage { get; }

        string NextPageToolTip { get; }

        string NoPageToDisplay { get; }

        string NoReportError { get; }

        string PageNumberGreaterThanRangeError { get; }

        string PageNumberLessThanRangeError { get; }

        string PageSetupToolTip { get; }

        string ParametersToolTip { get; }

        string PreviewButtonText { get; }

        string PreviousPageToolTip { get; }

        string PrintPreviewToolTip { get; }

        string PrintToolTip { get; }

        string ProcessingReportMessage { get; }

        string RefreshToolTip { get; }

        string StopToolTip { get; }

        string ReportParametersAreaValidationError { get; }

        string ReportParametersNullText { get; }

        string ReportParametersSelectAllText { get; }

        string ReportParametersValidationError { get; }

        string InvalidValueForParameter { get; }

        string TotalPagesToolTip { get; }

        string UpdatingParametersMessage { get; }

        string ZoomToolTip { get; }

        string ZoomToPageWidth { get; }

        string ZoomToWholePage { get; }

        string SessionExpired { get; }

        string AccessibilityReportContentsArea { get; }

        string AccessibilityDocumentMapArea { get; }

        string AccessibilityParametersArea { get; }

        string AccessibilityParameter { get; }

        string AccessibilityParameterText { get; }

        string AccessibilityParameterBoolean { get; }

        string AccessibilityParameterDateTime { get; }

        string AccessibilityParameterNumerical { get; }

        string AccessibilityParameterMultiSelect { get; }

        string AccessibilityParameterMultiValue { get; }

        string AccessibilityParameterErrorMessage { get; }

        string AccessibilityPageNumberEditor { get; }

        string AccessibilityPageNumberSelector { get; }

        string AccessibilityReportViewerToolbar { get; }

        string AccessibilityStatus { get; }

        string AccessibilityStatusEnabled { get; }

        string AccessibilityStatusDisabled { get; }

        string AccessibilityToolbarButtonToggleParameters { get; }

        string AccessibilityToolbarButtonToggleDocumentMap { get; }

        string AccessibilityStateChecked { get; }

        string AccessibilityStateUnchecked { get; }

        string SearchCaptionLabel { get; }

        string SearchToolTip { get; }

        string SearchStopToolTip { get; }

        string SearchMatchCaseToolTip { get; }

        string SearchMatchWholeWordToolTip { get; }

        string SearchUseRegexToolTip { get; }

        string SearchNoMetadata { get; }

        string SearchNoResults { get; }

        string SearchResultsFormatString { get; }
    }
}
