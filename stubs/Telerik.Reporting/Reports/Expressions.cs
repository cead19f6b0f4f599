// Stand-in for Telerik Reporting's expressions (not served here): "= ..." expressions and "{...}"
// embedded in text, with Fields, Parameters, the functions the reports call (Format, IIf, If,
// IndexOfSubstr) and user functions marked [Function] (called as Namespace.Name). Written from the
// callers, not the library.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Telerik.Reporting.Expressions
{
    /// <summary>Marks a public static method as a user function, called in expressions as Namespace.Name.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public partial class FunctionAttribute : Attribute
    {
        public string Category { get; set; }
        public string Namespace { get; set; }
        public string Description { get; set; }
    }
}

namespace Telerik.Reporting.Processing
{
    using Telerik.Reporting.Expressions;

    /// <summary>Evaluates expressions against a data record and the report's parameters.</summary>
    public partial class ExpressionEvaluator
    {
        private static Dictionary<string, MethodInfo> _functions;
        private readonly object _record;
        private readonly IDictionary<string, Parameter> _parameters;
        private string _text;
        private int _pos;

        public ExpressionEvaluator(object record, IDictionary<string, Parameter> parameters)
        {
            _record = record;
            _parameters = parameters;
        }

        /// <summary>An item's value: "= expr" is evaluated, other text has its "{expr}" parts replaced.</summary>
        public object EvaluateValue(string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;
            if (value.TrimStart().StartsWith("="))
                return Evaluate(value.TrimStart().Substring(1));
            var result = new StringBuilder();
            int i = 0;
            while (i < value.Length)
            {
                int open = value.IndexOf('{', i);
                int close = open < 0 ? -1 : FindClose(value, open);
                if (close < 0)
                {
                    result.Append(value.Substring(i));
                    break;
                }
                result.Append(value, i, open - i);
                result.Append(ToText(Evaluate(value.Substring(open + 1, close - open - 1))));
                i = close + 1;
            }
            return result.ToString();
        }

        public object Evaluate(string expression)
        {
            _text = expression;
            _pos = 0;
            var value = ParseOr();
            SkipSpace();
            if (_pos < _text.Length)
                throw new FormatException($"Unexpected '{_text.Substring(_pos)}' in expression {expression}");
            return value;
        }

        public static string ToText(object value) => value == null ? string.Empty : Convert.ToString(value, CultureInfo.CurrentCulture);

        public static object ConvertTo(object value, Type type)
        {
            var target = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null || (value is string s && s.Length == 0 && target != typeof(string)))
                return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
            if (target.IsInstanceOfType(value))
                return value;
            if (target.IsEnum)
                return value is string text ? Enum.Parse(target, text) : Enum.ToObject(target, value);
            if (target == typeof(string))
                return ToText(value);
            return Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
        }

        private static int FindClose(string text, int open)
        {
            int depth = 0;
            char quote = '\0';
            for (int i = open; i < text.Length; i++)
            {
                char c = text[i];
                if (quote != '\0')
                {
                    if (c == quote)
                        quote = '\0';
                }
                else if (c == '"' || c == '\'')
                    quote = c;
                else if (c == '{')
                    depth++;
                else if (c == '}' && --depth == 0)
                    return i;
            }
            return -1;
        }

        private void SkipSpace()
        {
            while (_pos < _text.Length && char.IsWhiteSpace(_text[_pos]))
                _pos++;
        }

        private bool Take(string token, bool word = false)
        {
            SkipSpace();
            if (string.Compare(_text, _pos, token, 0, token.Length, word ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal) != 0)
                return false;
            if (word && _pos + token.Length < _text.Length && char.IsLetterOrDigit(_text[_pos + token.Length]))
                return false;
            _pos += token.Length;
            return true;
        }

        private object ParseOr()
        {
            var left = ParseAnd();
            while (Take("Or", true))
            {
                var right = ParseAnd();
                left = IsTrue(left) || IsTrue(right);
            }
            return left;
        }

        private object ParseAnd()
        {
            var left = ParseNot();
            while (Take("And", true))
            {
                var right = ParseNot();
                left = IsTrue(left) && IsTrue(right);
            }
            return left;
        }

