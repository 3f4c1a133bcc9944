/*
 * Tests for the settings page of the main window, run through Ui, which starts Form1 on its own
 * STA thread and collects the text of each message box in ui.Messages. Each test adds servers
 * through the Add Server dialog, opens the settings page and calls the window's private handlers
 * by name. It then checks the category check boxes, the custom service table and grid, the
 * per-server entries in Form1.systemInformationHashTable, and the sd.sdf file written on save.
 * Every test but the last starts with sd.sdf deleted.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ServiceManager.Tests
{
    public class SettingsTests
    {
        const string Server2 = "CORP/server2";

        /// <summary>
        /// Types into the combo box and then calls the add handler with a null sender, as a click
        /// would; each refusal shows up as a text in ui.Messages.
        /// </summary>
        static void AddCustom(Ui ui, string service)
        {
            ui.Get<ComboBox>("customservicetextbox").Text = service;
            ui.Call("customserviceaddbutton_Click", null, EventArgs.Empty);
        }

        /// <summary>
        /// Texts of the labels in tableLayoutPanel1, in control order, which the tests read as the
        /// custom services listed for the selected server.
        /// </summary>
        static string[] Table(Ui ui) =>
            ui.Get<TableLayoutPanel>("tableLayoutPanel1").Controls.OfType<Label>().Select(l => l.Text).ToArray();

        /// <summary>
        /// Service names from column 1 of the custom service grid, read through ServerTests.Names.
        /// </summary>
        static string[] Custom(Ui ui) => ServerTests.Names(ui.Get<DataGridView>("customservicedatagrid"), 1);

        static CheckBox[] Categories(Ui ui) =>
            new[] { "exchange", "mssql", "mysql", "dhcp", "wmi", "telnet", "sharepoint" }.Select(ui.Get<CheckBox>).ToArray();

        /// <summary>
        /// Keys are the domain, a slash and the server name, so a server added with no domain is
        /// "/localhost".
        /// </summary>
        static systemDetails Details(string key) => (systemDetails)Form1.systemInformationHashTable[key];

        [Fact]
        public void ChosenServicesAreWatchedAndSavedWithThePasswordEncrypted()
        {
            Ui.Run(ui =>
            {
                ui.AddServer("server2", "CORP", "svcadmin", "Server2-Pass!");
                ui.Call("configuresettings_Click", null, EventArgs.Empty);
                Assert.True(ui.Get<transparentpanel>("configurationpanel").Visible);
                // Returns from the configuration panel to the service panel without saving.
                ui.Call("pictureBox1_Click", null, EventArgs.Empty);
                Assert.True(ui.Get<transparentpanel>("servicepanel").Visible);
                Assert.False(ui.Get<transparentpanel>("configurationpanel").Visible);

                ui.Call("configuresettings_Click", null, EventArgs.Empty);
                // server2 has MS SQL, DHCP and WMI services only.
                Assert.Equal(new[] { false, true, false, true, true, false, false }, Categories(ui).Select(c => c.Enabled));
                AddCustom(ui, "Print Spooler");
                Assert.Equal(new[] { "Print Spooler" }, Table(ui));
                // The grid holds the services found for the three enabled categories together with
                // the custom one just added.
                Assert.Equal(new[] { "DHCP Server", "Print Spooler", "SQL Server (SQLEXPRESS)", "Windows Management Instrumentation" }, Custom(ui));

                ui.Call("savepanel_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { "Configurations saved successfully" }, ui.Messages);
                Assert.True(ui.Get<transparentpanel>("servicepanel").Visible);
                string saved = File.ReadAllText(Path.Combine(Application.StartupPath, "sd.sdf"));
                Assert.DoesNotContain("Server2-Pass!", saved);
                // Only the first line is read, so server2 is expected to be the first server
                // saved.
                string[] line = saved.Split('\n')[0].Split(';');
                Assert.Equal(new[] { "server2", "CORP", "svcadmin" }, line.Take(3));
                Assert.Equal("Server2-Pass!", Form1.Decrypt(line[3]));
                // The test expects seven category slots, where 2, 4 and 5 are the positions of
                // mssql, dhcp and wmi in Categories and zeros fill the rest. These are followed by
                // the custom service count 1 and the name.
                Assert.Equal(new[] { "2", "4", "5", "0", "0", "0", "0", "1", "Print Spooler" }, line.Skip(4).Take(9));
            });
        }

        [Fact]
        public void CustomServicesAreCheckedBeforeTheyAreAddedAndCanBeDeleted()
        {
            Ui.Run(ui =>
            {
                ui.AddServer("localhost");
                ui.Call("configuresettings_Click", null, EventArgs.Empty);
                AddCustom(ui, "Select a custom Service and Add to Monitor");
                AddCustom(ui, "  ");
                AddCustom(ui, "No Such Service");
                AddCustom(ui, "SQL Server (MSSQLSERVER)");
                foreach (string s in new[] { "Remote Procedure Call (RPC)", "Windows Event Log", "Network Store Interface Service", "Print Spooler" })
                    AddCustom(ui, s);
                AddCustom(ui, "print spooler");
                AddCustom(ui, "Windows Time");
                AddCustom(ui, "Telnet");
                // Trace: the placeholder and the blank text get the same message, and the MSSQL
                // service is refused because its category is already watched. Four services are
                // accepted, and "print spooler" is refused as a duplicate despite its case.
                // "Windows Time" becomes the fifth, so "Telnet" hits the limit.
                Assert.Equal(new[] { "Please Select and enter the service", "Please Select and enter the service",
                    "The following service is absent.Please select a valid service", "MSSQL services are already monitored",
                    "The Service is Already added",
                    "Only five custom services can be added \n\n Please delete any custom service to monitor your service" }, ui.Messages);
                Assert.Equal(new[] { "Remote Procedure Call (RPC)", "Windows Event Log", "Network Store Interface Service", "Print Spooler", "Windows Time" }, Table(ui));

                var table = ui.Get<TableLayoutPanel>("tableLayoutPanel1");
                // The image at column 1, row 1 belongs to the second entry, "Windows Event Log".
                ui.Call("TableDeleteImage_Click", table.GetControlFromPosition(1, 1), EventArgs.Empty);
                var left = new[] { "Remote Procedure Call (RPC)", "Network Store Interface Service", "Print Spooler", "Windows Time" };
                Assert.Equal(left, Table(ui));
                // The stored list starts with the count, now 4, followed by the remaining names.
                Assert.Equal(new[] { "4" }.Concat(left), Details("/localhost").customservices);
                Assert.DoesNotContain("Windows Event Log", Custom(ui));
                Assert.Contains("Windows Time", Custom(ui));
            });
        }

        [Fact]
        public void UncheckingACategoryWhileAllSevenAreWatchedStopsWatchingIt()
        {
            Ui.Run(ui =>
            {
                ui.AddServer("localhost");
                ui.Call("configuresettings_Click", null, EventArgs.Empty);
                Assert.True(Categories(ui).All(c => c.Enabled && c.Checked));
                Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7 }, Details("/localhost").defaultservices.Where(c => c != 0));
                // Setting Checked runs the window's handler directly, so no click call is needed.
                ui.Get<CheckBox>("sharepoint").Checked = false;
                Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, Details("/localhost").defaultservices.Where(c => c != 0));
                Assert.Equal(9, Custom(ui).Length);
                Assert.DoesNotContain(Custom(ui), s => s.Contains("SharePoint"));
            });
        }

        [Fact]
        public void SavedServersReconnectAtStartWithTheirSettings()
        {
            Ui.Run(ui =>
            {
                ui.AddServer("localhost");
                ui.AddServer("server2", "CORP", "svcadmin", "Server2-Pass!");
                ui.Call("configuresettings_Click", null, EventArgs.Empty);
                ui.Get<CheckBox>("mssql").Checked = false;
                AddCustom(ui, "Print Spooler");
                ui.Get<TextBox>("refreshtextbox").Text = "10";
                ui.Call("savepanel_Click", null, EventArgs.Empty);
            });
            // keepSettings keeps the sd.sdf written by the first run, so this start reconnects
            // from it.
            Ui.Run(ui =>
            {
                var slots = ui.Get<Label[]>("servicePageServerLabel");
                // One slot stays empty, which sorts first as "".
                Assert.Equal(new[] { "", "localhost", "server2" }, slots.Select(l => l.Text).OrderBy(t => t));
                Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7 }, Details("/localhost").defaultservices.Where(c => c != 0));
                ui.Call("servicePageServer_click", slots.Single(l => l.Text == "server2"), EventArgs.Empty);
                Assert.Equal("Server2-Pass!", Details(Server2).password);
                // mssql was unchecked before saving, so only dhcp and wmi, numbered 4 and 5, come
                // back.
                Assert.Equal(new[] { 4, 5 }, Details(Server2).defaultservices.Where(c => c != 0));
                Assert.Equal(new[] { false, true, true }, new[] { "mssql", "dhcp", "wmi" }.Select(c => ui.Get<CheckBox>(c).Checked));
                Assert.Equal(new[] { "Print Spooler" }, Table(ui));
                Assert.Equal(new[] { "DHCP Server", "Print Spooler", "Windows Management Instrumentation" }, Custom(ui));
                Assert.Equal(7, ui.Get<DataGridView>("allservicedatagrid").RowCount);
                Assert.Equal("10", ui.Get<TextBox>("refreshtextbox").Text);
                var timer = ui.Get<Timer>("refreshtimer");
                // The box is read as minutes: 10 gives 10 * 60000 = 600000 ms.
                ui.Until(() => timer.Interval == 10 * 60000 && timer.Enabled);
                Assert.Empty(ui.Messages);
            }, keepSettings: true);
        }
    }
}
