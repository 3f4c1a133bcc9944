// Plain stand-in for WMI (Windows Management Instrumentation) on the watched servers, serving
// machines and services from data files, for running the program off Windows.
// This file holds the queries: the WQL the program sends is parsed and run on the machine's
// services; any other query throws "Invalid query".
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ObjectQuery
    {
        public ObjectQuery(string query)
        {
            QueryString = query;
        }

        public string QueryString { get; set; }
    }

    public class ManagementObjectCollection : IEnumerable<ManagementObject>, IDisposable
    {
        private readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            this.objects = objects;
        }

        public int Count => objects.Count;

        public IEnumerator<ManagementObject> GetEnumerator() => objects.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        // The real collection holds a COM enumerator; here there is nothing to release.
        public void Dispose()
        {
        }
    }

    public class ManagementObjectSearcher : IDisposable
    {
        // A quoted WQL string, '...' or "...", in which \x stands for x.
        private const string Literal = @"(?:'(?<value>(?:\\.|[^'\\])*)'|""(?<value>(?:\\.|[^""\\])*)"")";

        // Select * from Win32_Service [Where Property = 'value']
        private static readonly Regex Select = new Regex(
            @"^\s*select\s+\*\s+from\s+win32_service(?:\s+where\s+(?<property>\w+)\s*=\s*" + Literal + @")?\s*$",
            RegexOptions.IgnoreCase);

        // Associators of {Win32_Service.Name="value"} Where Role=Antecedent|Dependent
        private static readonly Regex Associators = new Regex(
            @"^\s*associators\s+of\s+\{\s*win32_service\.name\s*=\s*" + Literal +
            @"\s*\}\s+where\s+role\s*=\s*(?<role>antecedent|dependent)\s*$",
            RegexOptions.IgnoreCase);

        private readonly ManagementScope scope;
        private readonly ObjectQuery query;

        public ManagementObjectSearcher(ManagementScope scope, ObjectQuery query)
        {
            this.scope = scope;
            this.query = query;
        }

        // The real searcher is a component; here there is nothing to release.
        public void Dispose()
        {
        }

        // Connects first if the scope is not connected yet, with the same checks as Connect.
        public ManagementObjectCollection Get()
        {
            if (scope.Machine == null)
                scope.Connect();
            Machine machine = scope.Machine;
            lock (WmiData.Lock)
            {
                var found = Run(machine, query.QueryString ?? "");
                return new ManagementObjectCollection(found.Select(s => new ManagementObject(machine, s)).ToList());
            }
        }

        private static IEnumerable<Service> Run(Machine machine, string wql)
        {
            Match m = Select.Match(wql);
            if (m.Success)
            {
                if (!m.Groups["property"].Success)
                    return machine.Services.ToList();
                string property = m.Groups["property"].Value;
                string value = Unescape(m.Groups["value"].Value);
                return machine.Services.Where(s => Matches(new ManagementObject(machine, s), property, value)).ToList();
            }

            m = Associators.Match(wql);
            if (m.Success)
            {
                Service service = machine.Find(Unescape(m.Groups["value"].Value));
                if (service == null)
                    throw new ManagementException("Not found");
                // Role=Antecedent: the named service is the antecedent, so these are its dependents.
                bool dependents = Machine.Same(m.Groups["role"].Value, "Antecedent");
                return (dependents ? machine.DependentsOf(service) : machine.DependenciesOf(service)).ToList();
            }

            throw new ManagementException("Invalid query");
        }

        // String comparison in WQL ignores case; a property the class lacks makes the query invalid.
        private static bool Matches(ManagementBaseObject obj, string property, string value)
        {
            if (!obj.Has(property))
                throw new ManagementException("Invalid query");
            return Machine.Same(obj[property] as string, value);
        }

        private static string Unescape(string value)
        {
            return Regex.Replace(value, @"\\(.)", "$1");
        }
    }
}
