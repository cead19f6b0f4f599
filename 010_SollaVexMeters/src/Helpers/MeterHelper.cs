using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Helpers;
using SollaVex.Meters.Fluke;
using SollaVex.Meters.Elsalix;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace SollaVex.Meters.Helpers
{
    /// <summary>
    /// Tries Elsalix first, then Fluke, when no manufacturer is given; it returns null when neither
    /// identifies a meter.
    /// </summary>
    public static class MeterHelper
    {

        public static async Task<Meter> FindMeter(AppSettings appSettings, string portName = null, MeterManufacturerType meterManufacturerType = MeterManufacturerType.Auto, MeterType meterType = MeterType.None)
        {
            Meter meter = null;

            if (meterManufacturerType == MeterManufacturerType.Elsalix || meterManufacturerType == MeterManufacturerType.Auto)
            {
                meter = new MeterElsalix(appSettings, portName, meterType);
                meterType = await meter.FindType();
                if (meterType != MeterType.None)
                {
                    meterManufacturerType = MeterManufacturerType.Elsalix;
                }
            }

            // When Elsalix is found the manufacturer is set, so this probe is skipped and the
            // Elsalix instance is kept.
            if (meterManufacturerType == MeterManufacturerType.Fluke || meterManufacturerType == MeterManufacturerType.Auto)
            {
                meter = new MeterFluke(appSettings, portName, meterType);
                meterType = await meter.FindType();
            }

            // Drops the last probed instance when no type was recognised, so callers only get a
            // meter that answered.
            if (meterType == MeterType.None)
            {
                meter = null;
            }
            return meter;

        }

        /// <summary>
        /// Lists every MeterType name, None included, in declaration order.
        /// </summary>
        public static List<string> GetMetersType()
        {
            return ((MeterType[])MeterType.GetValues(typeof(MeterType))).Cast<MeterType>().Select(v => v.ToString()).ToList();
        }
    }
}
