// Plain stand-in for WMI (Windows Management Instrumentation) on the watched servers, serving
// machines and services from data files, for running the program off Windows.
// This file holds the objects: a Win32_Service instance with its properties and methods, the
// Win32_Service class for method parameters, and the WMI exception.
using System;
using System.Collections.Generic;

namespace System.Management
{
    public class ManagementException : Exception
    {
        public ManagementException(string message) : base(message)
        {
        }
    }

    // Options for InvokeMethod; the program passes null.
    public class InvokeMethodOptions
    {
    }

    // A set of named values; names are compared ignoring case, as in WMI.
    public class ManagementBaseObject : IDisposable
    {
        private readonly Dictionary<string, object> properties =
            new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        internal ManagementBaseObject(Dictionary<string, object> properties)
        {
            foreach (var pair in properties)
                this.properties[pair.Key] = pair.Value;
        }

        // The real object holds a COM object; here there is nothing to release.
        public void Dispose()
        {
        }

        internal bool Has(string propertyName)
        {
            return properties.ContainsKey(propertyName);
        }

        // A property the object does not have throws "Not found", as in WMI.
        public object this[string propertyName]
        {
            get
            {
                object value;
                if (!properties.TryGetValue(propertyName, out value))
                    throw new ManagementException("Not found");
                return value;
            }
            set
            {
                if (!properties.ContainsKey(propertyName))
                    throw new ManagementException("Not found");
                properties[propertyName] = value;
            }
        }
    }

    // A Win32_Service instance. Its property values are a snapshot taken by the query; its methods
    // act on the live service, so a later query shows the change.
    public class ManagementObject : ManagementBaseObject
    {
        private readonly Machine machine;
        private readonly Service service;

        internal ManagementObject(Machine machine, Service service) : base(new Dictionary<string, object>
        {
            ["Name"] = service.Name,
            ["DisplayName"] = service.DisplayName,
            ["State"] = service.State,
            ["StartMode"] = service.StartMode,
            ["StartName"] = service.StartName,
            ["Description"] = service.Description,
        })
        {
            this.machine = machine;
            this.service = service;
        }

        // ChangeStartMode, StartService or StopService. The result holds "ReturnValue" (uint).
        public ManagementBaseObject InvokeMethod(string methodName, ManagementBaseObject inParameters, InvokeMethodOptions options)
        {
            string startMode = methodName == "ChangeStartMode" && inParameters != null
                ? inParameters["StartMode"] as string
                : null;
            uint code;
            lock (WmiData.Lock)
                code = machine.Invoke(service, methodName, startMode);
            return new ManagementBaseObject(new Dictionary<string, object> { ["ReturnValue"] = code });
        }
    }

    // A WMI class; only Win32_Service and its ChangeStartMode parameters are known.
    public class ManagementClass
    {
        private readonly string className;

        public ManagementClass(string path)
        {
            className = path;
        }

        public ManagementBaseObject GetMethodParameters(string methodName)
        {
            if (!Machine.Same(className, "Win32_Service") || methodName != "ChangeStartMode")
                throw new ManagementException("Not found");
            return new ManagementBaseObject(new Dictionary<string, object> { ["StartMode"] = null });
        }
    }
}
