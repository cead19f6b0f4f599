/*
 * Maps a KableIsoTypes value to the entry at its numeric position in the comma-separated resource
 * list. Falls back to the enum name when the list is missing or too short.
 */
using SollaVex.Language;
using System;
using System.Linq;

namespace SollaVex.Business.Helpers
{
    public static class KableIsoTypesHelper
    {
        public static string ToFriendlyString(this KableIsoTypes iso)
        {
            Resources.string_prots_kable_istype_items
                ?.Split(',')?.ToList();

            var items = Resources.string_prots_kable_istype_items?.Split(',');
            var len = Enum.GetNames(typeof(KableIsoTypes)).Length;
            int i = (int)iso;
            // With three entries, value 2 returns the third entry and value 3 returns its name;
            // entries are not trimmed, so a space after a comma stays in the text.
            if (items?.Length > i)
            {
                return items[i];
            }

            return iso.ToString();
        }
    }
}
