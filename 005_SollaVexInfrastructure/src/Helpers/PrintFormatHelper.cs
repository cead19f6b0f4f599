using SollaVex.Business.Helpers;
using SollaVex.Language;
using System.Collections.Generic;

namespace SollaVex.Infrastructure.Helpers
{
    public static class PrintFormatHelper
    {
        /// <summary>
        /// Order here is display order. Image is a WPF pack URI into the SollaVex assembly, so each
        /// png must be built as a Resource under Resources.
        /// </summary>
        public static IEnumerable<object> Get()
        {
            yield return new
            {
                Id = PrintFormatType.PrintFormatClassic,
                Name = Resources.string_prots_printformat_classic,
                Image = "pack://application:,,,/SollaVex;component/Resources/printformat_classic.png",
            };
            yield return new
            {
                Id = PrintFormatType.PrintFormatExtended,
                Name = Resources.string_prots_printformat_extended,
                Image = "pack://application:,,,/SollaVex;component/Resources/printformat_extended.png",
            };
            yield return new
            {
                Id = PrintFormatType.PrintFormatResultOnly,
                Name = Resources.string_prots_printformat_resultonly,
                Image = "pack://application:,,,/SollaVex;component/Resources/printformat_resultonly.png",
            };
        }
    }
}
