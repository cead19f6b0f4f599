// Stand-in for Prism's parameter collection (Prism is not served here): named values handed to
// dialogs and navigation targets, read back typed.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Prism.Common
{
    public abstract class ParametersBase
    {
        private readonly List<KeyValuePair<string, object>> _entries = new List<KeyValuePair<string, object>>();

        public IEnumerable<string> Keys => _entries.Select(e => e.Key);

        public void Add(string key, object value) => _entries.Add(new KeyValuePair<string, object>(key, value));

        public bool ContainsKey(string key) => _entries.Any(e => e.Key == key);

        /// <summary>The first value under the key as T (converted where needed), or default(T) when the key is missing.</summary>
        public T GetValue<T>(string key)
        {
            foreach (var entry in _entries)
                if (entry.Key == key)
                    return (T)Convert(entry.Value, typeof(T));
            return default;
        }

        private static object Convert(object value, Type type)
        {
            if (value == null)
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type.IsInstanceOfType(value))
                return value;
            var target = Nullable.GetUnderlyingType(type) ?? type;
            if (target.IsEnum)
                return value is string text ? Enum.Parse(target, text) : Enum.ToObject(target, value);
            return System.Convert.ChangeType(value, target);
        }
    }
}
