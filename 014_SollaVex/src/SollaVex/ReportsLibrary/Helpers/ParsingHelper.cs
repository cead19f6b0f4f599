using SollaVex.Business.Domain;
using System;
using System.Reflection;
using System.Text.RegularExpressions;

namespace SollaVex.ReportsLibrary.Helpers
{
    public static class ParsingHelper
    {
        /// <summary>
        /// Fills a document's fields: each [name] naming a property of the protocol ("[number_calc]",
        /// "[customer_firm]") becomes its value; other brackets stay as they are.
        /// </summary>
        public static string ParseFields(string text, prot selectedProt)
        {
            if (string.IsNullOrEmpty(text) || selectedProt == null)
            {
                return text;
            }
            return Regex.Replace(text, @"\[(\w+)\]", m =>
            {
                var property = typeof(prot).GetProperty(m.Groups[1].Value, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                return property == null ? m.Value : Convert.ToString(property.GetValue(selectedProt));
            });
        }
    }
}
