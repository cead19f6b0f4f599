// Stand-in for Telerik Reporting's object data source (not served here): a method (DataMember) of
// an object or of a new instance of a type, called with its parameters when a report is processed.
// Written from the callers, not the library.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Telerik.Reporting
{
    public abstract partial class DataSource
    {
        public string Name { get; set; }
    }

    public partial class ObjectDataSourceParameter
    {
        public ObjectDataSourceParameter(string name, Type type, object value)
        {
            Name = name;
            Type = type;
            Value = value;
        }

        public string Name { get; }
        public Type Type { get; }

        /// <summary>A value, or an expression ("= Parameters.X.Value") evaluated when the data is read.</summary>
        public object Value { get; }
    }

    public partial class ObjectDataSource : DataSource
    {
        /// <summary>An object, or a Type of which a new instance is made.</summary>
        public object DataSource { get; set; }
        public string DataMember { get; set; }
        public List<ObjectDataSourceParameter> Parameters { get; } = new List<ObjectDataSourceParameter>();

        /// <summary>The records: the data member's result, one record when it is not a list.</summary>
        internal IList GetRecords(Func<string, object> evaluate)
        {
            var target = DataSource is Type type ? Activator.CreateInstance(type) : DataSource;
            if (target == null)
                return new object[0];
            object data = target;
            if (!string.IsNullOrEmpty(DataMember))
            {
                var method = target.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                    .FirstOrDefault(m => m.Name == DataMember && m.GetParameters().Length == Parameters.Count)
                    ?? throw new MissingMethodException(target.GetType().Name, DataMember);
                var args = method.GetParameters().Select(p =>
                {
                    var given = Parameters.First(x => x.Name == p.Name).Value;
                    var value = given is string text && text.TrimStart().StartsWith("=") ? evaluate(text) : given;
                    return Processing.ExpressionEvaluator.ConvertTo(value, p.ParameterType);
                }).ToArray();
                data = method.Invoke(target, args);
            }
            if (data == null)
                return new object[0];
            return data is IEnumerable list && !(data is string) ? list.Cast<object>().ToList() : new List<object> { data };
        }
    }
}
