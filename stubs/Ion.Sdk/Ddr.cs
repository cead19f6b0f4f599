// Stand-in for the meter maker's SDK (not served here): a result's unit.
using System.Runtime.Serialization;

namespace Ion.Sdk.Ddr
{
    [DataContract]
    public class Unit
    {
        public Unit(string displayValue) => DisplayValue = displayValue;

        [DataMember] public string DisplayValue { get; private set; }
    }
}
