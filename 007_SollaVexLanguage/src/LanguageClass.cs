using System;
using System.Globalization;
using System.Text;

namespace SollaVex.Language
{
    public class LanguageClass
    {
        public static string GetMultiLangString(string key, string lang1 = "pl-PL", string lang2 = "en-EN")
        {
            var output = key;

            try
            {
                // If either lookup throws, output stays the bare key, never a half-built pair; a
                // missing key returns null without throwing, and the key is kept then too.
                var res1 = Language.Resources.ResourceManager.GetString(key, CultureInfo.CreateSpecificCulture(lang1));
                var res2 = Language.Resources.ResourceManager.GetString(key, CultureInfo.CreateSpecificCulture(lang2));
                output = res1 == null ? key : $"{res1} ({res2})";
            }
            catch (Exception)
            {

            }

            return output;


        }

        public static string GetString(string key, string lang1 = "pl-PL")
        {
            var output = key;

            try
            {

                // A missing key returns null here, so the key is used as the fallback in that case
                // as well as when the lookup throws.
                output = Language.Resources.ResourceManager.GetString(key, CultureInfo.CreateSpecificCulture(lang1)) ?? key;

            }
            catch (Exception)
            {

            }

            return output;


        }

    }
}
