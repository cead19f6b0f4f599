/*
 * Supplies the date format choices as `Id`/`Name` pairs, where `Id` is a .NET date format string
 * and `Name` shows that pattern with an example.
 */
using System.Collections.Generic;

namespace SollaVex.Infrastructure.Helpers
{
    public static class AvaiableDateFormats
    {
        public static IEnumerable<object> Get()
        {
            yield return new
            {
                Id = "MMMM yyyy",
                Name = $"(MMMM yyyy) np. marzec 2021"
            };
        }
    }
}
