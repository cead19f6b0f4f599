// Stand-in for the meter maker's SDK (not served here): the workspace model that the instrument and
// the .padfx files hold, structure objects with their parameters and tests. Plain data objects; the
// .padfx stand-in serializes them as they are (DataContract XML).
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Ion.Sdk.Idi
{
    [DataContract]
    public class Region
    {
        public Region(uint id, uint version)
        {
            Id = id;
            Version = version;
        }

        [DataMember] public uint Id { get; private set; }
        [DataMember] public uint Version { get; private set; }
    }

    [DataContract]
    public class MetaDatum
    {
        [DataMember] public string Key { get; set; }
        [DataMember] public string Value { get; set; }
    }

    /// <summary>An instrument that recorded the workspace.</summary>
    [DataContract]
    public class WorkspaceInstrument
    {
        [DataMember] public string ElsalixInstrumentName { get; set; }
        [DataMember] public string SerialNumber { get; set; }
    }

    [DataContract]
    public class Workspace
    {
        public Workspace(string name, Region region)
        {
            Name = name;
            Region = region;
        }

        [DataMember] public string Name { get; private set; }
        [DataMember] public Region Region { get; private set; }
        [DataMember] public List<MetaDatum> Metadata { get; private set; } = new List<MetaDatum>();
        [DataMember] public List<WorkspaceInstrument> Instruments { get; private set; } = new List<WorkspaceInstrument>();
        [DataMember] public List<StructureObject> StructureObjects { get; private set; } = new List<StructureObject>();
    }

    /// <summary>A node of the workspace's structure (object, block, fuse, connection ...), its type
    /// given by BaseId.</summary>
    [DataContract]
    public class StructureObject
    {
        [DataMember] public int BaseId { get; protected set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public string Comment { get; set; }
        [DataMember] public List<StructureParameter> Parameters { get; protected set; } = new List<StructureParameter>();
        [DataMember] public List<StructureObject> Children { get; protected set; } = new List<StructureObject>();
        [DataMember] public List<ITest> Tests { get; protected set; } = new List<ITest>();

        public bool HasParameters => Parameters?.Count > 0;
    }

    /// <summary>A new structure object of the given type; an object (type 1) comes with its client,
    /// designation and location parameters.</summary>
    [DataContract]
    public class EmptyStructureObject : StructureObject
    {
        public EmptyStructureObject(int baseId, Region region)
        {
            BaseId = baseId;
            if (baseId == 1)
            {
                var client = new StructureParameter(0x0001, "Client");
                client.PredefinedValues.AddRange(new[] { "Organization", "Name", "Address" }.Select(t => new PredefinedValue(t)));
                Parameters.Add(client);
                Parameters.Add(new StructureParameter(0x0042, "Name_designation_of_object"));
                Parameters.Add(new StructureParameter(0x0043, "Location_of_object"));
            }
        }
    }

    [DataContract]
    public class Info
    {
        public Info(string name, Ddr.Unit unit = null)
        {
            Name = name;
            Unit = unit;
        }

        [DataMember] public string Name { get; private set; }
        [DataMember] public Ddr.Unit Unit { get; private set; }
    }

    /// <summary>A reading or setting as the instrument shows it: its text, when one is available.</summary>
    [DataContract]
    public class Value
    {
        public Value(string text) => Text = text;

        [DataMember] private string Text { get; set; }

        public bool IsAvailable => Text != null;

        public string GetText(System.IFormatProvider provider = null) => Text;
    }

    [DataContract]
    public class Parameter
    {
        public Parameter(string name, string value = null)
        {
            Info = new Info(name);
            Value = value == null ? null : new Value(value);
        }

        [DataMember] public Info Info { get; protected set; }
        [DataMember] public Value Value { get; set; }
    }

    [DataContract]
    public class StructureParameter : Parameter
    {
        public StructureParameter(ushort baseId, string name, string value = null) : base(name, value) => BaseId = baseId;

        [DataMember] public ushort BaseId { get; private set; }
        [DataMember] public List<PredefinedValue> PredefinedValues { get; private set; } = new List<PredefinedValue>();

        public void Set(string text) => Value = new Value(text);
    }

    /// <summary>One of a parameter's fixed entries (e.g. "Organization"), with the text entered for it.</summary>
    [DataContract]
    public class PredefinedValue
    {
        public PredefinedValue(string text) => Text = text;

        [DataMember] private string Text { get; set; }
        [DataMember] public string AffiliatedText { get; set; }

        public string GetText() => Text;
    }

    [DataContract]
    public class MeasurementParameter : Parameter
    {
        public MeasurementParameter(string name, string value) : base(name, value) { }
    }

    [DataContract]
    public class MeasurementResultLimit : Parameter
    {
        public MeasurementResultLimit(string name, string value) : base(name, value) { }
    }

    [DataContract]
    public class MeasurementResult : Parameter
    {
        public MeasurementResult(string name, string value, Ddr.Unit unit = null) : base(name, value) => Info = new Info(name, unit);

        public bool IsAvailable => Value?.IsAvailable == true;
    }

    public static class ParameterExtensions
    {
        public static T Get<T>(this IEnumerable<T> items, string name) where T : Parameter =>
            items?.FirstOrDefault(p => p?.Info?.Name == name);

        public static PredefinedValue Get(this IEnumerable<PredefinedValue> items, string text) =>
            items?.FirstOrDefault(v => v?.GetText() == text);
    }
}
