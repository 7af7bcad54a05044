// Stand-in for System.Management: WMI on remote Windows machines is a host that can't be had
// here. Each machine is one CIM-XML file <server>.xml in the folder WMI_STUB_DIR names, holding
// INSTANCE elements whose PROPERTY and PROPERTY.ARRAY values come back typed as WMI gives them.
// Get() evaluates the WQL the collectors send: "select * from Class" with an optional where of
// = and != comparisons joined by and. A server with no file fails as an unreachable host does,
// and a file whose root names a USER and PASSWORD refuses other credentials.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace System.Management
{
    public class ConnectionOptions
    {
        public string Username { get; set; }

        public string Password { get; set; }
    }

    public class ManagementPath
    {
        public ManagementPath(string path)
        {
            Match match = Regex.Match(path ?? "", @"^\\\\([^\\]+)\\");
            Server = match.Success ? match.Groups[1].Value : ".";
        }

        public string Server { get; set; }
    }

    public class ManagementScope
    {
        XElement machine;

        public ManagementScope(string path) : this(path, new ConnectionOptions()) { }

        public ManagementScope(string path, ConnectionOptions options)
        {
            Path = new ManagementPath(path);
            Options = options ?? new ConnectionOptions();
        }

        public ManagementPath Path { get; set; }

        public ConnectionOptions Options { get; set; }

        public bool IsConnected { get { return machine != null; } }

        public void Connect()
        {
            string folder = Environment.GetEnvironmentVariable("WMI_STUB_DIR") ?? AppDomain.CurrentDomain.BaseDirectory;
            string file = System.IO.Path.Combine(folder, Path.Server + ".xml");
            if (!File.Exists(file))
                throw new COMException("The RPC server is unavailable. (Exception from HRESULT: 0x800706BA)", unchecked((int)0x800706BA));
            XElement root = XDocument.Load(file).Root;
            string user = (string)root.Attribute("USER");
            if (user != null && (!string.Equals(user, Options.Username, StringComparison.OrdinalIgnoreCase) || (string)root.Attribute("PASSWORD") != Options.Password))
                throw new UnauthorizedAccessException("Access is denied. (Exception from HRESULT: 0x80070005 (E_ACCESSDENIED))");
            machine = root;
        }

        internal IEnumerable<XElement> Instances(string className)
        {
            if (!IsConnected) Connect();
            return machine.Descendants("INSTANCE").Where(i => string.Equals((string)i.Attribute("CLASSNAME"), className, StringComparison.OrdinalIgnoreCase));
        }
    }

    public class ObjectQuery
    {
        public ObjectQuery(string queryString)
        {
            QueryString = queryString;
        }

        public string QueryString { get; set; }
    }

    public class ManagementObjectSearcher : IDisposable
    {
        static readonly Regex Select = new Regex(@"^\s*select\s+\*\s+from\s+(\w+)(?:\s+where\s+(.+?))?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        static readonly Regex Condition = new Regex(@"^\s*(\w+)\s*(=|!=|<>)\s*('(?:[^'\\]|\\.)*'|[^\s']+)\s*$", RegexOptions.Singleline);

        readonly ManagementScope scope;
        readonly ObjectQuery query;

        public ManagementObjectSearcher(ManagementScope scope, ObjectQuery query)
        {
            this.scope = scope;
            this.query = query;
        }

        public ManagementObjectCollection Get()
        {
            Match select = Select.Match(query.QueryString);
            if (!select.Success)
                throw new ManagementException("Invalid query");
            List<Match> conditions = new List<Match>();
            if (select.Groups[2].Success)
            {
                foreach (string part in Regex.Split(select.Groups[2].Value, @"\s+and\s+(?=(?:[^']*'[^']*')*[^']*$)", RegexOptions.IgnoreCase))
                {
                    Match condition = Condition.Match(part);
                    if (!condition.Success)
                        throw new ManagementException("Invalid query");
                    conditions.Add(condition);
                }
            }
            List<ManagementBaseObject> result = new List<ManagementBaseObject>();
            foreach (XElement instance in scope.Instances(select.Groups[1].Value))
            {
                ManagementBaseObject obj = new ManagementBaseObject(instance);
                if (conditions.All(c => Matches(obj, c)))
                    result.Add(obj);
            }
            return new ManagementObjectCollection(result);
        }

        static bool Matches(ManagementBaseObject obj, Match condition)
        {
            string literal = condition.Groups[3].Value;
            if (literal.StartsWith("'"))
                literal = Regex.Replace(literal.Substring(1, literal.Length - 2), @"\\(.)", "$1");
            object value = obj[condition.Groups[1].Value];
            string text = value is bool ? value.ToString().ToLowerInvariant() : Convert.ToString(value, CultureInfo.InvariantCulture);
            bool equal = value != null && string.Equals(text, literal, StringComparison.OrdinalIgnoreCase);
            return condition.Groups[2].Value == "=" ? equal : !equal;
        }

        public void Dispose() { }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        readonly List<ManagementBaseObject> objects;

        internal ManagementObjectCollection(List<ManagementBaseObject> objects)
        {
            this.objects = objects;
        }

        public int Count { get { return objects.Count; } }

        public IEnumerator GetEnumerator() { return objects.GetEnumerator(); }

        /// <summary>
        /// Dispose does nothing in this stub, whereas the real ManagementObjectCollection releases
        /// the COM enumerator it holds.
        /// </summary>
        public void Dispose() { }
    }

    public class ManagementBaseObject : IDisposable
    {
        readonly Dictionary<string, object> properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        internal ManagementBaseObject(XElement instance)
        {
            foreach (XElement property in instance.Elements("PROPERTY"))
            {
                XElement value = property.Element("VALUE");
                properties[(string)property.Attribute("NAME")] = value == null ? null : Typed(value.Value, (string)property.Attribute("TYPE"));
            }
            foreach (XElement property in instance.Elements("PROPERTY.ARRAY"))
            {
                XElement values = property.Element("VALUE.ARRAY");
                string type = (string)property.Attribute("TYPE");
                object array = null;
                if (values != null)
                {
                    List<object> items = values.Elements("VALUE").Select(v => Typed(v.Value, type)).ToList();
                    Type elementType = items.Count > 0 ? items[0].GetType() : typeof(string);
                    Array typed = Array.CreateInstance(elementType, items.Count);
                    for (int i = 0; i < items.Count; i++) typed.SetValue(items[i], i);
                    array = typed;
                }
                properties[(string)property.Attribute("NAME")] = array;
            }
        }

        /// <summary>
        /// A property the class does not have throws, as WMI does ("Not found").
        /// </summary>
        public object this[string propertyName]
        {
            get
            {
                object value;
                if (!properties.TryGetValue(propertyName, out value))
                    throw new ManagementException("Not found");
                return value;
            }
        }

        static object Typed(string text, string type)
        {
            CultureInfo c = CultureInfo.InvariantCulture;
            switch ((type ?? "string").ToLowerInvariant())
            {
                case "boolean": return bool.Parse(text.Trim());
                case "uint8": return byte.Parse(text, c);
                case "sint8": return sbyte.Parse(text, c);
                case "uint16": return ushort.Parse(text, c);
                case "sint16": return short.Parse(text, c);
                case "uint32": return uint.Parse(text, c);
                case "sint32": return int.Parse(text, c);
                case "uint64": return ulong.Parse(text, c);
                case "sint64": return long.Parse(text, c);
                case "real32": return float.Parse(text, c);
                case "real64": return double.Parse(text, c);
                case "char16": return text[0];
                default: return text;
            }
        }

        /// <summary>
        /// Empty in this stub; the real ManagementBaseObject releases its underlying WMI object on
        /// Dispose.
        /// </summary>
        public void Dispose() { }
    }

    public class ManagementException : SystemException
    {
        public ManagementException(string message) : base(message) { }
    }
}
