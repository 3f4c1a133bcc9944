/*
 * Changes the start mode of Windows services through WMI and then starts or stops them, on the
 * local computer or on a remote one. StartServices and StopServices each connect to root\cimv2 and
 * select Win32_Service objects by display name. On every match they call ChangeStartMode with the
 * given mode and then StartService or StopService, turning each numeric return code into text in a
 * three-slot array. Both methods raise the shared progress field in fixed steps and set statustext
 * as they go, and status and statusstring hand those two fields back to a caller. With one
 * matching service and every call succeeding, either method ends with progress at exactly 100.
 */
using System;
using System.Management;
using System.Windows.Forms;
namespace ServiceManager
{
    /// <summary>
    /// Keeps the progress of one run in progress and statustext, so one instance should serve one
    /// StartServices or StopServices call at a time. Each call resets progress to 0, but statustext
    /// keeps the previous run's last text until the first new text is set.
    /// </summary>
    class startstopservice
    {
        /// <summary>
        /// Grows in fixed steps during a run: 42 from the 21 StatusUpdate calls before the service
        /// loop, up to 50 for each matching service (7 plus 23 on a successful mode change, 7 plus
        /// 13 on a successful start or stop), and 8 at the end.
        /// </summary>
        public int progress;
        /// <summary>
        /// Returns retval with slot 0 holding the text of the last ChangeStartMode code written,
        /// slot 1 the text of the last StartService code written, and slot 2 the display name only
        /// when StartService answered 3 or 13. A slot that nothing wrote stays null, for example
        /// slot 0 when every ChangeStartMode call threw. username, password and domainname are used
        /// only when the computer is treated as remote.
        /// </summary>
        public string[] StartServices(String username, String password, String machinename, String domainname, String displayname, String mode)
        {
            /*
             * This function calls the StartService method of the Win32_Service ManagementObject.
             * The function then gathers the return value and decides the return type
             * The strings of data are returned to the calling function
             */
            string[] retval = new string[3]; //The return value of the whole program who is called this component { Return value of ChangeMode function, return value of startservice function,dependentservice(if any)..}
            // Reset before the first StatusUpdate so a reused instance counts this run from 0 and
            // not on top of the previous run's total.
            progress = 0;                          //Status is changed after every.. step
            StatusUpdate();                 //comes here..
            // The WHERE clause is appended only after the scope has connected; until then this
            // query would select every service.
            ObjectQuery q = new ObjectQuery("Select * from Win32_Service");//Query creation..
            StatusUpdate();
            statustext = "Preparing connection...";//Status changes.. This fun. is called from another fun. and user is displayed with statusupdate
            StatusUpdate();
            // Both branches below replace this default scope, so it only gives objScope a value
            // before the branch.
            ManagementScope objScope = new ManagementScope();//Management scope creation..(Connection options are added depending on the classname / machinename of connecting computer
            StatusUpdate();
            ConnectionOptions connOptions = new ConnectionOptions();//created..
            // The test below ignores case, so "LOCALHOST" or this computer's name written in any
            // case counts as local; every other name takes the remote path with credentials.
            StatusUpdate();
            //============================================================================================================================
            //A remote computer gets the credentials; the local computer is connected without them.
            //============================================================================================================================
            if (String.Compare(SystemInformation.ComputerName, machinename, true) != 0 && String.Compare("localhost", machinename, true) != 0)
            {
                // username and password are copied into the connection options only on this path.
                StatusUpdate();
                statustext = "Authorizing...";//Trying to authorize..
                connOptions.Username = username;
                connOptions.Password = password;
                connOptions.Timeout = ManagementOptions.InfiniteTimeout;
                StatusUpdate();
                // A null domainname leaves Authority unset; any other value is prefixed, so
                // domainname "SALES" gives the authority "NTLMDomain:SALES".
                if (domainname == null)
                {
                    StatusUpdate();
                    connOptions.Authority = null;
                }
                else
                {
                    StatusUpdate();
                    connOptions.Authority = "NTLMDomain:" + domainname;
                }
                StatusUpdate();
                // For machinename "srv01" the path is \\srv01\root\cimv2, the WMI namespace that
                // holds the Win32_Service class.
                objScope = new ManagementScope(@"\\" + machinename + @"\root\cimv2", connOptions);
                StatusUpdate();
                statustext = "Finishing Authorization...";
            }
            else
            {
                // No ConnectionOptions are passed here because WMI does not accept user
                // credentials on a local connection. The three calls in a row keep this branch at
                // five StatusUpdate calls, the same as the remote branch, so progress is 10 higher
                // after either path.
                StatusUpdate();
                StatusUpdate();
                StatusUpdate();
                statustext = "Authorizing...";
                // machinename still goes into the path, so "localhost" gives
                // \\localhost\root\cimv2.
                objScope = new ManagementScope(@"\\" + machinename + @"\root\cimv2");
                StatusUpdate();
                statustext = "Finishing Authorization...";
                StatusUpdate();
            }
            StatusUpdate();
            statustext = "Connecting....";
            StatusUpdate();
            // Connect opens the WMI connection here, so bad credentials or an unreachable computer
            // throw at this point. Nothing in this method catches that, so the exception reaches
            // the caller with progress left at 24, the 12 StatusUpdate calls made so far.
            objScope.Connect();
            StatusUpdate();
            statustext = "Scope Connected...";
            StatusUpdate();
            // Inserting at QueryString.Length appends the filter, giving for example Select * from
            // Win32_Service Where DisplayName ='Print Spooler'. The name is escaped first so that
            // a quote inside it stays part of the literal.
            q.QueryString = q.QueryString.Insert(q.QueryString.Length, @" Where DisplayName ='" + EscapeWql(displayname) + "'");//Query is inserted..
            StatusUpdate();
            ManagementObjectSearcher objMOS = new ManagementObjectSearcher(objScope, q);//Serches from the query
            StatusUpdate();
            // Built with no scope, so it reads the Win32_Service class definition from the local
            // default namespace; it serves only to obtain the ChangeStartMode parameter object.
            ManagementClass mc = new ManagementClass("Win32_Service");//info for mc class for changing mode..
            StatusUpdate();
            // One parameter object is filled once and passed to ChangeStartMode for every matching
            // service, so all matches get the same mode.
            ManagementBaseObject MBO = mc.GetMethodParameters("ChangeStartMode");//Parameters of the base object is taken to change the mode of the process.
            StatusUpdate();
            // mode is passed through unchanged as the StartMode argument of ChangeStartMode.
            MBO["StartMode"] = mode;
            StatusUpdate();
            statustext = "Getting Data from system";//Gets data..
            StatusUpdate();
            // Get runs the query against objScope. If nothing matches, the collection is empty and
            // the loop body never runs, so retval comes back with all three slots null and
            // progress at 42 + 8 = 50.
            ManagementObjectCollection moc = objMOS.Get();//We get a collection of managementobject..
            StatusUpdate();
            // Each match goes through two independent steps, mode change and then start, each in
            // its own try, so a failed mode change still lets the start be tried. retval is shared
            // by all matches, so with more than one match the texts left at return are those of
            // the last call that wrote each slot.
            foreach (ManagementObject mo in moc)//From now here we start the changing mode.
            {
                try
                {
                    statustext = "Changing Start Mode..";
                    // These 7 are added before the call, so they count even when InvokeMethod
                    // throws; the further 23 come only with a Success text.
                    progress += 7;
                    // InvokeMethod with a parameter object returns an out-parameter object whose
                    // returnValue property is read below as a string.
                    ManagementBaseObject outPar = mo.InvokeMethod("ChangeStartMode", MBO, null);
                    // Codes 0 through 24 each map to one text. Any other code matches no case and
                    // leaves retval[0] as it was, which is null on the first match.
                    switch (outPar["returnValue"].ToString())
                    {
                        case ("0"):
                            {
                                retval[0] = "Success";
                            }
                            break;
                        case ("1"):
                            {
                                retval[0] = "Not Supported";
                            }
                            break;
                        case ("2"):
                            {
                                retval[0] = "Access Denied";
                            }
                            break;
                        case ("3"):
                            {
                                retval[0] = "Dependent Services Running";
                            }
                            break;
                        case ("4"):
                            {
                                retval[0] = "Invalid Service Control";
                            }
                            break;
                        case ("5"):
                            {
                                retval[0] = "Service cannot accept Control";
                            }
                            break;
                        case ("6"):
                            {
                                retval[0] = "Service not active";
                            }
                            break;
                        case ("7"):
                            {
                                retval[0] = "Service Request Timeout";
                            }
                            break;
                        case ("8"):
                            {
                                retval[0] = "Unknown Failure";
                            }
                            break;
                        case ("9"):
                            {
                                retval[0] = "Path Not found";
                            }
                            break;
                        case ("10"):
                            {
                                retval[0] = "Service Already Running";
                            }
                            break;
                        case ("11"):
                            {
                                retval[0] = "Service Database locked";
                            }
                            break;
                        case ("12"):
                            {
                                retval[0] = "Service Dependency Deleted";
                            }
                            break;
                        case ("13"):
                            {
                                retval[0] = "Service Dependency Failure";
                            }
                            break;
                        case ("14"):
                            {
                                retval[0] = "Service Disabled";
                            }
                            break;
                        case ("15"):
                            {
                                retval[0] = "Service Logon Failure";
                            }
                            break;
                        case ("16"):
                            {
                                retval[0] = "Service marked for Deletion";
                            }
                            break;
                        case ("17"):
                            {
                                retval[0] = "Service No Thread";
                            }
                            break;
                        case ("18"):
                            {
                                retval[0] = "Status Circular Dependency";
                            }
                            break;
                        case ("19"):
                            {
                                retval[0] = "Status Duplicate Name";
                            }
                            break;
                        case ("20"):
                            {
                                retval[0] = "Status Invalid Name";
                            }
                            break;
                        case ("21"):
                            {
                                retval[0] = "Status Invalid Parameter";
                            }
                            break;
                        case ("22"):
                            {
                                retval[0] = "Status Invalid Service Account";
                            }
                            break;
                        case ("23"):
                            {
                                retval[0] = "Status Service Exists";
                            }
                            break;
                        case ("24"):
                            {
                                retval[0] = "Service Already Paused";
                            }
                            break;
                    }
                    // Only a Success text adds the 23 (8 + 15), so a service whose mode change
                    // failed ends this step 7 higher, not 30.
                    if (retval[0] == "Success")
                    {
                        progress += 8;
                        statustext = "Start Mode changed...";
                        progress += 15;
                    }
                    //============================================== Changing mode.....
                }
                catch (Exception e)
                {
                    // The error is shown in a modal dialog, which holds this method until the user
                    // closes it. The loop then goes on to the start step for the same service, and
                    // retval[0] keeps whatever it held before.
                    MessageBox.Show(e.Message);
                }
                //====================================================Then we go for starting the process....
                try
                {
                    // 4 + 3 = 7 are counted before StartService is invoked, matching the 7 for the
                    // mode step.
                    progress += 4;
                    statustext = "Starting Service.." + displayname;
                    progress += 3;
                    //Actual start code is below
                    ManagementBaseObject outPar = mo.InvokeMethod("StartService", null, null);
                    // Same code-to-text table as the mode step but written to retval[1]. Codes 3
                    // and 13 also store displayname in retval[2], the only place where slot 2 is
                    // filled.
                    switch (outPar["returnValue"].ToString())
                    {
                        case ("0"):
                            {
                                retval[1] = "Success";
                            }
                            break;
                        case ("1"):
                            {
                                retval[1] = "Not Supported";
                            }
                            break;
                        case ("2"):
                            {
                                retval[1] = "Access Denied";
                            }
                            break;
                        case ("3"):
                            {
                                retval[1] = "Dependent Services Running";
                                retval[2] = displayname;
                            }
                            break;
                        case ("4"):
                            {
                                retval[1] = "Invalid Service Control";
                            }
                            break;
                        case ("5"):
                            {
                                retval[1] = "Service cannot accept Control";
                            }
                            break;
                        case ("6"):
                            {
                                retval[1] = "Service not active";
                            }
                            break;
                        case ("7"):
                            {
                                retval[1] = "Service Request Timeout";
                            }
                            break;
                        case ("8"):
                            {
                                retval[1] = "Unknown Failure";
                            }
                            break;
                        case ("9"):
                            {
                                retval[1] = "Path Not found";
                            }
                            break;
                        case ("10"):
                            {
                                retval[1] = "Service Already Running";
                            }
                            break;
                        case ("11"):
                            {
                                retval[1] = "Service Database locked";
                            }
                            break;
                        case ("12"):
                            {
                                retval[1] = "Service Dependency Deleted";
                            }
                            break;
                        case ("13"):
                            {
                                retval[1] = "Service Dependency Failure";
                                retval[2] = displayname;
                            }
                            break;
                        case ("14"):
                            {
                                retval[1] = "Service Disabled";
                            }
                            break;
                        case ("15"):
                            {
                                retval[1] = "Service Logon Failure";
                            }
                            break;
                        case ("16"):
                            {
                                retval[1] = "Service marked for Deletion";
                            }
                            break;
                        case ("17"):
                            {
                                retval[1] = "Service No Thread";
                            }
                            break;
                        case ("18"):
                            {
                                retval[1] = "Status Circular Dependency";
                            }
                            break;
                        case ("19"):
                            {
                                retval[1] = "Status Duplicate Name";
                            }
                            break;
                        case ("20"):
                            {
                                retval[1] = "Status Invalid Name";
                            }
                            break;
                        case ("21"):
                            {
                                retval[1] = "Status Invalid Parameter";
                            }
                            break;
                        case ("22"):
                            {
                                retval[1] = "Status Invalid Service Account";
                            }
                            break;
                        case ("23"):
                            {
                                retval[1] = "Status Service Exists";
                            }
                            break;
                        case ("24"):
                            {
                                retval[1] = "Service Already Paused";
                            }
                            break;
                    }
                    // Success adds 13 (3 + 10), so one match with both steps succeeding adds 7 +
                    // 23 + 7 + 13 = 50.
                    if (retval[1] == "Success")
                    {
                        progress += 3;
                        statustext = "Service Started..." + displayname;
                        progress += 10;
                    }
                }
                catch (Exception e)
                {
                    // A failed start is only shown in a dialog; retval[1] keeps its earlier value
                    // and the loop moves on to the next match.
                    MessageBox.Show(e.Message);
                }
                // Each ManagementObject is released after both of its steps, before the loop takes
                // the next one from the collection.
                mo.Dispose();
                //=====================================================================================PROCESS DONE
            }//For each object in collection in life time..
            // Failures inside the loop are caught, so the collection and searcher are released here.
            moc.Dispose();
            objMOS.Dispose();
            // The closing steps add 3 + 3 + 2 = 8, so one fully successful match totals 42 + 50 +
            // 8 = 100.
            progress += 3;
            statustext = "Finishing final procedure..";
            progress += 3;
            // This text is what statusstring returns after the method ends, and it stays until the
            // next run sets its first text.
            statustext = "Finishing final procedure and returning..";
            progress += 2;
            return retval;
        }
        /*
          * This function calls the StopService method of the Win32_Service ManagementObject.
         * The function then gathers the return value and decides the return type
         * The strings of data are returned to the calling function
          */
        public string[] StopServices(String username, String password, String machinename, String domainname, String displayname, String mode)
        {
            // Builds its result like StartServices: slot 0 from ChangeStartMode with mode, slot 1
            // from StopService, and slot 2 the display name on StopService codes 3 or 13. The
            // connection, query and progress steps match StartServices one for one, so progress
            // reads the same at each matching point.
            string[] retval = new string[3];
            progress = 0;
            StatusUpdate();
            ObjectQuery q = new ObjectQuery("Select * from Win32_Service");
            StatusUpdate();
            statustext = "Preparing connection...";
            StatusUpdate();
            ManagementScope objScope = new ManagementScope();
            StatusUpdate();
            ConnectionOptions connOptions = new ConnectionOptions();
            StatusUpdate();
            //============================================================================================================================
            //A remote computer gets the credentials; the local computer is connected without them.
            //============================================================================================================================
            if (String.Compare(SystemInformation.ComputerName, machinename, true) != 0 && String.Compare("localhost", machinename, true) != 0)
            {
                StatusUpdate();
                statustext = "Authorizing...";
                connOptions.Username = username;
                connOptions.Password = password;
                connOptions.Timeout = ManagementOptions.InfiniteTimeout;
                StatusUpdate();
                if (domainname == null)
                {
                    StatusUpdate();
                    connOptions.Authority = null;
                }
                else
                {
                    StatusUpdate();
                    connOptions.Authority = "NTLMDomain:" + domainname;
                }
                StatusUpdate();
                objScope = new ManagementScope(@"\\" + machinename + @"\root\cimv2", connOptions);
                StatusUpdate();
                statustext = "Finishing Authorization...";
            }
            else
            {
                // The three calls in a row keep this branch at five StatusUpdate calls, the same
                // as the remote branch above.
                StatusUpdate();
                StatusUpdate();
                StatusUpdate();
                statustext = "Authorizing...";
                objScope = new ManagementScope(@"\\" + machinename + @"\root\cimv2");
                StatusUpdate();
                statustext = "Finishing Authorization...";
                StatusUpdate();
            }
            StatusUpdate();
            statustext = "Connecting....";
            StatusUpdate();
            // Connection failures throw here and leave the method uncaught, with progress at 24.
            objScope.Connect();
            StatusUpdate();
            statustext = "Scope Connected...";
            StatusUpdate();
            // Uses the same escaped display-name filter as StartServices, so for a given name both
            // methods select the same services.
            q.QueryString = q.QueryString.Insert(q.QueryString.Length, @" Where DisplayName ='" + EscapeWql(displayname) + "'");
            StatusUpdate();
            ManagementObjectSearcher objMOS = new ManagementObjectSearcher(objScope, q);
            StatusUpdate();
            ManagementClass mc = new ManagementClass("Win32_Service");
            StatusUpdate();
            ManagementBaseObject MBO = mc.GetMethodParameters("ChangeStartMode");
            StatusUpdate();
            // Although this method stops services, it still sets each match's start mode to mode
            // before the stop.
            MBO["StartMode"] = mode;
            StatusUpdate();
            statustext = "Getting Data from system";
            StatusUpdate();
            // An empty result skips the loop, so retval returns with three null slots and progress
            // ends at 50.
            ManagementObjectCollection moc = objMOS.Get();
            StatusUpdate();
            foreach (ManagementObject mo in moc)
            {
                try
                {
                    // Here the 7 are added before statustext is set, the reverse of StartServices;
                    // both orders leave the same values.
                    progress += 7;
                    // The text carries the requested mode, e.g. mode "Manual" gives "Changing Stop
                    // Mode..Manual".
                    statustext = "Changing Stop Mode.." + mode;
                    ManagementBaseObject outPar = mo.InvokeMethod("ChangeStartMode", MBO, null);
                    // Codes 0 through 24 each map to one text; any other code leaves retval[0]
                    // unchanged.
                    switch (outPar["returnValue"].ToString())
                    {
                        case ("0"):
                            {

                                retval[0] = "Success";
                            }
                            break;
                        case ("1"):
                            {

                                retval[0] = "Not Supported";
                            }
                            break;
                        case ("2"):
                            {

                                retval[0] = "Access Denied";
                            }
                            break;
                        case ("3"):
                            {

                                retval[0] = "Dependent Services Running";
                            }
                            break;
                        case ("4"):
                            {

                                retval[0] = "Invalid Service Control";
                            }
                            break;
                        case ("5"):
                            {

                                retval[0] = "Service cannot accept Control";
                            }
                            break;
                        case ("6"):
                            {

                                retval[0] = "Service not active";
                            }
                            break;
                        case ("7"):
                            {

                                retval[0] = "Service Request Timeout";
                            }
                            break;
                        case ("8"):
                            {

                                retval[0] = "Unknown Failure";
                            }
                            break;
                        case ("9"):
                            {

                                retval[0] = "Path Not found";
                            }
                            break;
                        case ("10"):
                            {

                                retval[0] = "Service Already Running";
                            }
                            break;
                        case ("11"):
                            {

                                retval[0] = "Service Database locked";
                            }
                            break;
                        case ("12"):
                            {

                                retval[0] = "Service Dependency Deleted";
                            }
                            break;
                        case ("13"):
                            {

                                retval[0] = "Service Dependency Failure";
                            }
                            break;
                        case ("14"):
                            {

                                retval[0] = "Service Disabled";
                            }
                            break;
                        case ("15"):
                            {

                                retval[0] = "Service Logon Failure";
                            }
                            break;
                        case ("16"):
                            {

                                retval[0] = "Service marked for Deletion";
                            }
                            break;
                        case ("17"):
                            {

                                retval[0] = "Service No Thread";
                            }
                            break;
                        case ("18"):
                            {

                                retval[0] = "Status Circular Dependency";
                            }
                            break;
                        case ("19"):
                            {

                                retval[0] = "Status Duplicate Name";
                            }
                            break;
                        case ("20"):
                            {

                                retval[0] = "Status Invalid Name";
                            }
                            break;
                        case ("21"):
                            {

                                retval[0] = "Status Invalid Parameter";
                            }
                            break;
                        case ("22"):
                            {

                                retval[0] = "Status Invalid Service Account";
                            }
                            break;
                        case ("23"):
                            {

                                retval[0] = "Status Service Exists";
                            }
                            break;
                        case ("24"):
                            {

                                retval[0] = "Service Already Paused";
                            }
                            break;

                    }
                    // Only a Success text adds the 23 (8 + 15) for this step.
                    if (retval[0] == "Success")
                    {
                        progress += 8;
                        statustext = "Stop Mode changed..." + mode;
                        progress += 15;
                    }
                }
                catch (Exception e)
                {
                    // The error is shown and the loop still tries to stop the same service.
                    MessageBox.Show(e.Message);
                }
                try
                {
                    progress += 4;
                    statustext = "Stopping Service.." + displayname;
                    progress += 3;
                    // StopService takes no parameters, so null is passed for the in-parameters.
                    ManagementBaseObject outPar = mo.InvokeMethod("StopService", null, null);
                    // Codes 3 and 13 fill retval[2] with displayname, as in the start step of
                    // StartServices.
                    switch (outPar["returnValue"].ToString())
                    {
                        case ("0"):
                            {
                                retval[1] = "Success";
                            }
                            break;
                        case ("1"):
                            {
                                retval[1] = "Not Supported";
                            }
                            break;
                        case ("2"):
                            {
                                retval[1] = "Access Denied";
                            }
                            break;
                        case ("3"):
                            {
                                retval[1] = "Dependent Services Running";
                                retval[2] = displayname;
                            }
                            break;
                        case ("4"):
                            {
                                retval[1] = "Invalid Service Control";
                            }
                            break;
                        case ("5"):
                            {
                                retval[1] = "Service cannot accept Control";
                            }
                            break;
                        case ("6"):
                            {
                                retval[1] = "Service not active";
                            }
                            break;
                        case ("7"):
                            {
                                retval[1] = "Service Request Timeout";
                            }
                            break;
                        case ("8"):
                            {
                                retval[1] = "Unknown Failure";
                            }
                            break;
                        case ("9"):
                            {
                                retval[1] = "Path Not found";
                            }
                            break;
                        case ("10"):
                            {
                                retval[1] = "Service Already Running";
                            }
                            break;
                        case ("11"):
                            {
                                retval[1] = "Service Database locked";
                            }
                            break;
                        case ("12"):
                            {
                                retval[1] = "Service Dependency Deleted";
                            }
                            break;
                        case ("13"):
                            {
                                retval[1] = "Service Dependency Failure";
                                retval[2] = displayname;
                            }
                            break;
                        case ("14"):
                            {
                                retval[1] = "Service Disabled";
                            }
                            break;
                        case ("15"):
                            {
                                retval[1] = "Service Logon Failure";
                            }
                            break;
                        case ("16"):
                            {
                                retval[1] = "Service marked for Deletion";
                            }
                            break;
                        case ("17"):
                            {
                                retval[1] = "Service No Thread";
                            }
                            break;
                        case ("18"):
                            {
                                retval[1] = "Status Circular Dependency";
                            }
                            break;
                        case ("19"):
                            {
                                retval[1] = "Status Duplicate Name";
                            }
                            break;
                        case ("20"):
                            {
                                retval[1] = "Status Invalid Name";
                            }
                            break;
                        case ("21"):
                            {
                                retval[1] = "Status Invalid Parameter";
                            }
                            break;
                        case ("22"):
                            {
                                retval[1] = "Status Invalid Service Account";
                            }
                            break;
                        case ("23"):
                            {
                                retval[1] = "Status Service Exists";
                            }
                            break;
                        case ("24"):
                            {
                                retval[1] = "Service Already Paused";
                            }
                            break;
                    }
                    // Success adds 13, bringing one fully successful match to 50.
                    if (retval[1] == "Success")
                    {
                        progress += 3;
                        statustext = "Service Stopped..." + displayname;
                        progress += 10;
                    }
                }
                catch (Exception e)
                {
                    // A failed stop is only shown; retval[1] keeps its earlier value.
                    MessageBox.Show(e.Message);
                }
                // Released after both steps, before the next match is read.
                mo.Dispose();
            }
            // Collection and searcher are released once every match has been handled.
            moc.Dispose();
            objMOS.Dispose();
           
            progress += 3;
            statustext = "Finishing final procedure..";
            progress += 3;
            statustext = "Finishing final procedure and returning..";
            // This call adds the last 2 of the closing 8, in place of the progress += 2 used in
            // StartServices, so both methods end at the same total.
            StatusUpdate();
            return retval;

        }
        /// <summary>
        /// Returns progress as it stands at the moment of the call; a finished run reads 100 with
        /// one fully successful match and 50 with no match.
        /// </summary>
        public int status()
        {
            //Functions returns current status..from 0 to 100
            return progress;
        }
        /// <summary>
        /// Each call adds exactly 2; the 21 calls made before the service loop account for 42 of a
        /// run, and StopServices makes one more at the end.
        /// </summary>
        private void StatusUpdate()
        {
            progress = progress + 2;
        }
        /// <summary>
        /// Returns statustext as it stands, which is null on a new instance until a run sets its
        /// first text.
        /// </summary>
        public string statusstring()
        {
            //returns the current status of operations..from a number of total operations
            return statustext;
        }
        /// <summary>
        /// Doubles each backslash first and only then prefixes each single quote with a backslash,
        /// so the backslashes added for quotes are not doubled again; a\b's becomes a\\b\'s. A null
        /// value comes back null, and string concatenation then treats it as empty, giving
        /// DisplayName =''.
        /// </summary>
        private static string EscapeWql(string value)
        {
            //Escapes backslashes and quotes for a quoted WQL string literal
            if (value == null)
                return value;
            return value.Replace("\\", "\\\\").Replace("'", "\\'");
        }
        /// <summary>
        /// Null until a run first assigns it; each assignment replaces the whole text, so it holds
        /// only the latest step.
        /// </summary>
        public string statustext;
    }
}
