/*
 * Copies the cleaned measured value into the record under type 8. The result is read
 * null-conditionally, so a missing result still yields a returned record.
 */
using System.Threading.Tasks;
using Ion.Sdk.Idi;
using Ion.Sdk.Ddr;
using SDK=Ion.Sdk;
using SollaVex.Business.Domain;

namespace SollaVex.Meters.Elsalix.Map
{
    public static class MapOsw
    {
        public static async Task<m_values?> Map(Measurement ms, MeasurementResult? mr, m_values mv)
        {
            mv.type_id = 8;

            double? value = ElsalixHelper.GetCleanValue(mr?.Value);
            mv.value1 = value;
            // Only a measurement reporting limits gets a second value, taken from its Limit_Lux
            // entry.
            if (ms?.HasLimits ?? false)
                mv.value2 = ElsalixHelper.GetCleanTextValue(ElsalixHelper.GetLimitValue(ms?.Limits, "Limit_Lux"));
            
            return mv;
        }

    }
}
