// Plain stand-in for WMI (Windows Management Instrumentation) on the watched servers, serving
// machines and services from data files, for running the program off Windows.
// This file holds the data: one file per machine in the wmi folder beside this DLL, read once per
// process. Changes made through the stand-in last as long as the process.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace System.Management
{
    internal class Service
    {
        public string Name, DisplayName, State, StartMode, StartName, Description;
        public string[] DependsOn;
    }

    internal class Machine
    {
        public string Domain = "", User = "", Password = "";
        public readonly List<Service> Services = new List<Service>();

        public Service Find(string name)
        {
            return Services.FirstOrDefault(s => Same(s.Name, name));
        }

        // The services that the given one depends on.
        public IEnumerable<Service> DependenciesOf(Service service)
        {
            return service.DependsOn.Select(Find).Where(s => s != null);
        }

        // The services that depend on the given one.
        public IEnumerable<Service> DependentsOf(Service service)
        {
            return Services.Where(s => s.DependsOn.Any(name => Same(name, service.Name)));
        }

        // Carries out a Win32_Service method and returns its Win32 return code.
        public uint Invoke(Service service, string method, string startMode)
        {
            switch (method)
            {
                case "ChangeStartMode":
                    string[] modes = { "Boot", "System", "Automatic", "Manual", "Disabled" };
                    string mode = modes.FirstOrDefault(m => Same(m, startMode));
                    if (mode == null)
                        return 21; // invalid parameter
                    service.StartMode = mode == "Automatic" ? "Auto" : mode;
                    return 0;
                case "StartService":
                    if (service.State == "Running")
                        return 10; // already running
                    if (service.StartMode == "Disabled")
                        return 14; // service disabled
                    if (DependenciesOf(service).Any(s => s.State != "Running"))
                        return 13; // dependency not running
                    service.State = "Running";
                    return 0;
                case "StopService":
                    if (service.State == "Stopped")
                        return 5; // cannot accept control
                    if (DependentsOf(service).Any(s => s.State == "Running"))
                        return 3; // running services depend on it
                    service.State = "Stopped";
                    return 0;
                default:
                    throw new ManagementException("Invalid method");
            }
        }

        internal static bool Same(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }
    }

    internal static class WmiData
    {
        // Taken around every query and method call, since the program calls WMI from worker threads.
        public static readonly object Lock = new object();

        // File name without extension (lower case) -> machine.
        private static readonly Dictionary<string, Machine> Machines = Load();

        // Finds the machine for a host name and checks the credentials, as a WMI connection does.
        public static Machine Connect(string host, ConnectionOptions options)
        {
            bool local = host == "" || host == "." || Machine.Same(host, "localhost")
                         || Machine.Same(host, Environment.MachineName);
            Machine machine;
            if (!Machines.TryGetValue(local ? "localhost" : host.ToLowerInvariant(), out machine))
                throw new COMException("The RPC server is unavailable.", unchecked((int)0x800706BA));
            if (local)
                return machine; // local connections take no credentials

            // The domain comes as Authority "ntlmdomain:DOMAIN" or as "DOMAIN\user"; if none is
            // given, any domain is accepted.
            string user = options?.Username ?? "", domain = "";
            int slash = user.IndexOf('\\');
            if (slash >= 0)
            {
                domain = user.Substring(0, slash);
                user = user.Substring(slash + 1);
            }
            string authority = options?.Authority ?? "";
            if (authority.StartsWith("ntlmdomain:", StringComparison.OrdinalIgnoreCase))
                domain = authority.Substring("ntlmdomain:".Length);

            bool allowed = machine.User != "" && Machine.Same(user, machine.User)
                           && options?.Password == machine.Password
                           && (domain == "" || Machine.Same(domain, machine.Domain));
            if (!allowed)
                throw new UnauthorizedAccessException("Access is denied.");
            return machine;
        }

        // File format: lines starting with # are comments; "key = value" lines give the account
        // (domain, user, password); every line holding | is a service:
        // Name | DisplayName | State | StartMode | StartName | Description | DependsOn (comma separated)
        private static Dictionary<string, Machine> Load()
        {
            var machines = new Dictionary<string, Machine>();
            string folder = Path.Combine(Path.GetDirectoryName(typeof(WmiData).Assembly.Location), "wmi");
            if (!Directory.Exists(folder))
                return machines;
            foreach (string file in Directory.GetFiles(folder, "*.txt"))
            {
                var machine = new Machine();
                foreach (string raw in File.ReadAllLines(file))
                {
                    string line = raw.Trim();
                    if (line == "" || line.StartsWith("#"))
                        continue;
                    if (line.Contains("|"))
                    {
                        string[] f = line.Split('|').Select(x => x.Trim()).ToArray();
                        machine.Services.Add(new Service
                        {
                            Name = f[0],
                            DisplayName = f[1],
                            State = f[2],
                            StartMode = f[3],
                            StartName = f[4],
                            Description = f.Length > 5 && f[5] != "" ? f[5] : null, // null as in WMI
                            DependsOn = f.Length > 6
                                ? f[6].Split(',').Select(x => x.Trim()).Where(x => x != "").ToArray()
                                : new string[0],
                        });
                        continue;
                    }
                    int eq = line.IndexOf('=');
                    if (eq < 0)
                        throw new InvalidDataException(file + ": cannot read the line: " + line);
                    string key = line.Substring(0, eq).Trim().ToLowerInvariant();
                    string value = line.Substring(eq + 1).Trim();
                    if (key == "domain") machine.Domain = value;
                    else if (key == "user") machine.User = value;
                    else if (key == "password") machine.Password = value;
                }
                machines[Path.GetFileNameWithoutExtension(file).ToLowerInvariant()] = machine;
            }
            return machines;
        }
    }
}
