/*
 * Names three print layouts, numbered 0 to 2.
 */
namespace SollaVex.Business.Helpers{
    public enum PrintFormatType {
        PrintFormatClassic = 0,
        PrintFormatExtended = 1,
        PrintFormatResultOnly = 2
    }
}
