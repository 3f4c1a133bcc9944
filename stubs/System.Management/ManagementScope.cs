// Plain stand-in for WMI (Windows Management Instrumentation) on the watched servers, serving
// machines and services from data files, for running the program off Windows.
// This file holds the connection: a scope names a machine (\\host\root\cimv2) and Connect checks
// that the machine is known and the credentials are its account.
using System;

namespace System.Management
{
    public abstract class ManagementOptions
    {
        public static readonly TimeSpan InfiniteTimeout = TimeSpan.MaxValue;

        public TimeSpan Timeout { get; set; } = InfiniteTimeout;
    }

    public class ConnectionOptions : ManagementOptions
    {
        public string Username { get; set; }
        public string Password { get; set; }
        // "ntlmdomain:DOMAIN", or null.
        public string Authority { get; set; }
    }

    public class ManagementScope
    {
        private readonly string host;
        private readonly ConnectionOptions options;

        // The machine connected to; set by Connect.
        internal Machine Machine { get; private set; }

        // The local machine.
        public ManagementScope() : this(@"\\.\root\cimv2")
        {
        }

        public ManagementScope(string path) : this(path, null)
        {
        }

        public ManagementScope(string path, ConnectionOptions options)
        {
            // \\host\root\cimv2 names host; a path without a host, such as root\cimv2, is local.
            path = (path ?? "").Replace('/', '\\');
            host = path.StartsWith(@"\\") ? path.Substring(2).Split('\\')[0] : ".";
            this.options = options;
        }

        // Throws COMException for an unknown host and UnauthorizedAccessException for wrong
        // credentials.
        public void Connect()
        {
            Machine = WmiData.Connect(host, options);
        }
    }
}
