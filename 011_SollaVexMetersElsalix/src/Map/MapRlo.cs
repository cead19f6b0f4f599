/*
 * Copies the cleaned measured value into the record under type 32. A second value is added only
 * when the measurement has limits.
 */
using System.Threading.Tasks;
using Ion.Sdk.Idi;
using SDK=Ion.Sdk;
using SollaVex.Business.Domain;

namespace SollaVex.Meters.Elsalix.Map
{
    public static class MapRlo
    {
        public static async Task<m_values?> Map(Measurement ms, MeasurementResult mr, m_values mv)
        {
            mv.type_id = 32;

            double? value = ElsalixHelper.GetCleanValue(mr.Value);
            mv.value1 = value;
            // The limit comes from the Limit_Rlow entry and is cleaned from its text form.
            if (ms?.HasLimits ?? false)
                mv.value2 = ElsalixHelper.GetCleanTextValue(ElsalixHelper.GetLimitValue(ms?.Limits, "Limit_Rlow"));
            
            return mv;
        }
    }
}
