/*
 * Lists the import file kinds, each fixed to an explicit integer value.
 */
namespace SollaVex.Prots.Core
{
    public enum ImportFileType
    {
        FileMdb = 0,
        FileMdf = 1,
        FilePxml = 2,
        FilePadfx = 3
    }
}
