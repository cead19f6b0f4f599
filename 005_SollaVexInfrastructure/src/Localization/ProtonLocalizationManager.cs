/*
 * Replaces Telerik control strings. When the UI culture is `pl-PL`, a non-empty entry from
 * `LocalizationResources` wins. Otherwise, or when that entry is missing or empty, Telerik's own
 * string is used.
 */
using Telerik.Windows.Controls;
using System.Resources;

namespace SollaVex.Infrastructure.Localization
{
    public class ProtonLocalizationManager : LocalizationManager
    {
        public override string GetStringOverride(string key)
        {
            if (Language.Resources.Culture.Name.Equals("pl-PL"))
            {
                var polish = LocalizationResources.ResourceManager.GetString(key);
                if (!string.IsNullOrEmpty(polish)) 
                { 
                    return polish;
                }
            }

            var value = base.GetStringOverride(key);
            
            // Any fallback string containing "generating", in any letter case, gets a trailing
            // period appended.
            if (value?.ToLower()?.Contains("generating")  == true)
            {
                value += ".";
            }

            return value;
        }
    }
}
