// Stand-in for the meter maker's SDK (not served here): the tests a structure object holds, single
// measurements, auto sequences and inspections, as plain data objects.
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Ion.Sdk.Idi
{
    public interface ITest
    {
    }

    public enum GeneralStatus
    {
        None,
        Finished,
        ExpertApproved,
        ModerativeApproved,
        ModerativeDisapproved
    }

    [DataContract]
    public class Measurement
    {
        public Measurement(string name) => Info = new Info(name);

        [DataMember] public Info Info { get; private set; }
        [DataMember] public string Comment { get; set; }
        [DataMember] public GeneralStatus Status { get; set; }
        [DataMember] public List<MeasurementResult> Results { get; private set; } = new List<MeasurementResult>();
        [DataMember] public List<MeasurementParameter> Parameters { get; private set; } = new List<MeasurementParameter>();
        [DataMember] public List<MeasurementResultLimit> Limits { get; private set; } = new List<MeasurementResultLimit>();

        public bool HasLimits => Limits?.Count > 0;
    }

    [DataContract]
    public class SingleTest : ITest
    {
        public SingleTest(Measurement measurement) => Measurement = measurement;

        [DataMember] public Measurement Measurement { get; private set; }
    }

    /// <summary>A sequence of tests run one after the other.</summary>
    [DataContract]
    public class AutoSequence : ITest
    {
        public AutoSequence(string name) => Header = new Info(name);

        [DataMember] public Info Header { get; private set; }
        [DataMember] public string Comment { get; set; }
        [DataMember] public List<ITest> Tests { get; private set; } = new List<ITest>();
    }

    /// <summary>A visual inspection item of the instrument's catalogue, its verdict in Value
    /// ("PASS"/"FAIL"), its sub-items in Children.</summary>
    [DataContract]
    public class PredefinedInspection : ITest
    {
        public PredefinedInspection(string name) => Info = new Info(name);

        [DataMember] public Info Info { get; private set; }
        [DataMember] public string Comment { get; set; }
        [DataMember] public Value Value { get; set; }
        [DataMember] public List<ITest> Children { get; private set; } = new List<ITest>();
    }

    [DataContract]
    public class ValidPredefinedInspection : PredefinedInspection
    {
        public ValidPredefinedInspection(string name) : base(name) { }
    }

    /// <summary>An inspection item named by the user.</summary>
    [DataContract]
    public class CustomInspection : ITest
    {
        public CustomInspection(string name) => Name = name;

        [DataMember] public string Name { get; private set; }
        [DataMember] public Value Value { get; set; }
        [DataMember] public List<ITest> Children { get; private set; } = new List<ITest>();
    }

    [DataContract]
    public class ValidCustomInspection : CustomInspection
    {
        public ValidCustomInspection(string name) : base(name) { }
    }
}
