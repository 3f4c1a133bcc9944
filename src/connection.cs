using System;
using System.Management;
using System.Windows.Forms;

namespace ServiceManager
{
    /// <summary>
    /// Reads all services of one server over WMI. progress and statustext are static and shared,
    /// so one RemoteConnection should run at a time; the status bar of Form1 reads them.
    /// </summary>
    class connection
    {
        /// <summary>
        /// The services found by the last successful RemoteConnection.
        /// </summary>
        public static ServiceDetails svc;
        /// <summary>
        /// Progress of the running call, from 0 to 100; it reaches 100 only on success.
        /// </summary>
        public static int progress;
        /// <summary>
        /// Text of the step the running call is at.
        /// </summary>
        public static string statustext;

        /// <summary>
        /// Connects to \\servername\root\cimv2, runs query and puts the services into svc.
        /// Returns "connectionSuccess", or the message of the exception that stopped it.
        /// </summary>
        public string RemoteConnection(string servername, string domainname, string username, string password, ObjectQuery query)
        {
            try
            {
                progress = 0;
                statustext = "Preparing connection...";
                ManagementScope scope;
                // Credentials go only to a remote computer, because WMI rejects user credentials
                // on a local connection. The comparison ignores case.
                if (string.Compare(SystemInformation.ComputerName, servername, true) != 0 && string.Compare("localhost", servername, true) != 0 && string.Compare(".", servername, true) != 0)
                {
                    progress = 10;
                    statustext = "Authorizing...";
                    ConnectionOptions options = new ConnectionOptions();
                    options.Username = username;
                    options.Password = password;
                    options.Timeout = ManagementOptions.InfiniteTimeout;
                    // A null domain leaves Authority unset, so the default authentication is used.
                    if (domainname == null)
                        options.Authority = null;
                    else
                        options.Authority = "NTLMDomain:" + domainname;
                    scope = new ManagementScope(@"\\" + servername + @"\root\cimv2", options);
                }
                else
                {
                    progress = 10;
                    statustext = "Authorizing...";
                    scope = new ManagementScope(@"\\" + servername + @"\root\cimv2");
                }
                progress = 20;
                statustext = "Connecting....";
                // Connect throws on failure, e.g. for wrong credentials or a host that can't be
                // reached; the catch turns that into the returned message.
                scope.Connect();
                progress = 40;
                statustext = "Getting Data from system";
                ManagementObjectCollection results = new ManagementObjectSearcher(scope, query).Get();
                int count = results.Count;
                progress = 60;
                statustext = "Reading services...";
                svc = new ServiceDetails();
                svc.servicenumber = count;
                svc.servicename = new string[count];
                svc.serviceshortname = new string[count];
                svc.description = new string[count];
                svc.status = new string[count];
                svc.startuptype = new string[count];
                svc.logonas = new string[count];
                int k = 0;
                foreach (ManagementObject mo in results)
                {
                    // Convert.ToString gives "" for a property that is null.
                    svc.servicename[k] = Convert.ToString(mo["DisplayName"]);
                    svc.serviceshortname[k] = Convert.ToString(mo["Name"]);
                    svc.description[k] = Convert.ToString(mo["Description"]);
                    svc.status[k] = Convert.ToString(mo["State"]);
                    svc.startuptype[k] = Convert.ToString(mo["StartMode"]);
                    svc.logonas[k] = Convert.ToString(mo["StartName"]);
                    k++;
                    // The rest of the bar, 60 to 99, follows the services read so far.
                    progress = 60 + 39 * k / count;
                }
                statustext = "Connected to " + servername;
                progress = 100;
                return "connectionSuccess";
            }
            catch (Exception ex)
            {
                statustext = "Connection failed: " + servername;
                return ex.Message;
            }
        }
    }
}
