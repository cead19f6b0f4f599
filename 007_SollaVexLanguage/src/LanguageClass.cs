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
                // missing key returns null without throwing, giving empty text around the
                // parentheses.
                var res1 = Language.Resources.ResourceManager.GetString(key, CultureInfo.CreateSpecificCulture(lang1));
                var res2 = Language.Resources.ResourceManager.GetString(key, CultureInfo.CreateSpecificCulture(lang2));
                output = $"{res1} ({res2})";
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

                // A missing key returns null here, so the key fallback holds only when the lookup
                // throws.
                output = Language.Resources.ResourceManager.GetString(key, CultureInfo.CreateSpecificCulture(lang1));

            }
            catch (Exception)
            {

            }

            return output;


        }

    }
}
