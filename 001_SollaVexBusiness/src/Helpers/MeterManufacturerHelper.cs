/*
 * Lists every MeterManufacturerType value as an anonymous object holding its integer Id and its
 * enum name as Text, in the order Enum.GetValues returns them.
 */
using SollaVex.Business.ApplicationSettings;
using System;
using System.Collections.Generic;

namespace SollaVex.Business.Helpers
{
    public static class MeterManufacturerHelper
    {
        public static IEnumerable<object> Get()
        {
            var types = new List<object>();
            foreach (var r in (MeterManufacturerType[])Enum.GetValues(typeof(MeterManufacturerType)))
            {
                types.Add(new { Id = ((int)r), Text = r.ToString() });
            }

            return types;
        }
    }
}
