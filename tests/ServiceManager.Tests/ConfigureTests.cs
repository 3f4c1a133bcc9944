/*
 * Drives the ConfigureService dialog, opened by double-clicking a row of the All Services grid,
 * through start-mode and action choices, then checks the dialog's labels and status texts, the
 * refreshed grid row and the service's WMI state. Service changes made through WMI last for the
 * whole process and are shared by every test, so each test puts its services back in a finally
 * block through Do. Configure must register its dialog handler before the double-click, since the
 * dialog is handled from that handler while the double-click call runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Windows.Forms;
using Xunit;

namespace ServiceManager.Tests
{
    public class ConfigureTests
    {
        /// <summary>
        /// Display name used both to find the grid row and inside the dialog's warning text; its
        /// WMI name is MSExchangeADTopology.
        /// </summary>
        const string Topology = "Microsoft Exchange Active Directory Topology";

        /// <summary>
        /// The Information Store depends on Topology, and StopService returns 3 while a running
        /// service depends on the one being stopped, so Topology only stops if the dependent is
        /// stopped first.
        /// </summary>
        [Fact]
        public void StopStopsTheRunningDependentFirst()
        {
            try
            {
                Ui.Run(ui =>
                {
                    ui.AddServer("localhost");
                    var d = Configure(ui, Topology, "Automatic", "Stop");
                    Assert.StartsWith("Microsoft Exchange", d.Name);
                    Assert.Equal("Server Selected: localhost", d.Server);
                    Assert.Equal("Provides Active Directory topology information to Exchange services.", d.Description);
                    // A running service is offered only Stop, while the stopped SharePoint Timer
                    // below is offered Start and Restart.
                    Assert.Equal(new[] { "Automatic", "Manual", "Disabled" }, d.Modes);
                    Assert.Equal(new[] { "Stop" }, d.Actions);
                    Assert.Equal("If you want to stop the " + Topology + " Service the following service will also stop", d.Warning);
                    Assert.Equal(new[] { "Microsoft Exchange Information Store" }, d.Dependents);
                    Assert.Contains("Service Mode:Service Mode Changed Successfully...", d.Texts);
                    Assert.Contains("Service State:Service Stopped Successfully...", d.Texts);
                    Assert.Equal("Stopped", Wmi("MSExchangeIS")["State"]);
                    Assert.Equal("Stopped", Wmi("MSExchangeADTopology")["State"]);
                    // ChangeStartMode stores "Automatic" as "Auto", which is what the grid then
                    // shows.
                    Assert.Equal(new[] { "Stopped", "Auto" }, Row(ui, Topology));
                    Assert.Empty(ui.Messages);
                });
            }
            finally
            {
                // Topology is started first: StartService returns 13 while a service it depends on
                // is not running, and the Information Store depends on Topology.
                Do("MSExchangeADTopology", "StartService");
                Do("MSExchangeIS", "StartService");
            }
        }

        /// <summary>
        /// SPTimerV4 depends on SPAdminV4, which is stopped at first, so the start only succeeds if
        /// the dependency is started before it.
        /// </summary>
        [Fact]
        public void StartStartsTheStoppedDependencyFirst()
        {
            try
            {
                Ui.Run(ui =>
                {
                    ui.AddServer("localhost");
                    var d = Configure(ui, "SharePoint Timer Service", "Automatic", "Start");
                    Assert.Equal(new[] { "Start", "Restart" }, d.Actions);
                    Assert.Contains("Service Mode:Service Mode Changed Successfully...", d.Texts);
                    Assert.Contains("Service Status:Service Started Successfully...", d.Texts);
                    Assert.Equal("Running", Wmi("SPAdminV4")["State"]);
                    Assert.Equal("Running", Wmi("SPTimerV4")["State"]);
                    Assert.Equal(new[] { "Running", "Auto" }, Row(ui, "SharePoint Timer Service"));
                    Assert.Empty(ui.Messages);
                });
            }
            finally
            {
                // Reversed order: the timer service is stopped first, because StopService refuses
                // while a running service depends on SPAdminV4. Do sets the mode before calling
                // the method.
                Do("SPTimerV4", "StopService", "Manual");
                Do("SPAdminV4", "StopService", "Manual");
            }
        }

        [Fact]
        public void FailuresShowTheirText()
        {
            try
            {
                Ui.Run(ui =>
                {
                    ui.AddServer("localhost");
                    // Setting Disabled before Start makes StartService return 14, which the dialog
                    // shows as "Service Disabled".
                    var d = Configure(ui, "Windows Time", "Disabled", "Start");
                    Assert.Contains("Service Status:Service Disabled", d.Texts);
                    Assert.Equal(new[] { "Stopped", "Disabled" }, Row(ui, "Windows Time"));
                    Assert.Empty(ui.Messages);
                });
            }
            finally
            {
                // No method is called here, only the startup type is reset; the service never left
                // Stopped.
                Do("W32Time", null, "Manual");
            }

            // Calls StopServices on a new startstopservice object directly, on the test thread and
            // outside the dialog. Through this path the running dependent is not stopped, so
            // Topology stays Running.
            var sss = Activator.CreateInstance(typeof(Form1).Assembly.GetType("ServiceManager.startstopservice"));
            var result = (string[])Ui.Invoke(sss, "StopServices", "", "", "localhost", "", Topology, "Automatic");
            Assert.Equal(new[] { "Success", "Dependent Services Running", Topology }, result);
            Assert.Equal("Running", Wmi("MSExchangeADTopology")["State"]);
        }

        [Fact]
        public void AFailedStartLeavesTheServiceStoppedForTheNextApply()
        {
            try
            {
                Ui.Run(ui =>
                {
                    ui.AddServer("localhost");
                    // Two applies in one dialog: the first fails on Disabled, and the second, with
                    // Manual, starts the still-stopped service without any stop in between.
                    var d = Configure(ui, "Windows Time", "Disabled", "Start", "Manual", "Start");
                    Assert.Contains("Service Status:Service Disabled", d.Texts);
                    Assert.Contains("Service Status:Service Started Successfully...", d.Texts);
                    Assert.DoesNotContain("Service State:Service Stopped Successfully...", d.Texts);
                    Assert.Equal(new[] { "Running", "Manual" }, Row(ui, "Windows Time"));
                });
            }
            finally
            {
                Do("W32Time", "StopService", "Manual");
            }
        }

        /// <summary>
        /// What Configure read from the dialog at its last apply. Texts gathers every status label
        /// change over all the applies.
        /// </summary>
        class Dialog
        {
            public string Name, Server, Description, Warning;
            public string[] Modes, Actions, Dependents;
            public List<string> Texts = new List<string>();
        }

        /// <summary>
        /// Double-clicks the service's row in the All Services grid, chooses mode and action in the
        /// ConfigureService dialog, applies, waits for the result and the main window's refresh.
        /// Further mode and action pairs are applied in turn in the same dialog.
        /// </summary>
        static Dialog Configure(Ui ui, string service, params string[] modesAndActions)
        {
            // The row must exist, or First throws. Setting CurrentCell selects the row as a user's
            // click would before the double-click.
            var grid = ui.Get<DataGridView>("allservicedatagrid");
            var row = grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == service);
            grid.CurrentCell = row.Cells[0];
            var d = new Dialog();
            // An exception raised inside the dialog handler is kept here and rethrown once the
            // double-click call returns.
            Exception failure = null;
            int applied = 0;
            // Deadline for the whole dialog, checked on each watcher tick.
            DateTime end = DateTime.Now.AddSeconds(30);
            // Called on every tick of the Ui's dialog watcher while a dialog is open; message
            // boxes shown by the dialog are answered by the watcher itself.
            ui.OnDialog = f =>
            {
                try
                {
                    if (!(f is ConfigureService) || DateTime.Now > end)
                        throw new Exception("Unexpected or unfinished dialog: " + f.GetType().Name);
                    var apply = Ui.Get<PictureBox>(f, "Apply");
                    // Apply stays disabled while the dialog is busy, so this tick does nothing and
                    // the next one tries again.
                    if (!apply.Enabled)
                        return;
                    // Closes the dialog once every pair has been applied and Apply is enabled
                    // again. For example, with four strings the ticks apply pair 0, then pair 1,
                    // and close when applied reaches 2.
                    if (applied == modesAndActions.Length / 2)
                    {
                        f.Close();
                        return;
                    }
                    ui.Wait(300); // the search fills the list, enables Apply, then lays the dialog out
                    d.Name = Ui.Get<Label>(f, "label1").Text;
                    d.Server = Ui.Get<Label>(f, "label3").Text;
                    d.Description = Ui.Get<Label>(f, "label4").Text;
                    d.Warning = Ui.Get<Label>(f, "label2").Text;
                    d.Modes = Ui.Get<ComboBox>(f, "comboBox1").Items.Cast<string>().ToArray();
                    d.Actions = Ui.Get<ComboBox>(f, "comboBox2").Items.Cast<string>().ToArray();
                    d.Dependents = Ui.Get<ListBox>(f, "listBox1").Items.Cast<string>().ToArray();
                    Ui.Get<ComboBox>(f, "comboBox1").Text = modesAndActions[2 * applied];
                    Ui.Get<ComboBox>(f, "comboBox2").Text = modesAndActions[2 * applied + 1];
                    var status = Ui.Get<Label>(f, "statuslabel");
                    // The handler is added only once, so later applies do not add each status text
                    // twice.
                    if (applied == 0)
                        status.TextChanged += (s, e) => d.Texts.Add(status.Text);
                    applied++;
                    Ui.Invoke(f, "Apply_Click", apply, EventArgs.Empty);
                }
                catch (Exception e)
                {
                    failure = e;
                    // Closing ends the dialog, so the double-click call returns and the failure
                    // can be rethrown.
                    f.Close();
                }
            };
            ui.Call("allservicedatagrid_CellDoubleClick", grid, new DataGridViewCellEventArgs(0, row.Index));
            if (failure != null)
                throw failure;
            // Waits until the main window has reconnected and finished its refresh, so Row and the
            // grid hold fresh values.
            ui.Until(() => Form1.connectionSuccess && !Form1.refreshFlag);
            return d;
        }

        /// <summary>Status and startup type of the service in the All Services grid.</summary>
        static string[] Row(Ui ui, string service)
        {
            var row = ui.Get<DataGridView>("allservicedatagrid").Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == service);
            // Cells 2 and 3 are Status and Startup Type; the startup type is shown padded with
            // leading spaces, so both are trimmed.
            return new[] { row.Cells[2].Value.ToString().Trim(), row.Cells[3].Value.ToString().Trim() };
        }

        static ManagementObject Wmi(string name)
        {
            var query = new ObjectQuery("Select * from Win32_Service Where Name='" + name + "'");
            // Single throws unless exactly one service matches. The \\localhost path counts as
            // local, so no credentials are given.
            return new ManagementObjectSearcher(new ManagementScope(@"\\localhost\root\cimv2"), query).Get().Cast<ManagementObject>().Single();
        }

        /// <summary>Puts a service back: startup type first, then the method.</summary>
        static void Do(string name, string method, string mode = null)
        {
            var service = Wmi(name);
            // The mode comes first because StartService returns 14 for a Disabled service.
            if (mode != null)
            {
                var args = new ManagementClass("Win32_Service").GetMethodParameters("ChangeStartMode");
                args["StartMode"] = mode;
                service.InvokeMethod("ChangeStartMode", args, null);
            }
            if (method != null)
                service.InvokeMethod(method, null, null);
        }
    }
}
