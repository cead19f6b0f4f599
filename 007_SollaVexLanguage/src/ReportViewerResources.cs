/*
 * Gives typed access to the report viewer's localized strings. Each static property looks up the
 * resource whose key is its own name, through one ResourceManager made on first use, in the
 * culture held by Culture. Nothing is cached per property, so every read does a fresh lookup.
 */
namespace SollaVex.Language
{
    /// <summary>
    /// The report viewer's texts (toolbar, messages, dialogs) in the program's languages, from
    /// ReportViewerResources.resx.
    /// </summary>
    public static class ReportViewerResources
    {
        /// <summary>
        /// Filled on the first read of ResourceManager and reused for every later lookup.
        /// </summary>
        private static global::System.Resources.ResourceManager _resourceManager;

        /// <summary>
        /// The base name must equal the namespace-qualified name of the embedded resource in this
        /// type's assembly. If no resources are found under it, GetString throws
        /// MissingManifestResourceException on the first read of any property.
        /// </summary>
        public static global::System.Resources.ResourceManager ResourceManager =>
            _resourceManager ?? (_resourceManager = new global::System.Resources.ResourceManager("SollaVex.Language.ReportViewerResources", typeof(ReportViewerResources).Assembly));

        /// <summary>
        /// Null by default, which makes every lookup use the thread's current UI culture. Setting
        /// it changes the text of all properties on their next read.
        /// </summary>
        public static global::System.Globalization.CultureInfo Culture { get; set; }

        /// <summary>
        /// nameof passes the property's own name as the key, so renaming a property also renames
        /// the key it reads, and the resx entry must be renamed with it. A key found in no
        /// culture's resources gives null, not an exception.
        /// </summary>
        public static string AllFiles => ResourceManager.GetString(nameof(AllFiles), Culture);

        public static string BackToolTip => ResourceManager.GetString(nameof(BackToolTip), Culture);

        public static string CancelButtonText => ResourceManager.GetString(nameof(CancelButtonText), Culture);

        public static string CurrentPageToolTip => ResourceManager.GetString(nameof(CurrentPageToolTip), Culture);

        public static string DocumentMapToolTip => ResourceManager.GetString(nameof(DocumentMapToolTip), Culture);

        /// <summary>
        /// Like every property here, a key missing in Culture falls back to the parent cultures and
        /// then to the neutral resources before giving null.
        /// </summary>
        public static string ExportError => ResourceManager.GetString(nameof(ExportError), Culture);

        public static string ExportingMessage => ResourceManager.GetString(nameof(ExportingMessage), Culture);

        public static string ExportToolTip => ResourceManager.GetString(nameof(ExportToolTip), Culture);

        public static string FirstPageToolTip => ResourceManager.GetString(nameof(FirstPageToolTip), Culture);

        public static string ForwardToolTip => ResourceManager.GetString(nameof(ForwardToolTip), Culture);

        public static string LabelOf => ResourceManager.GetString(nameof(LabelOf), Culture);

        public static string LastPageToolTip => ResourceManager.GetString(nameof(LastPageToolTip), Culture);

        public static string LoadingPageMessage => ResourceManager.GetString(nameof(LoadingPageMessage), Culture);

        public static string NextPageToolTip => ResourceManager.GetString(nameof(NextPageToolTip), Culture);

        public static string NoPageToDisplay => ResourceManager.GetString(nameof(NoPageToDisplay), Culture);

        public static string NoReportError => ResourceManager.GetString(nameof(NoReportError), Culture);

        public static string PageNumberGreaterThanRangeError => ResourceManager.GetString(nameof(PageNumberGreaterThanRangeError), Culture);

        public static string PageNumberLessThanRangeError => ResourceManager.GetString(nameof(PageNumberLessThanRangeError), Culture);

        public static string PageSetupToolTip => ResourceManager.GetString(nameof(PageSetupToolTip), Culture);

        public static string ParametersToolTip => ResourceManager.GetString(nameof(ParametersToolTip), Culture);

        public static string PreviewButtonText => ResourceManager.GetString(nameof(PreviewButtonText), Culture);

        public static string PreviousPageToolTip => ResourceManager.GetString(nameof(PreviousPageToolTip), Culture);

        public static string PrintPreviewToolTip => ResourceManager.GetString(nameof(PrintPreviewToolTip), Culture);

        public static string PrintToolTip => ResourceManager.GetString(nameof(PrintToolTip), Culture);

        public static string ProcessingReportMessage => ResourceManager.GetString(nameof(ProcessingReportMessage), Culture);

        public static string RefreshToolTip => ResourceManager.GetString(nameof(RefreshToolTip), Culture);

        public static string StopToolTip => ResourceManager.GetString(nameof(StopToolTip), Culture);

        public static string ReportParametersAreaValidationError => ResourceManager.GetString(nameof(ReportParametersAreaValidationError), Culture);

        public static string ReportParametersNullText => ResourceManager.GetString(nameof(ReportParametersNullText), Culture);

        public static string ReportParametersSelectAllText => ResourceManager.GetString(nameof(ReportParametersSelectAllText), Culture);

