using SollaVex.Business.Helpers;

namespace SollaVex.Infrastructure.Payloads
{
    /// <summary>
    /// Fields not set keep their defaults: null, false, and MiddlePage for PrintPlace.
    /// </summary>
    public class DocsEditorPayload
    {
        public string Details;
        public string Title;
        public bool ShowTitle;
        public bool ShowButtonsPanel;
        public string Attachment;
        public bool ShowAttachment;
        public bool ShowPrintPlace;
        public bool Result;

        public PrintPlaceType PrintPlace = PrintPlaceType.MiddlePage;
    }
}
