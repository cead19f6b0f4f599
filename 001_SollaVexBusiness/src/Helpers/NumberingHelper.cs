/*
 * Builds a document number string from a stored number and a print date, then fills placeholders
 * with the customer id, object id and user initials. Both CalcNumber overloads gather the same
 * five values from different record types and pass them to Calculate. The pattern comes from the
 * shared, writable NumberFormat field.
 */
using System;
using System.Linq;
using SollaVex.Business.Domain;

namespace SollaVex.Business.Helpers
{
    public static class NumberingHelper
    {
        /// <summary>
        /// In the pattern, # is the stored number, yyyy the print year and mm the two-digit print
        /// month, while $z, $o and $u take the customer id, object id and initials. As a public
        /// static field, any change applies to every later call.
        /// </summary>
        public static string NumberFormat = "#/yyyy";

        public static string CalcNumber(ProtlistItem protlistItem)
        {
            string value = null;

            if (protlistItem == null)
                return value;

            string initials = GetInitials(protlistItem.user_lastname);
            value = Calculate(protlistItem.number_text, protlistItem.print_date, protlistItem.c_id_txt, protlistItem.o_id_txt, initials);
            
            return value;
        }

        public static string CalcNumber(prot prot)
        {
            string value = null;

            if (prot == null)
                return value;

            string initials = GetInitials(prot.user_createdby_lastname);
            value = Calculate(prot.number_text, prot.print_date, prot.customer?.id_txt, prot._object?.id_txt, initials);

            return value;
        }

        private static string Calculate(
            string number_text, DateTime? print_date, string c_id_txt = null, string o_id_txt = null,
            string initials = null)
        {
            string value = number_text;
            // Without a print date the pattern is skipped and the raw number text is kept, though
            // placeholders inside it are still replaced. For example, pattern "#/mm/$u" with
            // number "12", print month 5 and initials "JK" gives "12/05/JK".
            if (print_date != null)
            {
                value = NumberFormat?.Replace("#", number_text);
                value = value.Replace("yyyy", print_date?.ToString("yyyy"));
                value = value.Replace("mm", print_date?.ToString("MM"));
            }

            // A missing id or missing initials become a single space rather than leaving the
            // placeholder.
            if (c_id_txt != null)
                value = value?.Replace("$z", c_id_txt);
            else
                value = value?.Replace("$z", " ");

            if (o_id_txt != null)
                value = value?.Replace("$o", o_id_txt);
            else
                value = value?.Replace("$o", " ");

            if (initials != null)
                value = value?.Replace("$u", initials);
            else
                value = value?.Replace("$u", " ");

            return value;
        }
        

        /// <summary>
        /// Joins the uppercased first letter of each space-separated word that starts with a
        /// letter, e.g. "van der Berg" gives "VDB". Words starting with a digit or symbol are
        /// skipped, so the result can be an empty string rather than null.
        /// </summary>
        private static string GetInitials(string value)
        {
            if (string.IsNullOrEmpty(value))
                return null;

            return String.Concat(value.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .Where(x => x.Length >= 1 && char.IsLetter(x[0]))
                .Select(x => char.ToUpper(x[0])));
        }
    }
}
