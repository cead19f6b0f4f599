/*
 * Parses a string into enum type T ignoring case; Enum.Parse throws on unknown names and on null.
 */
using System;
using System.ComponentModel;

namespace SollaVex.Business.Helpers
{
    [TypeConverterAttribute(typeof(EnumConverter))]
    public static class EnumSerializationHelper
    {
        public static T FromString<T>(string value)
        {
            return (T)Enum.Parse(typeof(T), value, true);            
        }
    }
}
