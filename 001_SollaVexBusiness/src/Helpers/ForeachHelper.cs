/*
 * Returns the sequence itself, or an empty sequence when it is null, so callers can foreach
 * without a null check.
 */
using System.Collections.Generic;
using System.Linq;

namespace SollaVex.Business.Helpers
{
    public static class ForeachHelper
    {
        public static IEnumerable<T> OrEmptyIfNull<T>(this IEnumerable<T> source)
        {
            return source ?? Enumerable.Empty<T>();
        }
    }
}
