/*
 * Queries WMI for the services linked to a named Windows service and stores their display names in
 * a shared static array. RemoteConnection picks the query's role from the
 * ConfigureService.serviceDependencyRunning flag, connects to the local or remote cimv2 namespace,
 * then calls ExecuteQuery, which fills svc and returns the count. Any error is shown in a message
 * box and reported as zero.
 */
using System;
using System.Management;
using System.Windows.Forms;

namespace ServiceManager
{
    class Searchingfordependentservices
    {
        /// <summary>
        /// Static, so other classes can read the names after a call returns; each successful query
        /// replaces it.
        /// </summary>
        public static string[] svc;
        
        public int RemoteConnection(string machinename, string domainname, string username, string password,string s)
        {
            try
            {   ObjectQuery objquery;
            // Escaping keeps a quote or backslash in the name from ending the quoted key inside
            // the WQL text.
            string serviceName = EscapeWql(s);
            if (!ConfigureService.serviceDependencyRunning)
            {
                objquery = new ObjectQuery("Associators of {Win32_Service.Name=\"" + serviceName + "\"} Where Role=Antecedent");
            }
            else
            {
                 objquery = new ObjectQuery("Associators of {Win32_Service.Name=\"" + serviceName + "\"} Where Role=Dependent");
            }

            ManagementScope scope = new ManagementScope();
            ConnectionOptions conn = new ConnectionOptions();

            // Credentials are set only when the target is neither this computer nor "localhost",
            // since WMI rejects explicit credentials on local connections.
            if ((string.Compare(SystemInformation.ComputerName, machinename, true) != 0) && (string.Compare("localhost", machinename, true) != 0))
            {
                conn.Username = username;
                conn.Password = password;
                conn.Timeout = ManagementOptions.InfiniteTimeout;

                if (domainname == null)
                {
                    conn.Authority = null;
                }
                else
                {
                    conn.Authority = "NTLMDomain:" + domainname;
                }

                scope = new ManagementScope("\\\\" + machinename + "\\root\\cimv2", conn);
            }
            else
            {
                scope = new ManagementScope("\\\\" + machinename + "\\root\\cimv2");
            }

            // Connecting here makes a bad host or bad credentials fail inside this try block,
            // before the query runs.
            scope.Connect();

            //Executing query

            return ExecuteQuery(scope, objquery);
            }
            catch (Exception ex) 
            {
                // Zero on failure looks the same to callers as a service with no linked services.
                MessageBox.Show(ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// Null passes through. Backslashes are doubled before quotes are escaped, so the added
        /// backslashes are not doubled again, e.g. a"b becomes a\"b.
        /// </summary>
        private static string EscapeWql(string value)
        {
            if (value == null)
            {
                return value;
            }
            return value.Replace("\\", "\\\\").Replace("\"", "\\\"");
        }

        private int ExecuteQuery(ManagementScope managescope, ObjectQuery newquery)
        {   try
            {
                int k = 0;

                using (ManagementObjectSearcher search = new ManagementObjectSearcher(managescope,
                 newquery))
                using (ManagementObjectCollection results = search.Get())
                {
                    // The array is sized from the result count, so k stays within bounds as it
                    // advances once per returned object.
                    svc = new string[results.Count];
                    
                    foreach (ManagementObject obj in results)
                    {
                        svc[k] = obj["DisplayName"].ToString();
                        obj.Dispose();
                        k++;
                    }
                    return results.Count;
                }
            }
            catch (Exception ex){
                MessageBox.Show(ex.Message);
                return 0;
            }
        }
    }
}
