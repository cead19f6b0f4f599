using SollaVex.Infrastructure.Helpers;
using SollaVex.Infrastructure.Localization;
using System.Globalization;
using Xunit;

namespace SollaVex.Tests.Infrastructure
{
    public class TextHelperTests
    {
        [Theory]
        [InlineData("Z000000", "Z000001")]
        [InlineData("E000009", "E000010")]
        [InlineData("A99", "A100")]
        [InlineData("X", "X1")]
        [InlineData("", "1")]
        public void IncString_CountsUpTheTrailingNumberKeepingItsWidth(string value, string expected)
        {
            Assert.Equal(expected, StringHelper.IncString(value));
        }

        [Fact]
        public void IncString_WorksAsAnExtension()
        {
            Assert.Equal("Obwód 2", "Obwód 1".IncString());
        }

        [Theory]
        [InlineData("1,5", 1.5)]
        [InlineData(" 2.25 ", 2.25)]
        [InlineData("", null)]
        [InlineData("brak", null)]
        public void GetDouble_ReadsDotOrCommaAndGivesNullForNoNumber(string text, double? expected)
        {
            Assert.Equal(expected, MathValueHelper.GetDouble(text));
        }

        [Fact]
        public void GetRandValue_StaysWithinTheDeviationAndRounds()
        {
            for (var i = 0; i < 200; i++)
            {
                var value = MathValueHelper.GetRandValue(100, 10, 1);
                Assert.InRange(value, 90, 110);
                Assert.Equal(value, System.Math.Round(value, 1));
            }
        }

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

                SollaVex.Language.Resources.Culture = new CultureInfo("en-US");
                Assert.NotEqual("Filtruj", manager.GetStringOverride("GridViewFilter"));
            }
            finally
            {
                SollaVex.Language.Resources.Culture = previous;
            }
        }
    }
}
