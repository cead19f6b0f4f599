/*
 * Offers the four print places as items for a selection list, each with its PrintPlaceType as Id
 * and a localized name, and converts between the enum and the int stored in the database.
 */
using SollaVex.Business.Helpers;
using SollaVex.Language;
using System.Collections.Generic;

namespace SollaVex.Infrastructure.Helpers
{
    /// <summary>
    /// Where a document prints. A document's type_id and a note's kind_id hold the PrintPlaceType
    /// value as an int.
    /// </summary>
    public static class PrintPlacesHelper
    {
        /// <summary>
        /// The items are anonymous, so bindings read Id and Name by name. Each enumeration runs the
        /// iterator again and reads the names in the resource culture of that moment.
        /// </summary>
        public static IEnumerable<object> Get()
        {
            yield return new
            {
                Id = PrintPlaceType.FirstPage,
                Name = Resources.string_prots_documents_printplace_begining
            };
            yield return new
            {
                Id = PrintPlaceType.FirstPageImage,
                Name = Resources.string_prots_documents_printplace_begining_image
            };
            yield return new
            {
                Id = PrintPlaceType.LastPage,
                Name = Resources.string_prots_documents_printplace_end
            };
            yield return new
            {
                Id = PrintPlaceType.LastPageImage,
                Name = Resources.string_prots_documents_printplace_end_image
            };
        }

        public static PrintPlaceType Convert(int value)
        {
            // The cast checks nothing: an int that names no PrintPlaceType gives an unnamed enum
            // value, not an error.
            return (PrintPlaceType)value;
        }

        public static int ConvertBack(PrintPlaceType value)
        {
            return (int)value;
        }
    }
}