        private object ParseNot() => Take("Not", true) ? !IsTrue(ParseNot()) : ParseComparison();

        private object ParseComparison()
        {
            var left = ParseAdditive();
            // Only these six comparison operators are parsed. Telerik's Like, In and Between
            // operators are not read here, so the text after them is left over and Evaluate throws
            // a FormatException.
            foreach (var op in new[] { "<>", "<=", ">=", "=", "<", ">" })
            {
                if (!Take(op))
                    continue;
                var right = ParseAdditive();
                int? order = Compare(left, right);
                switch (op)
                {
                    case "=": return order == 0;
                    case "<>": return order != 0;
                    case "<": return order < 0;
                    case ">": return order > 0;
                    case "<=": return order <= 0;
                    default: return order >= 0;
                }
            }
            return left;
        }

        private object ParseAdditive()
        {
            var left = ParseMultiplicative();
            while (true)
            {
                if (Take("+"))
                {
                    var right = ParseMultiplicative();
                    left = left is string || right is string ? ToText(left) + ToText(right) : (object)(ToDouble(left) + ToDouble(right));
                }
                else if (Take("-"))
                    left = ToDouble(left) - ToDouble(ParseMultiplicative());
                else
                    return left;
            }
        }

        private object ParseMultiplicative()
        {
            var left = ParseUnary();
            while (true)
            {
                if (Take("*"))
                    left = ToDouble(left) * ToDouble(ParseUnary());
                else if (Take("/"))
                    left = ToDouble(left) / ToDouble(ParseUnary());
                else
                    return left;
            }
        }

        private object ParseUnary() => Take("-") ? -ToDouble(ParseUnary()) : ParsePrimary();

        private object ParsePrimary()
        {
            SkipSpace();
            if (_pos >= _text.Length)
                throw new FormatException($"Expression ends early: {_text}");
            char c = _text[_pos];
            if (c == '(')
            {
                _pos++;
                var inner = ParseOr();
                Expect(")");
                return inner;
            }
            if (c == '"' || c == '\'')
            {
                int end = _text.IndexOf(c, _pos + 1);
                if (end < 0)
                    throw new FormatException($"Unclosed text in expression {_text}");
                var literal = _text.Substring(_pos + 1, end - _pos - 1);
                _pos = end + 1;
                return literal;
            }
            if (char.IsDigit(c))
            {
                int start = _pos;
                while (_pos < _text.Length && (char.IsDigit(_text[_pos]) || _text[_pos] == '.'))
                    _pos++;
                var number = _text.Substring(start, _pos - start);
                return number.Contains(".") ? (object)double.Parse(number, CultureInfo.InvariantCulture) : int.Parse(number, CultureInfo.InvariantCulture);
            }
            var path = new List<string> { Identifier() };
            while (Take("."))
                path.Add(Identifier());
            if (Take("("))
            {
                var args = new List<object>();
                if (!Take(")"))
                {
                    do
                        args.Add(ParseOr());
                    while (Take(","));
                    Expect(")");
                }
                return Call(string.Join(".", path), args);
            }
            return Resolve(path);
        }

        private string Identifier()
        {
            SkipSpace();
            int start = _pos;
            while (_pos < _text.Length && (char.IsLetterOrDigit(_text[_pos]) || _text[_pos] == '_'))
                _pos++;
            if (start == _pos)
                throw new FormatException($"Name expected at {_pos} in expression {_text}");
            return _text.Substring(start, _pos - start);
        }

        private void Expect(string token)
        {
            if (!Take(token))
                throw new FormatException($"'{token}' expected in expression {_text}");
        }

        private object Resolve(List<string> path)
        {
            switch (path[0])
            {
                case "Fields":
                    return path.Count == 2 && path[1] == "Item" && Member(_record, "Item", out var own) == false
                        ? _record
                        : Walk(_record, path.Skip(1));
                case "Parameters":
                    _parameters.TryGetValue(path[1], out var parameter);
                    return path.Count > 2 ? parameter?.Value : parameter;
                case "PageNumber":
                case "PageCount":
                    // PageNumber and PageCount give placeholder text here, and pagination later
                    // swaps in the digits. Telerik gives them as numbers, so in this stub they
                    // compare and add as text.
                    return "{" + path[0] + "}";
                case "null":
                case "Nothing":
                    return null;
                case "True":
                case "true":
                    return true;
                case "False":
                case "false":
                    return false;
            }
            var enumType = typeof(ExpressionEvaluator).Assembly.GetType("Telerik.Reporting." + path[0]);
            if (enumType != null && enumType.IsEnum && path.Count == 2)
                return Enum.Parse(enumType, path[1]);
            throw new FormatException($"Unknown name {string.Join(".", path)} in expression {_text}");
        }

