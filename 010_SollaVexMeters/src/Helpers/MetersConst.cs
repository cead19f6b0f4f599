/*
 * Field counts for Fluke 1654 hex data; each record uses ten fields.
 */
namespace SollaVex.Meters.Helpers
{
    public static class MetersConst
    {
        public static int Fluke1654HeaderLen = 3;
        public static int Fluke1654RecordLen = 10;
    }
}
