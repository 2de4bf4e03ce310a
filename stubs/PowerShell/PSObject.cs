// Stand-in for Windows PowerShell's PSObject and RuntimeException as PowerShellManager
// uses them: output objects rebuilt from the JSON that pwsh writes. On Windows the real
// System.Management.Automation takes its place.
using System.Collections;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace System.Management.Automation
{
    public class RuntimeException : Exception
    {
        public RuntimeException(string message) : base(message)
        {
        }
    }

    public class PSObject
    {
        private readonly JObject properties;

        private PSObject(object baseObject, JObject properties)
        {
            BaseObject = baseObject;
            this.properties = properties;
        }

        public object BaseObject { get; private set; }

        /// <summary>
        /// A JSON object at the top level becomes a Hashtable; an object inside it a PSObject,
        /// an array an object[].
        /// </summary>
        internal static PSObject FromJson(string json)
        {
            var token = JToken.Parse(json);
            var value = ToValue(token, true);
            return value as PSObject ?? new PSObject(value, null);
        }

        private static object ToValue(JToken token, bool topLevel)
        {
            switch (token.Type)
            {
                case JTokenType.Object:
                    var obj = (JObject)token;
                    if (!topLevel)
                        return new PSObject(null, obj);
                    var table = new Hashtable();
                    foreach (var property in obj.Properties())
                        table[property.Name] = ToValue(property.Value, false);
                    return table;
                case JTokenType.Array:
                    return token.Select(t => ToValue(t, false)).ToArray();
                case JTokenType.Null:
                    return null;
                default:
                    return ((JValue)token).Value;
            }
        }

        /// <summary>PowerShell's own form of an object: @{Name=Value; Name=Value}.</summary>
        public override string ToString()
        {
            if (properties == null)
                return Convert.ToString(BaseObject);
            return "@{" + string.Join("; ", properties.Properties().Select(p => p.Name + "=" + Convert.ToString(ToValue(p.Value, false)))) + "}";
        }
    }
}