        private static object Walk(object value, IEnumerable<string> members)
        {
            foreach (var name in members)
            {
                if (value == null)
                    return null;
                Member(value, name, out value);
            }
            return value;
        }

        private static bool Member(object owner, string name, out object value)
        {
            value = null;
            if (owner == null)
                return false;
            var property = owner.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase)
                .FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase) && p.GetIndexParameters().Length == 0);
            if (property != null)
            {
                value = property.GetValue(owner);
                return true;
            }
            var field = owner.GetType().GetField(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (field != null)
            {
                value = field.GetValue(owner);
                return true;
            }
            return false;
        }

        private object Call(string name, List<object> args)
        {
            // Only these three built-in functions are known. Other Telerik functions such as Sum,
            // Count or CStr fall through to the user-function lookup and throw a
            // MissingMethodException here.
            switch (name)
            {
                case "Format":
                    return string.Format(CultureInfo.CurrentCulture, ToText(args[0]), args.Skip(1).ToArray());
                case "IIf":
                case "If":
                    return IsTrue(args[0]) ? args[1] : args[2];
                case "IndexOfSubstr":
                    return args[0] == null ? -1 : ToText(args[0]).IndexOf(ToText(args[1]), StringComparison.Ordinal);
            }
            if (!Functions().TryGetValue(name, out var method))
                throw new MissingMethodException($"Unknown function {name} in expression {_text}");
            var parameters = method.GetParameters();
            var values = parameters.Select((p, i) => i < args.Count ? ConvertTo(args[i], p.ParameterType) : p.DefaultValue).ToArray();
            return method.Invoke(null, values);
        }

        /// <summary>The [Function] methods of the loaded assemblies, by Namespace.Name.</summary>
        private static Dictionary<string, MethodInfo> Functions()
        {
            if (_functions != null)
                return _functions;
            var found = new Dictionary<string, MethodInfo>();
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types.Where(t => t != null).ToArray();
                }
                foreach (var method in types.SelectMany(StaticMethods))
                {
                    var attribute = method.GetCustomAttribute<FunctionAttribute>();
                    if (attribute != null)
                        found[$"{attribute.Namespace}.{method.Name}"] = method;
                }
            }
            return _functions = found;
        }

        /// <summary>The type's report functions; none for a type that can't load here (a WPF control's stand-in under Mono).</summary>
        private static MethodInfo[] StaticMethods(Type type)
        {
            try
            {
                return type.GetMethods(BindingFlags.Public | BindingFlags.Static).Where(m => m.GetCustomAttribute<FunctionAttribute>() != null).ToArray();
            }
            catch (Exception e) when (e is TypeLoadException || e is System.IO.FileNotFoundException)
            {
                return new MethodInfo[0];
            }
        }

        /// <summary>Forgets the user functions found, so assemblies loaded since are searched.</summary>
        internal static void ResetFunctions() => _functions = null;

        private static bool IsTrue(object value) => value is bool b ? b : value != null && !(value is string s && s.Length == 0) && !(IsNumber(value) && ToDouble(value) == 0);

        private static bool IsNumber(object value) => value is int || value is long || value is short || value is double || value is float || value is decimal || value is byte;

        private static double ToDouble(object value) => value == null ? 0 : Convert.ToDouble(value, CultureInfo.InvariantCulture);

        private static int? Compare(object left, object right)
        {
            if (left == null || right == null)
                return left == null && right == null ? 0 : (int?)null;
            if (IsNumber(left) && IsNumber(right))
                return ToDouble(left).CompareTo(ToDouble(right));
            if (left is IComparable comparable && left.GetType() == right.GetType())
                return comparable.CompareTo(right);
            return string.CompareOrdinal(ToText(left), ToText(right));
        }
    }
}
