/*
 * Numbers seven unit prefixes 0 to 6, from mikro up to Tera, with baza at 2.
 */
namespace SollaVex.Business.Helpers {

    public enum Units {
        mikro = 0,
        mili = 1,
        baza = 2,
        kilo = 3,
        Mega = 4,
        Giga = 5,
        Tera = 6
    }
}
