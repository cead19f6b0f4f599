/*
 * Turns the text of Ion.Sdk.Idi measurement values into numbers, and pulls circuit and symbol
 * labels from a measurement. GetCleanValue and GetParameterValueDouble both pass their text to
 * GetCleanTextValue. That method maps flagged readings to small negative sentinels, strips unit
 * text and parses what is left with a comma decimal separator. GetParameterValue and GetLimitValue
 * return the raw text of a named entry only when its value is available.
 * GetCircuitAndSymbolFromResult works on its own from the DateTime parameter, the comment and one
 * application setting.
 */
using SollaVex.Business.ApplicationSettings;
using SollaVex.Data;
using Ion.Sdk.Idi;
using System;
using System.Collections.Generic;

namespace SollaVex.Meters.Elsalix.Map
{
    public static class ElsalixHelper
    {
        /// <summary>
        /// Returns null both for a missing value and for an unavailable one, so callers cannot tell
        /// these apart.
        /// </summary>
        public static double? GetCleanValue(this Ion.Sdk.Idi.Value Value)
        {
            if (Value == null)
                return null;

            if (!Value.IsAvailable)
                return null;

            return GetCleanTextValue(Value.GetText());
        }
        public static double? GetCleanTextValue(this string ValueText)
        {
            double? Value = null;

            if (string.IsNullOrEmpty(ValueText))
                return null;

            // Marker checks run before unit stripping so a flagged reading maps to its sentinel
            // instead of parsing the digits next to it. Order matters: "&gt;" wins over "<", so
            // ">---" yields -0.004.
            if (ValueText.Contains(">") || ValueText.Contains("&gt;"))
                return -0.004;

            if (ValueText.Contains(@"---"))
                return -0.002;

            if (ValueText.Contains(@"<"))
                return -0.002;

            if (ValueText.Contains(@"!"))
                return -0.003;

            // Units are removed longest first. "kOhm", "mA", "ms" and "kW" must go before "Ohm",
            // "A", "s" and "W", or a leftover prefix letter would make the parse fail. For
            // example, "12.5 kW" becomes "12,5 " and parses to 12.5.
            ValueText = ValueText.Replace("Percent", "");

            ValueText = ValueText.Replace("klux", "");
            ValueText = ValueText.Replace("lux", "");

            ValueText = ValueText.Replace(".", ",");
            ValueText = ValueText.Replace(">", "");
            ValueText = ValueText.Replace("&gt;", "");
            ValueText = ValueText.Replace("<", "");
            ValueText = ValueText.Replace("---", "");
            ValueText = ValueText.Replace("!", "");

            ValueText = ValueText.Replace("Ohmm", "");
            ValueText = ValueText.Replace("mOhm", "");
            ValueText = ValueText.Replace("MOhm", "");
            ValueText = ValueText.Replace("kOhm", "");
            ValueText = ValueText.Replace("Ohm", "");
            ValueText = ValueText.Replace("ms", "");
            ValueText = ValueText.Replace("mA", "");
            ValueText = ValueText.Replace("Hz", "");

            ValueText = ValueText.Replace("MVAr", "");
            ValueText = ValueText.Replace("kVAr", "");
            ValueText = ValueText.Replace("VAr", "");

            ValueText = ValueText.Replace("MVA", "");
            ValueText = ValueText.Replace("kVA", "");
            ValueText = ValueText.Replace("VA", "");

            ValueText = ValueText.Replace("MW", "");
            ValueText = ValueText.Replace("kW", "");
            ValueText = ValueText.Replace("W", "");

            ValueText = ValueText.Replace("V", "");
            ValueText = ValueText.Replace("A", "");
            ValueText = ValueText.Replace("s", "");


            ValueText = ValueText.Replace("c", "");
            ValueText = ValueText.Replace("i", "");


            try
            {
                // The culture's decimal separator is set to a comma to match the dot-to-comma
                // replacement, so "230,1" parses to 230.1 whatever the machine's culture is.
                System.Globalization.CultureInfo Culture = new System.Globalization.CultureInfo("pl-PL");               
                Culture.NumberFormat.NumberDecimalSeparator = ",";

                ValueText = ValueText.Replace(".", ",");
         
                Value = double.Parse(ValueText, Culture);
            }

            catch (Exception ex)
            {
                // Text that is still not a number after stripping, such as one with an unlisted
                // unit, is logged to the console and gives null instead of an exception.
                Console.WriteLine(ex.ToString());
                Value = null;
            }

            return Value;
        }
        /// <summary>
        /// Builds (circuit, symbol) from a measurement, where the DateTime token is the second
        /// space-separated part of the DateTime text. A comment "L1@K2" gives ("L1", "K2"). A
        /// comment without "@" gives (comment, token). An empty comment gives (null, null), or
        /// (null, token) when datetime_as_symbol is set.
        /// </summary>
        public static (string, string) GetCircuitAndSymbolFromResult(Ion.Sdk.Idi.Measurement ms, AppSettings appSettings)
        {
            string circuit = null;
            string symbol = null;

            string datetime = "";

            string comment = ms?.Comment;

            try
            {
                if (ms?.Parameters?.Get("DateTime") != null)
                {
                    datetime = ms?.Parameters?.Get("DateTime")?.Value?.GetText();

                    // Text "a b c" yields "b", and text with no space is kept whole. Any exception
                    // while reading leaves an empty string.
                    string[] splited = datetime?.Split(' ');
                    if(splited != null && splited.Length > 1)
                    {
                        datetime = splited[1];
                    }
                }
            }
            catch
            {
                datetime = "";
            }

            if ((appSettings != null) && appSettings.Settings.MetersSettings.MetersElsalixSettings.datetime_as_symbol) 
                symbol = datetime;

            if (!string.IsNullOrEmpty(comment))
            {
                circuit = ms?.Comment;
                // A non-empty comment sets the symbol to the DateTime token even when
                // datetime_as_symbol is off.
                symbol = datetime; 
                if (comment?.Contains(@"@") == true)
                {
                    // Only the first two '@'-separated parts are used. "A@B@C" gives circuit "A"
                    // and symbol "B", and "A@" gives an empty symbol.
                    string[] splited = comment.Split('@');
                    if (splited.Length > 1)
                    {
                        circuit = splited[0];
                        symbol = splited[1];
                    }
                }
            }

            return (circuit, symbol);
        }
        /// <summary>
        /// Returns null for a null collection or name, a name not found, or a value that is not
        /// available; otherwise it returns the unparsed text.
        /// </summary>
        public static string GetParameterValue(this IEnumerable<MeasurementParameter> Parameters, string Name)
        {
            string Value = null;

            if (Parameters == null || Name == null)
                return Value;

            MeasurementParameter Parameter = Parameters?.Get(Name);
            if (Parameter != null && Parameter?.Value?.IsAvailable == true)
            {
                Value = Parameter.Value.GetText();
            }

            return Value;
        }
        /// <summary>
        /// Follows the same rules as GetParameterValue, but for limits.
        /// </summary>
        public static string GetLimitValue(this IEnumerable<MeasurementResultLimit> Limits, string Name)
        {
            string Value = null;

            if (Limits == null || Name == null)
                return Value;

            MeasurementResultLimit Parameter = Limits.Get(Name);
            if (Parameter != null && Parameter?.Value?.IsAvailable == true)
            {
                Value = Parameter.Value.GetText();
            }

            return Value;
        }
        /// <summary>
        /// Gives 0 instead of null for a missing or unparseable value, so a real zero looks the
        /// same as no value. Flagged readings still come back as sentinels, such as -0.002 for
        /// "---".
        /// </summary>
        public static double GetParameterValueDouble(this IEnumerable<MeasurementParameter> Parameters, string Name)
        {
            double Value = 0;

            if (Parameters == null || Name == null)
                return Value;

            string ValueText = GetParameterValue(Parameters, Name);

            if (!string.IsNullOrEmpty(ValueText))
            {
                Value = GetCleanTextValue(ValueText).GetValueOrDefault();
            }

            return Value;
        }
    }
}
