/*
 * Extension returning the Description attribute text of an enum value, or null when there is no
 * matching field or attribute.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace SollaVex.Business.Helpers
{
    public static class EnumHelper
    {
        public static string GetDescription(this Enum value)
        {
            // A combined flags value or an undefined number gives a ToString with no matching
            // field, so the method returns null.
            var field = value.GetType().GetField(value.ToString());
            if(field == null)
            {
                return null;
            }
            var attribute = (DescriptionAttribute)field.GetCustomAttribute(typeof(DescriptionAttribute));
            return attribute?.Description;
        }
    }
}
