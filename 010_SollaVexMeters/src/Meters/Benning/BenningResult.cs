/*
 * Holds one semicolon-separated Benning row as raw, unparsed text, with one property per column of
 * the Benning header. MeterBenning fills only Index through Viso, Irr, Ta and Tpv, so the other
 * properties stay null.
 */
namespace SollaVex.Meters.Meters.Benning
{
    public class BenningResult
    {
        public string Index { get; set; }
        public string TestType { get; set; }
        public string Rpe { get; set; }
        public string Voc { get; set; }
        public string Isc { get; set; }
        public string Riso { get; set; }
        public string Viso { get; set; }
        public string Iclamp { get; set; }
        public string ac_dc { get; set; }
        public string Irr { get; set; }
        public string Ta { get; set; }
        public string Tpv { get; set; }
        public string Time { get; set; }
        public string Date { get; set; }
        public string FF { get; set; }
        public string Vmpp { get; set; }
        public string Impp { get; set; }
        public string IVCurve { get; set; }
    }
}
