/*
 * Builds the configuration and service-status pages of the main form from two shared tables:
 * systemInformationHashTable holds each server's domain, server name, default-service codes and
 * custom-service list, and allServiceHashTable holds its service names, descriptions, statuses,
 * startup types and log-on accounts. When a server is selected, ServerSelectionandChecking
 * resolves its table key and labels both pages. Unless refreshFlag is set, it also runs
 * InitialCheckinginConfig, which scans the service names for seven known categories and records
 * them as codes 1 to 7. CheckDefaultServices mirrors those codes onto seven checkboxes, and
 * DataGridAddRows fills the all-services grid and the custom grid from the same data. The
 * remaining members look up keys, switch panels, paint headers and borders, manage the textbox
 * placeholder and drag the window.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Management;
using Microsoft.Win32;
using System.Threading;
namespace ServiceManager
{
	public partial class Form1 : Form
	{
        //Server Selection changes
        private void ServerSelectionandChecking()
        {
                // The newest entry of serversInPosition is treated as the selected server, and its
                // label slot is its zero-based position, Count - 1. GettingKeyFromHashTable is
                // called with true for the bare server name shown on screen, and with false for
                // the table key kept in AccessibleName and focusedServer.
                try
                {
                    servicePageServerLabel[serversInPosition.Count - 1].Text = GettingKeyFromHashTable(serversInPosition.Last.Value, true);
                    servicePageServerLabel[serversInPosition.Count - 1].AccessibleName = GettingKeyFromHashTable(serversInPosition.Last.Value, false);
                    configurePageServerLabel[serversInPosition.Count - 1].Text = GettingKeyFromHashTable(serversInPosition.Last.Value, true);
                    configurePageServerLabel[serversInPosition.Count - 1].AccessibleName = GettingKeyFromHashTable(serversInPosition.Last.Value, false);
                    toolTip1.SetToolTip(configurePageServerLabel[serversInPosition.Count - 1], GettingKeyFromHashTable(serversInPosition.Last.Value, true));
                    toolTip1.SetToolTip(servicePageServerLabel[serversInPosition.Count - 1], GettingKeyFromHashTable(serversInPosition.Last.Value, true));
                    focusedServer = GettingKeyFromHashTable(serversInPosition.Last.Value, false);
                    // The category scan is skipped during a refresh; InitialCheckinginConfig adds
                    // an entry for the key to initialDefaultService. sendingFromUser is set back
                    // to true only after the scan has finished changing the checkboxes.
                    if (!refreshFlag)
                    {
                        InitialCheckinginConfig(focusedServer);
                        sendingFromUser = true;
                    }
                    CheckDefaultServicesForServer();
                }
                catch
                {
                    // This fallback runs when the first block throws, and only while a read is
                    // still in progress. It rebuilds the lookup string as domain + "/" + server
                    // from temporarycache, the same form GettingKeyFromHashTable compares against.
                    // It uses the number of servers in systemInformationHashTable, minus one, as
                    // the label slot. Any failure here is ignored.
                    try
                    {
                        if (!readFinished)
                        {
                            // temporarycache[1] takes the domain position and temporarycache[0]
                            // the server position. For domain "corp" and server "srv1" this gives
                            // "corp/srv1".
                            String keytomonitor = temporarycache[1] + "/" + temporarycache[0];
                            servicePageServerLabel[systemInformationHashTable.Count - 1].Text = GettingKeyFromHashTable(keytomonitor, true);
                            servicePageServerLabel[systemInformationHashTable.Count - 1].AccessibleName = GettingKeyFromHashTable(keytomonitor, false);
                            configurePageServerLabel[systemInformationHashTable.Count - 1].Text = GettingKeyFromHashTable(keytomonitor, true);
                            configurePageServerLabel[systemInformationHashTable.Count - 1].AccessibleName = GettingKeyFromHashTable(keytomonitor, false);
                            toolTip1.SetToolTip(configurePageServerLabel[systemInformationHashTable.Count - 1], GettingKeyFromHashTable(keytomonitor, true));
                            toolTip1.SetToolTip(servicePageServerLabel[systemInformationHashTable.Count - 1], GettingKeyFromHashTable(keytomonitor, true));
                            focusedServer = GettingKeyFromHashTable(keytomonitor, false);
                            if (!refreshFlag)
                            {
                                InitialCheckinginConfig(focusedServer);
                                sendingFromUser = true;
                            }
                            CheckDefaultServicesForServer();
                        }
                    }
                    catch
                    {
                    }
                }
        }

        //Starting the Status Image timer
        //for Single Server
        private void StatusTimerStart()
        {
            // Resets the connection progress and the timer counter before timer1 starts, so the
            // status animation begins from zero. readFinished = true and connectionSuccess = false
            // are set only in this single-server variant.
            connection.progress = 0;
            readFinished = true;
            connectionSuccess = false;
            timer1.Start();
            countForTimer2 = 0;
            statuspanel.Show();
            statuslabelstring.Show();
            morefreetoolslabel.Hide(); }
     
        //for Three Servers
        private void StatusTimerStartforThreeServers()
        {
            // Same as StatusTimerStart, except that readFinished and connectionSuccess are left
            // unchanged.
            connection.progress = 0;
            timer1.Start();
            countForTimer2 = 0;
            statuspanel.Show();
            statuslabelstring.Show();
            morefreetoolslabel.Hide(); }
     
        //Getting the Current Position of server from key
        private int gettingpositionfromkey(String s)
        {
            // Returns the zero-based position of s in serversInPosition. The match is
            // case-sensitive. A key that is not found also returns 0, so the result alone does not
            // tell it apart from the first position.
            int j = 0;
            foreach (String m in serversInPosition)
            {
                j++;
                if (String.Compare(m, s) == 0)
                {
                    return j - 1;
                }
            }
            return 0;
        }

        //Clear and Adding values to custom Table
        private void ClearingAddingCustomTable(String key)
        {
                // Empties the table layout and lets TableHeightChanging resize it before the
                // custom services are loaded again.
                tableLayoutPanel1.Controls.Clear();
                TableHeightChanging();
                try
                {
                 // Element 0 of the customservices list holds the count as text, and elements 1 to
                 // count hold the names. For the list ["2", "A", "B"], LoadintoTable runs for "A"
                 // and then "B". A missing key or a non-numeric count throws, and the empty catch
                 // leaves the table empty.
                 for (int i = 0; i < Convert.ToInt32(GetElementfromlinkedlist(0, ((systemDetails)systemInformationHashTable[key]).customservices)); i++)
                    {
                        LoadintoTable(GetElementfromlinkedlist(i + 1, ((systemDetails)systemInformationHashTable[key]).customservices), false);
                    }
                }
                catch (Exception)
                {
                }           
        }

        //Getting the element from linkedlist
        string GetElementfromlinkedlist(int j, LinkedList<String> newlink)
        {
            // Walks the linked list to the j-th element, counting from zero. Returns null when j
            // is negative or past the end.
            int i = 0;
            foreach (String m in newlink)
            {
                if (j == i)
                    return m;
                i++;
            }
            return null;
        }

        //Sorting the data grid
        private void SortDataGrid()
        {
            // The all-services grid is sorted by column 0, the service name. The custom grid is
            // sorted by column 1, because column 0 of that grid holds the status image.
            allservicedatagrid.Sort(allservicedatagrid.Columns[0], ListSortDirection.Ascending);
            // The loop runs backwards because SelectedRows is read again on each pass and gets
            // smaller as rows are deselected. Counting downwards keeps each index valid.
            for (int i = allservicedatagrid.SelectedRows.Count - 1; i >= 0; i--)
                allservicedatagrid.SelectedRows[i].Selected = false;
            customservicedatagrid.Sort(customservicedatagrid.Columns[1], ListSortDirection.Ascending);
            for (int i = customservicedatagrid.SelectedRows.Count - 1; i >= 0; i--)
                customservicedatagrid.SelectedRows[i].Selected = false;
        }

        //Clearing and adding the row in the data grid
        public void ClearAddRows(DataGridView d,String key)
        {
            // The grid is cleared first, and the all-services branch of DataGridAddRows relies on
            // this: it writes to Rows[i], which assumes the rows start at index 0.
            DataGridClearRows(d);
            DataGridAddRows(d,key);
        }
        private void DataGridClearRows(DataGridView dg)
        {            
            // Rows are cleared only when at least one row exists. An empty grid is left as it is.
            if (dg.RowCount >= 1)
                dg.Rows.Clear();
        }

        //Clearing all checkboxes in config page
        private void CheckDefaultServices(String key)
        {
            // sendingFromUser stays false while this method sets the checkboxes, and is restored
            // to true at the end. Code that reads the flag in the meantime sees these changes as
            // not coming from the user.
            sendingFromUser = false;
            // All seven boxes start unchecked and disabled. Only codes found in the two arrays
            // below turn them back on.
            exchange.Checked = false; mssql.Checked = false; mysql.Checked = false; dhcp.Checked = false; wmi.Checked = false; telnet.Checked = false; sharepoint.Checked = false;            
            exchange.Enabled = false; mssql.Enabled = false; mysql.Enabled = false; dhcp.Enabled = false; wmi.Enabled = false; telnet.Enabled = false; sharepoint.Enabled = false;
            // Each of the first seven slots holds a category code: 1 Exchange, 2 SQL, 3 MySQL, 4
            // DHCP, 5 WMI, 6 Telnet, 7 SharePoint, and 0 for an empty slot. The key's
            // defaultservices array decides which boxes are checked (the current choice), and
            // initialDefaultService decides which are enabled (the categories found on the
            // server). For example, defaultservices {2,4,0,0,0,0,0} with initial {2,4,5,0,0,0,0}
            // checks mssql and dhcp, and enables mssql, dhcp and wmi. Both arrays need at least
            // seven slots.
            for (int i = 0; i < 7; i++)
            {
                int j = ((systemDetails)systemInformationHashTable[key]).defaultservices[i];
                switch (j)
                {
                    case 1: exchange.Checked = true; break;
                    case 2: mssql.Checked = true; break;
                    case 3: mysql.Checked = true; break;
                    case 4: dhcp.Checked = true; break;
                    case 5: wmi.Checked = true; break;
                    case 6: telnet.Checked = true; break;
                    case 7: sharepoint.Checked = true; break;
                    case 0: break;
                }
                switch(((int[])initialDefaultService[key])[i])
                {
                    case 0: break;
                    case 1: exchange.Enabled = true; break;
                    case 2: mssql.Enabled = true; break;
                    case 3: mysql.Enabled = true; break;
                    case 4: dhcp.Enabled = true; break;
                    case 5: wmi.Enabled = true; break;
                    case 6: telnet.Enabled = true; break;
                    case 7: sharepoint.Enabled = true; break;
                    
                }
            }
            sendingFromUser = true;
        }

        //Setting StatusImage for Custom services in config page
        private void StatusforCustomService(int i, String key)
        {
            // Latches to true the first time a listed custom service reports exactly "Stopped".
            // Nothing in this method sets it back to false, so the caller must reset it before a
            // new pass.
            if (statusImageForCustomService == false)
            {
                if (((ServiceDetails)allServiceHashTable[key]).status[i] == "Stopped")
                    statusImageForCustomService = true;
            }
        }

        //Test if the default service exists for the server
        private bool ArrayContains(int j, String key)
        {
            // Linear search of the server's default-service codes. Code 0 would match any empty
            // slot.
            int[] df = ((systemDetails)systemInformationHashTable[key]).defaultservices;
            foreach (var f in df)
                if (f == j)
                    return true;
            return false;
        }

        //Adding the row to DataGrid
        private void DataGridAddRows(DataGridView dg, String key)
        {
            DataGridViewRow row1;
            int j = 0;
            // The custom grid is shown and its "no custom service" placeholder hidden whichever
            // grid is passed in. The check at the end hides the grid again if it got no rows.
            customservicedatagrid.Show();
            nocustomservice.Hide();
            // Walks every service index i of the server. j counts rows added to the custom grid
            // only, so custom rows are packed from row 0 no matter which services they come from.
            for (int i = 0; i < ((ServiceDetails)allServiceHashTable[key]).servicenumber; i++)
            {
                if (dg.Name == "customservicedatagrid")
                {
                    // For each category code the user has selected, the service name is tested
                    // against that category's substring rule. These tests are case-sensitive, and
                    // a service that matches more than one selected rule gets one row for each
                    // match.
                    for (int m = 0; m < 7; m++)
                    {
                        if (ArrayContains(m + 1, key))
                        {
                            switch (m + 1)
                            {
                                case 0: break;
                                case 1://Exchange
                                    if (((ServiceDetails)allServiceHashTable[key]).servicename[i].Contains("Exchange"))
                                    {
                                        row1 = new DataGridViewRow();
                                        dg.Rows.Add(row1);
                                        LoadingCustomServices(j, key, i);
                                        StatusforCustomService(i, key);
                                        j++;
                                    }
                                    break;
                                case 2://SQL but not MYSQL
                                    // Names containing "SQL" count as SQL only when they do not
                                    // contain "MySQL". A MySQL service therefore appears only
                                    // under code 3, even when both codes are selected.
                                    if (((ServiceDetails)allServiceHashTable[key]).servicename[i].Contains("SQL") && !((ServiceDetails)allServiceHashTable[key]).servicename[i].Contains("MySQL"))
                                    {
                                        row1 = new DataGridViewRow();
                                        dg.Rows.Add(row1);
                                        LoadingCustomServices(j, key, i);
                                        StatusforCustomService(i, key);
                                        j++;
                                    }
                                    break;
                                case 3://MYSQL
                                    if (((ServiceDetails)allServiceHashTable[key]).servicename[i].Contains("MySQL"))
                                    {
                                        row1 = new DataGridViewRow();
                                        dg.Rows.Add(row1);
                                        LoadingCustomServices(j, key, i);
                                        StatusforCustomService(i, key);
                                        j++;
                                    }
                                    break;
                                case 4://DHCP
                                    if (((ServiceDetails)allServiceHashTable[key]).servicename[i].Contains("DHCP"))
                                    {
                                        row1 = new DataGridViewRow();
                                        dg.Rows.Add(row1);
                                        LoadingCustomServices(j, key, i);
                                        StatusforCustomService(i, key);
                                        j++;
                                    }
                                    break;
                                case 5://Windows Management
                                    if (((ServiceDetails)allServiceHashTable[key]).servicename[i].Contains("Windows Management Instrumentation"))
                                    {
                                        row1 = new DataGridViewRow();
                                        dg.Rows.Add(row1);
                                        LoadingCustomServices(j, key, i);
                                        StatusforCustomService(i, key);
                                        j++;
                                    }
                                    break;
                                case 6://Telnet
                                    if (((ServiceDetails)allServiceHashTable[key]).servicename[i].Contains("Telnet"))
                                    {
                                        row1 = new DataGridViewRow();
                                        dg.Rows.Add(row1);
                                        LoadingCustomServices(j, key, i);
                                        StatusforCustomService(i, key);
                                        j++;
                                    }
                                    break;
                                case 7://Sharepoint
                                    if (((ServiceDetails)allServiceHashTable[key]).servicename[i].Contains("SharePoint"))
                                    {
                                        row1 = new DataGridViewRow();
                                        dg.Rows.Add(row1);
                                        LoadingCustomServices(j, key, i);
                                        StatusforCustomService(i, key);
                                        j++;
                                    }
                                    break;
                            }
                        }
                    }
                    // Compares the service name, ignoring case, with every name in the custom list
                    // after the header element at index 0. This covers elements 1 to Count - 1 no
                    // matter what count the header holds. A service that is both in a selected
                    // category and in the custom list gets two rows.
                    for (int n = 0; n < ((systemDetails)systemInformationHashTable[key]).customservices.Count - 1; n++)
                    {
                        if (String.Compare(((ServiceDetails)allServiceHashTable[key]).servicename[i], GetElementfromlinkedlist(n + 1, ((systemDetails)systemInformationHashTable[key]).customservices), true) == 0)
                        {
                            row1 = new DataGridViewRow();
                            dg.Rows.Add(row1);
                            LoadingCustomServices(j, key, i);
                            StatusforCustomService(i, key);
                            j++;
                        }
                    }

                }
                // The all-services grid gets exactly one row per service, in the order they are
                // stored. Three spaces are put in front of the startup type.
                if (dg.Name == "allservicedatagrid")
                {
                    row1 = new DataGridViewRow();
                    dg.Rows.Add(row1);
                    dg.Rows[i].SetValues(((ServiceDetails)allServiceHashTable[key]).servicename[i], ((ServiceDetails)allServiceHashTable[key]).description[i], ((ServiceDetails)allServiceHashTable[key]).status[i], "   " + ((ServiceDetails)allServiceHashTable[key]).startuptype[i], ((ServiceDetails)allServiceHashTable[key]).logonas[i]);
                }
            }
            // When nothing qualified for the custom grid, the grid is swapped for the
            // nocustomservice placeholder.
            if(customservicedatagrid.RowCount == 0)
            {
                nocustomservice.Show();
                customservicedatagrid.Hide();
            }
        }

        //To set particaular custom service
        private void LoadingCustomServices(int rowcountcustom, String key, int i)
        {
            // Only the exact string "Stopped" gets the red image. Every other status, including
            // unknown ones, gets the green one. The name is padded with ten leading spaces. The
            // row at rowcountcustom must already exist, which DataGridAddRows ensures by adding it
            // first.
            if (((ServiceDetails)allServiceHashTable[key]).status[i] == "Stopped")
                customservicedatagrid.Rows[rowcountcustom].SetValues(redStatus, "          " + ((ServiceDetails)allServiceHashTable[key]).servicename[i], ((ServiceDetails)allServiceHashTable[key]).description[i], ((ServiceDetails)allServiceHashTable[key]).status[i], ((ServiceDetails)allServiceHashTable[key]).startuptype[i]);
            else
                customservicedatagrid.Rows[rowcountcustom].SetValues(greenStatus, "          " + ((ServiceDetails)allServiceHashTable[key]).servicename[i], ((ServiceDetails)allServiceHashTable[key]).description[i], ((ServiceDetails)allServiceHashTable[key]).status[i], ((ServiceDetails)allServiceHashTable[key]).startuptype[i]);
        }
        //If Server Configuration button is clicked in the PANEL...SHOW CONFIGURATION PANEL
        public void configuresettings_Click(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    // If the more-tools panel is open, panelclosetimer is started. Any failure
                    // here does not stop the page switch below.
                    if (morefreetoolspanel.Visible)
                    {
                        panelclosetimer.Start();
                    }
                }
                catch
                {
                }
                // The configuration page opens only when at least one server is loaded. Otherwise
                // the user gets a message box.
                if (systemInformationHashTable.Count != 0)
                {
                    inConfigPage = true;
                    configurationpanel.Show();
                    noservicestomonitorpanel.Hide();
                    servicepanel.Hide();
                    // The gray placeholder prompt is written back only when the textbox does not
                    // have focus, so text the user is typing is not overwritten.
                    if (customservicetextbox.Focused == false)
                    {
                        customservicetextbox.ForeColor = Color.Gray;
                        customservicetextbox.Text = "Select a custom Service and Add to Monitor";
                    }
                }
                else
                {
                    messagebox("No Servers to configure");
                }
            }
            catch
            {
            }
        }

        //Getting the Last key from the Hash Table based on the argument
        public static string GettingLastKeyfromHashTable(Boolean fordisplay)
        {
            // Counts entries until the counter reaches Count, so it returns the last entry the
            // enumerator yields. An empty table returns null.
            int j = 0;
            IDictionaryEnumerator en = systemInformationHashTable.GetEnumerator();
            while (en.MoveNext())
            {
                j++;
                if (systemInformationHashTable.Count == j)
                {
                    if (!fordisplay)
                        return en.Key.ToString();
                    else if (fordisplay)
                    {
                        // For display, a key with an empty domain part is shown as just the server
                        // name. For example, "/srv1" gives "srv1", while "corp/srv1" is returned
                        // unchanged.
                        string[] combokeys = en.Key.ToString().Split('/');
                        if (String.Compare(combokeys[0], "") == 0)
                            return combokeys[1];
                        else
                            return en.Key.ToString();
                    }
                }
            }
            return null;
        }

        //get the key for selected Server
        public string GettingKeyForSelectedServer(String s)
        {
            // Finds the entry whose domainname + "/" + servername equals s, using a case-sensitive
            // match. It returns the bare server name when the domain is empty and the table key
            // otherwise. Returns null when nothing matches.
            IDictionaryEnumerator en = systemInformationHashTable.GetEnumerator();
            while (en.MoveNext())
            {               
                if (String.Compare((((systemDetails)en.Value).domainname + "/" + ((systemDetails)en.Value).servername), s.ToString()) == 0)
                {
                    if (((systemDetails)en.Value).domainname == "")
                        return ((systemDetails)en.Value).servername;
                    else
                        return en.Key.ToString();
                }
            }
            return null;
        }
        //Gettint Key from HashTable
        public static string GettingKeyFromHashTable(String s, Boolean forui)
        {           
            // Uses the same domain + "/" + server match as GettingKeyForSelectedServer. With forui
            // false it returns the table key, and with forui true it returns only the server name.
            // For an entry with domain "corp" and server "srv1", s = "corp/srv1" gives the key or
            // "srv1". Returns null when no entry matches.
            IDictionaryEnumerator en = systemInformationHashTable.GetEnumerator();
            while (en.MoveNext())
            {
                if (String.Compare((((systemDetails)en.Value).domainname + "/" + ((systemDetails)en.Value).servername), s.ToString()) == 0 && !forui)
                    return en.Key.ToString();
                else if (forui)
                {
                    if(String.Compare((((systemDetails)en.Value).domainname + "/" + ((systemDetails)en.Value).servername), s.ToString()) == 0)
                         return ((systemDetails)en.Value).servername;
                }
            }
            return null;
        }
        public static string GettingKeyFromHashTableByPosition(int i, Hashtable h)
        {
            // Position i counts from 1, in enumeration order. An i of zero or less, or greater
            // than the number of entries, returns null.
            int j = 0;
            IDictionaryEnumerator en = h.GetEnumerator();
            while (en.MoveNext())
            {
                j++;
                if (i == j)
                {
                    return en.Key.ToString();
                }
            }
            return null;
        }
        private void configurationpanel_Paint(object sender, PaintEventArgs e)
        {
            LinearGradientMode lp = LinearGradientMode.Vertical;
            // Paints the panel background gradient first, then the gradient header bands behind
            // settingslabel and monitorlabel. Everything is positioned from the labels' current Y
            // so it follows layout changes. The brushes are disposed by hand, and the pens through
            // using blocks.
            LinearGradientBrush lpm = new LinearGradientBrush(new Rectangle(0, 0, configurationpanel.Width, configurationpanel.Height), Color.FromArgb(236, 238, 244), Color.FromArgb(230, 233, 242), 0.0F);
            e.Graphics.FillRectangle(lpm, new Rectangle(0, 0, configurationpanel.Width, configurationpanel.Height));
            LinearGradientBrush lpm1 = new LinearGradientBrush(new Rectangle(7, settingslabel.Location.Y - 4, 518, 23), Color.FromArgb(231, 234, 241), Color.FromArgb(192, 200, 222), lp);
            e.Graphics.FillRectangle(lpm1, 7, settingslabel.Location.Y - 4, configurationpanel.Width - 15, 23);
            using (Pen pen = new Pen(Color.FromArgb(179, 197, 199))) e.Graphics.DrawLine(pen, 6, settingslabel.Location.Y + 20, configurationpanel.Width - 9, settingslabel.Location.Y + 20);
            using (Pen pen = new Pen(Color.FromArgb(179, 197, 199))) e.Graphics.DrawRectangle(pen, 5, 5, configurationpanel.Width - 13, configurationpanel.Height - 10);
            LinearGradientBrush lpm2 = new LinearGradientBrush(new Rectangle(7, monitorlabel.Location.Y - 7, 518, 25), Color.FromArgb(231, 234, 241), Color.FromArgb(192, 200, 222), lp);
            e.Graphics.FillRectangle(lpm2, 7, monitorlabel.Location.Y - 7, configurationpanel.Width - 15, 25);
            lpm.Dispose(); lpm1.Dispose(); lpm2.Dispose();
            using (Pen pen = new Pen(Color.FromArgb(219, 226, 227))) e.Graphics.DrawLine(pen, 6, monitorlabel.Location.Y - 7, configurationpanel.Width - 9, monitorlabel.Location.Y - 7);
            using (Pen pen = new Pen(Color.FromArgb(179, 197, 199))) e.Graphics.DrawLine(pen, 6, monitorlabel.Location.Y + 19, configurationpanel.Width - 9, monitorlabel.Location.Y + 19);
            using (Pen pen = new Pen(Color.FromArgb(219, 226, 227))) e.Graphics.DrawLine(pen, 15, serverselectedinconfigpage.Location.Y-7, configurationpanel.Width - 15, serverselectedinconfigpage.Location.Y-7);
        }

        //Identifies the services running in server(Called during server selection)
        private void InitialCheckinginConfig(string key)
        {
            // i fills the server's defaultservices and p fills checkboxenabled. Both advance only
            // on a match, so the found codes are packed at the front in category order. Slots
            // after the last match in defaultservices keep their earlier values.
            int i = 0;
            int[] checkboxenabled = new int[7];
            int p = 0;
            for (int j = 0; j < 7; j++)
            {
                // For category j, services are scanned until one name matches. On a match the box
                // is checked and enabled, and code j + 1 is recorded. Each non-matching name
                // unchecks and disables the box. If nothing matches, the box ends up off; with no
                // services at all, the box is not touched.
                for (int k = 0; k < ((ServiceDetails)allServiceHashTable[key]).servicenumber; k++)
                {

                    String s = ((ServiceDetails)allServiceHashTable[key]).servicename[k];
                    switch (j)
                    {
                        case 0:
                            if (s.Contains("Exchange"))
                            {
                                exchange.Checked = true;
                                ((systemDetails)systemInformationHashTable[key]).defaultservices[i++] = j + 1;
                                checkboxenabled[p++] = j + 1;
                                exchange.Enabled = true;
                            }
                            else
                            {
                                exchange.Checked = false;
                                exchange.Enabled = false;
                            }
                            break;
                        case 1:
                            if (s.Contains("SQL") && !s.Contains("MySQL"))
                            {
                                mssql.Checked = true;
                                ((systemDetails)systemInformationHashTable[key]).defaultservices[i++] = j + 1;
                                checkboxenabled[p++] = j + 1;
                                mssql.Enabled = true;
                            }
                            else
                            {
                                mssql.Checked = false;
                                mssql.Enabled = false;
                            }
                            break;
                        case 2:
                            if (s.Contains("MySQL"))
                            {
                                mysql.Checked = true;
                                ((systemDetails)systemInformationHashTable[key]).defaultservices[i++] = j + 1;
                                checkboxenabled[p++] = j + 1;
                                mysql.Enabled = true;
                            }
                            else
                            {
                                mysql.Checked = false;
                                mysql.Enabled = false;
                            }
                            break;
                        case 3:
                            if (s.Contains("DHCP"))
                            {
                                dhcp.Checked = true;
                                ((systemDetails)systemInformationHashTable[key]).defaultservices[i++] = j + 1;
                                checkboxenabled[p++] = j + 1;
                                dhcp.Enabled = true;
                            }
                            else
                            {
                                dhcp.Checked = false;
                                dhcp.Enabled = false;
                            }
                            break;
                        case 4:
                            if (s.Contains("Windows Management"))
                            {
                                wmi.Checked = true;
                                ((systemDetails)systemInformationHashTable[key]).defaultservices[i++] = j + 1;
                                checkboxenabled[p++] = j + 1;
                                wmi.Enabled = true;
                            }
                            else
                            {
                                wmi.Checked = false;
                                wmi.Enabled = false;
                            }
                            break;
                        case 5:
                            if (s.Contains("Telnet"))
                            {
                                telnet.Checked = true;
                                ((systemDetails)systemInformationHashTable[key]).defaultservices[i++] = j + 1;
                                checkboxenabled[p++] = j + 1;
                                telnet.Enabled = true;
                            }
                            else
                            {
                                telnet.Checked = false;
                                telnet.Enabled = false;
                            }
                            break;
                        case 6:
                            if (s.Contains("SharePoint"))
                            {
                                sharepoint.Checked = true;
                                ((systemDetails)systemInformationHashTable[key]).defaultservices[i++] = j + 1;
                                checkboxenabled[p++] = j + 1;
                                sharepoint.Enabled = true;
                            }
                            else
                            {
                                sharepoint.Checked = false;
                                sharepoint.Enabled = false;
                            }
                            break;    
                    }
                    // The loop stops as soon as category j's box is checked, that is, after its
                    // first match. This records each category at most once. For example, services
                    // "SQL Agent" and "DHCP Client" give codes {2,4,0,0,0,0,0}.
                    if (j == 0 && exchange.Checked || j == 1 && mssql.Checked || j == 2 && mysql.Checked || j == 3 && dhcp.Checked || j == 4 && wmi.Checked || j == 5 && telnet.Checked || j == 6 && sharepoint.Checked)
                        break;
                }
            }
            // The detected codes are stored as the server's baseline. CheckDefaultServices uses
            // them to decide which checkboxes can be enabled.
            initialDefaultService.Add(key, checkboxenabled);
        }        
        //If View Services Button is clicked in the PANEL...SHOW SERVICE STATUS PANEL
        private void viewservices_Click(object sender, EventArgs e)
        { 
            // Closes the more-tools panel if it is open, as configuresettings_Click does, before
            // switching to the service-status page.
            try
            {
                if (morefreetoolspanel.Visible)
                {
                    panelclosetimer.Start();
                }
            }
            catch
            {
            }
            if (systemInformationHashTable.Count != 0)
            {
                try
                {
                    noservicestomonitorpanel.Hide();
                    servicepanel.Show();
                    configurationpanel.Hide();
                }
                catch
                {
                }
            }
            else
            {
                messagebox("No Servers to monitor");
            }
        }
        //Calling Messagebox with custom message
        private DialogResult messagebox(String s)
        {
            // Shows the custom dialog modally with the given text and disposes it after it closes.
            // Its DialogResult is returned to the caller.
            using (custommessagebox cm = new custommessagebox())
            {
                cm.label1.Text = s;
                return cm.ShowDialog();
            }
        }
        //Clicking close button
        private void close_Click(object sender, EventArgs e)
        {
            try
            {
                // If the connection thread is still running, it is aborted before the form closes.
                // Any exception, for example from a null connectToServer, still ends in Close.
                if (connectToServer.IsAlive)
                {
                    connectToServer.Abort();
                    Close();
                }
                else
                {
                    Close();
                    ActiveForm.Close();
                }
            }
            catch
            {
                Close();
            }
        }
        // to paint the server sevice boundry
        private void servicepanel_Paint(object sender, PaintEventArgs e)
        {
            // Mirrors configurationpanel_Paint: a background gradient, one header band behind
            // viewserviceslabel, a border, and separator lines placed from the labels' positions.
            LinearGradientBrush lpm = new LinearGradientBrush(new Rectangle(0, 0, servicepanel.Width, servicepanel.Height), Color.FromArgb(236, 238, 244), Color.FromArgb(230, 233, 242), 0.0F);
            e.Graphics.FillRectangle(lpm, new Rectangle(0, 0, servicepanel.Width, servicepanel.Height));
            LinearGradientMode lp = LinearGradientMode.Vertical;
            LinearGradientBrush lpm1 = new LinearGradientBrush(new Rectangle(7, viewserviceslabel.Location.Y - 4, 518, 23), Color.FromArgb(231, 234, 241), Color.FromArgb(192, 200, 222), lp);
            e.Graphics.FillRectangle(lpm1, 7, viewserviceslabel.Location.Y - 4, servicepanel.Width - 15, 23);
            lpm.Dispose(); lpm1.Dispose();
            using (Pen pen = new Pen(Color.FromArgb(179, 197, 199))) e.Graphics.DrawLine(pen, 6, viewserviceslabel.Location.Y + 20, configurationpanel.Width - 9, viewserviceslabel.Location.Y + 20);
            using (Pen pen = new Pen(Color.FromArgb(179, 197, 199))) e.Graphics.DrawRectangle(pen, 5, 5, servicepanel.Width - 13, servicepanel.Height - 10);
            using (Pen pen = new Pen(Color.FromArgb(219, 226, 227))) e.Graphics.DrawLine(pen, 15, serverselectedinviewservicepage.Location.Y - 7, servicepanel.Width - 15, serverselectedinviewservicepage.Location.Y - 7);
        }
        private void tableLayoutPanel1_Paint(object sender, PaintEventArgs e)
        {
            // The rectangle is one pixel smaller than the panel, so the right and bottom edges
            // fall inside the visible area.
            e.Graphics.DrawRectangle(new Pen(Color.FromArgb(219, 226, 227)), 0, 0, tableLayoutPanel1.Width - 1, tableLayoutPanel1.Height - 1);
        }
        //textbox customisation
        private void customservicetextbox_Enter(object sender, EventArgs e)
        {
            // On entry, the placeholder prompt is replaced by an empty black 8.25pt field for
            // typing.
            customservicetextbox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            customservicetextbox.ForeColor = Color.Black;
            customservicetextbox.Text = "";
        }
        private void customservicetextbox_Leave(object sender, EventArgs e)
        {
            // The typed text is kept while the add button holds focus. Otherwise the gray 9pt
            // placeholder prompt comes back.
            if (customserviceaddbutton.Focused == false)
            {
                customservicetextbox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                customservicetextbox.ForeColor = Color.Gray;
                customservicetextbox.Text = "Select a custom Service and Add to Monitor";
            }
        }
        private void toppanel_MouseDown(object sender, MouseEventArgs e)
        {
            // Records the cursor's offset from the form's top-left corner in screen coordinates.
            // For example, with Left 100 and cursor X 150, mousex is 50.
            drag = true;
            mousex = Cursor.Position.X - this.Left;
            mousey = Cursor.Position.Y - this.Top;
        }
        private void toppanel_MouseMove(object sender, MouseEventArgs e)
        {
            if (drag)
            {
                this.CausesValidation = false;
                // Moves the form so the recorded offset stays the same. Continuing the example,
                // the cursor at X 300 puts Left at 250. CausesValidation stays off until MouseUp.
                this.Left = Cursor.Position.X - mousex;
                this.Top = Cursor.Position.Y - mousey;
            }
        }
        private void toppanel_MouseUp(object sender, MouseEventArgs e)
        {
            drag = false;
            this.CausesValidation = true;
        }
        //To pain the boundry of DataGrids
        private void allservicepanel_Paint(object sender, PaintEventArgs e)
        {
            Pen a = new Pen(Color.FromArgb(192, 200, 222));
            Pen b = new Pen(Color.FromArgb(223, 223, 223));
            // Draws a frame from the grid's size, using the panel's origin: the column-header part
            // in the first color and the rest in the second. The right and bottom edges are drawn
            // at Width + 1 and Height + 1.
            e.Graphics.DrawLine(a, new Point(0, 0), new Point(0, allservicedatagrid.ColumnHeadersHeight));
            e.Graphics.DrawLine(a, new Point(0, 0), new Point(allservicedatagrid.Width, 0));
            e.Graphics.DrawLine(a, new Point(allservicedatagrid.Width + 1, 0), new Point(allservicedatagrid.Width + 1, allservicedatagrid.ColumnHeadersHeight));
            e.Graphics.DrawLine(b, new Point(0, allservicedatagrid.ColumnHeadersHeight), new Point(0, allservicedatagrid.Height));
            e.Graphics.DrawLine(b, new Point(0, allservicedatagrid.Height + 1), new Point(allservicedatagrid.Width + 1, allservicedatagrid.Height + 1));
            e.Graphics.DrawLine(b, new Point(allservicedatagrid.Width + 1, allservicedatagrid.Height + 1), new Point(allservicedatagrid.Width + 1, 0));
            a.Dispose(); b.Dispose();
        }
        private void customservicepanel_Paint(object sender, PaintEventArgs e)
        {
            // Same frame as allservicepanel_Paint, sized from customservicedatagrid.
            Pen a = new Pen(Color.FromArgb(192, 200, 222));
            Pen b = new Pen(Color.FromArgb(223, 223, 223));
            e.Graphics.DrawLine(a, new Point(0, 0), new Point(0, customservicedatagrid.ColumnHeadersHeight));
            e.Graphics.DrawLine(a, new Point(0, 0), new Point(customservicedatagrid.Width, 0));
            e.Graphics.DrawLine(a, new Point(customservicedatagrid.Width + 1, 0), new Point(customservicedatagrid.Width + 1, customservicedatagrid.ColumnHeadersHeight));
            e.Graphics.DrawLine(b, new Point(0, customservicedatagrid.ColumnHeadersHeight), new Point(0, customservicedatagrid.Height));
            e.Graphics.DrawLine(b, new Point(0, customservicedatagrid.Height + 1), new Point(customservicedatagrid.Width + 1, customservicedatagrid.Height + 1));
            e.Graphics.DrawLine(b, new Point(customservicedatagrid.Width + 1, customservicedatagrid.Height + 1), new Point(customservicedatagrid.Width + 1, 0));
            a.Dispose(); b.Dispose();
        }      
    }
}
