using SollaVex.Business.Helpers;

namespace SollaVex.Business.Data
{
    /// <summary>
    /// Where a document prints (document.type_id holds a PrintPlaceType): text or image pages
    /// before or after the measurements.
    /// </summary>
    public static class Document
    {
        public enum Type
        {
            BeforeMeas = PrintPlaceType.FirstPage,
            BeauroPost = PrintPlaceType.FirstPageImage,
            AfterMeas = PrintPlaceType.LastPage,
            AfterMeasBinary = PrintPlaceType.LastPageImage
        }
    }
}
