using System.Collections.Generic;

namespace SollaVex.Infrastructure.Helpers
{
    /// <summary>
    /// Periods between an object's tests. Id is the number of months (an int), as the next test
    /// date is the test date plus Id months.
    /// </summary>
    public static class TestPeriodsHelper
    {
        public static IEnumerable<object> Get()
        {
            yield return new { Id = 6, Name = "6 miesięcy" };
            yield return new { Id = 12, Name = "1 rok" };
            yield return new { Id = 24, Name = "2 lata" };
            yield return new { Id = 36, Name = "3 lata" };
            yield return new { Id = 48, Name = "4 lata" };
            yield return new { Id = 60, Name = "5 lat" };
        }
    }
}