        public static string ReportParametersValidationError => ResourceManager.GetString(nameof(ReportParametersValidationError), Culture);

        public static string InvalidValueForParameter => ResourceManager.GetString(nameof(InvalidValueForParameter), Culture);

        public static string TotalPagesToolTip => ResourceManager.GetString(nameof(TotalPagesToolTip), Culture);

        public static string UpdatingParametersMessage => ResourceManager.GetString(nameof(UpdatingParametersMessage), Culture);

        public static string ZoomToolTip => ResourceManager.GetString(nameof(ZoomToolTip), Culture);

        public static string ZoomToPageWidth => ResourceManager.GetString(nameof(ZoomToPageWidth), Culture);

        public static string ZoomToWholePage => ResourceManager.GetString(nameof(ZoomToWholePage), Culture);

        public static string SessionExpired => ResourceManager.GetString(nameof(SessionExpired), Culture);

        /// <summary>
        /// Keys are matched case-sensitively by default, so the resx names must keep the exact
        /// casing of these property names, for example AccessibilityPageNumberEditor.
        /// </summary>
        public static string AccessibilityReportContentsArea => ResourceManager.GetString(nameof(AccessibilityReportContentsArea), Culture);

        public static string AccessibilityDocumentMapArea => ResourceManager.GetString(nameof(AccessibilityDocumentMapArea), Culture);

        public static string AccessibilityParametersArea => ResourceManager.GetString(nameof(AccessibilityParametersArea), Culture);

        public static string AccessibilityParameter => ResourceManager.GetString(nameof(AccessibilityParameter), Culture);

        public static string AccessibilityParameterText => ResourceManager.GetString(nameof(AccessibilityParameterText), Culture);

        public static string AccessibilityParameterBoolean => ResourceManager.GetString(nameof(AccessibilityParameterBoolean), Culture);

        public static string AccessibilityParameterDateTime => ResourceManager.GetString(nameof(AccessibilityParameterDateTime), Culture);

        public static string AccessibilityParameterNumerical => ResourceManager.GetString(nameof(AccessibilityParameterNumerical), Culture);

        public static string AccessibilityParameterMultiSelect => ResourceManager.GetString(nameof(AccessibilityParameterMultiSelect), Culture);

        public static string AccessibilityParameterMultiValue => ResourceManager.GetString(nameof(AccessibilityParameterMultiValue), Culture);

        public static string AccessibilityParameterErrorMessage => ResourceManager.GetString(nameof(AccessibilityParameterErrorMessage), Culture);

        public static string AccessibilityPageNumberEditor => ResourceManager.GetString(nameof(AccessibilityPageNumberEditor), Culture);

        public static string AccessibilityPageNumberSelector => ResourceManager.GetString(nameof(AccessibilityPageNumberSelector), Culture);

        public static string AccessibilityReportViewerToolbar => ResourceManager.GetString(nameof(AccessibilityReportViewerToolbar), Culture);

        public static string AccessibilityStatus => ResourceManager.GetString(nameof(AccessibilityStatus), Culture);

        public static string AccessibilityStatusEnabled => ResourceManager.GetString(nameof(AccessibilityStatusEnabled), Culture);

        public static string AccessibilityStatusDisabled => ResourceManager.GetString(nameof(AccessibilityStatusDisabled), Culture);

        public static string AccessibilityToolbarButtonToggleParameters => ResourceManager.GetString(nameof(AccessibilityToolbarButtonToggleParameters), Culture);

        public static string AccessibilityToolbarButtonToggleDocumentMap => ResourceManager.GetString(nameof(AccessibilityToolbarButtonToggleDocumentMap), Culture);

        public static string AccessibilityStateChecked => ResourceManager.GetString(nameof(AccessibilityStateChecked), Culture);

        public static string AccessibilityStateUnchecked => ResourceManager.GetString(nameof(AccessibilityStateUnchecked), Culture);

        public static string SearchCaptionLabel => ResourceManager.GetString(nameof(SearchCaptionLabel), Culture);

        public static string SearchToolTip => ResourceManager.GetString(nameof(SearchToolTip), Culture);

        public static string SearchStopToolTip => ResourceManager.GetString(nameof(SearchStopToolTip), Culture);

        public static string SearchMatchCaseToolTip => ResourceManager.GetString(nameof(SearchMatchCaseToolTip), Culture);

        public static string SearchMatchWholeWordToolTip => ResourceManager.GetString(nameof(SearchMatchWholeWordToolTip), Culture);

        public static string SearchUseRegexToolTip => ResourceManager.GetString(nameof(SearchUseRegexToolTip), Culture);

        public static string SearchNoMetadata => ResourceManager.GetString(nameof(SearchNoMetadata), Culture);

        public static string SearchNoResults => ResourceManager.GetString(nameof(SearchNoResults), Culture);

        /// <summary>
        /// A resx entry with no property of the same name here can still be read through
        /// ResourceManager.GetString with its key.
        /// </summary>
        public static string SearchResultsFormatString => ResourceManager.GetString(nameof(SearchResultsFormatString), Culture);
    }
}
