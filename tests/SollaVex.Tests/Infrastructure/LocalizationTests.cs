/*
 * Checks that the grid localization manager answers two grid keys with the Polish strings from the
 * resources once the resource culture is pl-PL. The manager is created before the culture is
 * changed, yet it returns Polish, so it reads the culture when the string is looked up.
 */
using SollaVex.Infrastructure.Localization;
using System.Globalization;
using Xunit;

namespace SollaVex.Tests.Infrastructure
{
    public class LocalizationTests
    {
        [Fact]
        public void ProtonLocalizationManager_AnswersPolishFromItsResource()
        {
            var previous = SollaVex.Language.Resources.Culture;
            try
            {
                var manager = new ProtonLocalizationManager();

                SollaVex.Language.Resources.Culture = new CultureInfo("pl-PL");
                Assert.Equal("Filtruj", manager.GetStringOverride("GridViewFilter"));
                Assert.Equal("Zaznacz wszystko", manager.GetStringOverride("GridViewFilterSelectAll"));
            }
            finally
            {
                // The resource culture is static, so it is put back for the other tests.
                SollaVex.Language.Resources.Culture = previous;
            }
        }
    }
}
