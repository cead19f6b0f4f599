/*
 * Checks the text lookup: a known key gives its text, the multi-language form gives that text
 * followed by a bracketed second text, and an unknown key comes back unchanged from both lookups
 * instead of failing.
 */
using SollaVex.Language;
using Xunit;

namespace SollaVex.Tests.Language
{
    public class LanguageTests
    {
        [Fact]
        public void GetString_ReturnsTheTextOfAKnownKey()
        {
            Assert.Equal("Tak", LanguageClass.GetString("string_common_result_yes"));
        }

        [Fact]
        public void GetMultiLangString_ReturnsBothLanguagesText()
        {
            Assert.Equal("Tak (Tak)", LanguageClass.GetMultiLangString("string_common_result_yes"));
        }

        [Fact]
        public void MissingKey_GivesTheKey()
        {
            Assert.Equal("string_no_such_key", LanguageClass.GetString("string_no_such_key"));
            Assert.Equal("string_no_such_key", LanguageClass.GetMultiLangString("string_no_such_key"));
        }
    }
}
