/*
 * Holds a single name string, using the same lower-case naming as the other Rest types.
 */
namespace SollaVex.Internet.Rest
{
    public class OswStandard
    {
        public string name { get; set; }
    }
}
