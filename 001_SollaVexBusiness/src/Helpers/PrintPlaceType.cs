/*
 * Codes a page's place in a printout; the image places take -2 and -3.
 */
namespace SollaVex.Business.Helpers {


    public enum PrintPlaceType {
        FirstPageImage = -2,
        FirstPage = -1,
        MiddlePage = 0,
        LastPage = 1,
        LastPageImage = -3
    }
}
