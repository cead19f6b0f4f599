/*
 * Fills the shared value record for a current reading. Only a result named I1 writes its cleaned
 * value, the unit A and a fixed result flag under type 22. Any other result, including a null one,
 * returns the record unchanged.
 */
using System.Threading.Tasks;
using Ion.Sdk.Idi;
using Ion.Sdk.Ddr;
using SDK=Ion.Sdk;
using SollaVex.Business.Domain;

namespace SollaVex.Meters.Elsalix.Map
{
    public static class MapCurrents2Ch
    {
        public static async Task<m_values?> Map(Measurement ms, MeasurementResult? mr, m_values mv)
        {
            if (mr?.Info?.Name == "I1")
            {
                double? I = ElsalixHelper.GetCleanValue( mr.Value);

                mv.type_id = 22; 
                mv.value1 = I;
                mv.circuit = "Prąd";
                mv.string1 = "A";
                mv.result = "Tak";
            }
            return mv;
        }

    }
}
