/*
 * Identifies which meter produced an imported file; the values are int-backed and numbered in
 * declaration order, starting with None as 0.
 */
namespace SollaVex.Meters.Helpers
{
    public enum MeterType : int
    {
        None,
        Amprobe_ProInstall_200,
        Benning_PV3,
        Fluke_1654B,
        Fluke_1664FC,
        HT_Macrotest_G3,
        Elsalix_MI3152,
        Elsalix_MI3152H,
        Elsalix_MI3155,
        Elsalix_MI3102BT,
        Elsalix_MI3102HBT,
        Elsalix_MI3100SE,
        Kyoritsu_KEW6016,
        Kyoritsu_KT65,
        Kyoritsu_KEW6516BT
    }
}
