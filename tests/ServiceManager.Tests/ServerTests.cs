/*
 * Covers adding, refusing, listing, choosing, deleting and refreshing servers through Ui on Form1.
 * Localhost has 16 services, and server2 has 7 services plus the account CORP\svcadmin. Form1's
 * static tables, keyed "domain/server" with an empty domain for localhost, hold the connected
 * servers and their cached services. The sd.sdf file holds the saved server entries and is read
 * fresh for each check.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ServiceManager.Tests
{
    public class ServerTests
    {
        static string SdfText => File.ReadAllText(Path.Combine(Application.StartupPath, "sd.sdf"));

        /// <summary>
        /// Trimmed text of one column in every row. The custom grid keeps its status image in
        /// column 0, so its names are read from column 1.
        /// </summary>
        internal static string[] Names(DataGridView grid, int column = 0) =>
            grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[column].Value.ToString().Trim()).ToArray();

        /// <summary>
        /// The three server slots on the services page; a free slot shows an empty string.
        /// </summary>
        static string[] Slots(Ui ui) => ui.Get<Label[]>("servicePageServerLabel").Select(l => l.Text).ToArray();

        /// <summary>Presses Add Server and fills the dialog; for entries the dialog itself refuses.</summary>
        static void Refused(Ui ui, string server, string user = "", string password = "")
        {
            // Fills the Add Server dialog with no domain. Nothing waits for a connection, since
            // the dialog refuses before connecting.
            ui.OnDialog = Ui.Later(Ui.Connect(server, "", user, password));
            ui.Call("addserver_click", null, EventArgs.Empty);
        }

        [Fact]
        public void AddingLocalhostListsItsServices()
        {
            Ui.Run(ui =>
            {
                // The window turns cross-thread checks off; with them on, a control changed from
                // the connecting thread instead of through Invoke throws.
                Control.CheckForIllegalCrossThreadCalls = true;
                ui.AddServer("localhost");
                var grid = ui.Get<DataGridView>("allservicedatagrid");
                // Localhost's sixteen services.
                Assert.Equal(16, grid.RowCount);
                Assert.True(ui.Get<transparentpanel>("servicepanel").Visible);
                Assert.True(ui.Get<Panel>("customservicepanel").Visible);
                Assert.Equal("localhost", ui.Get<Label>("serverselectedinviewservicepage").Text);
                Assert.Empty(ui.Messages);
            });
        }

        [Fact]
        public void AddingARemoteServerWithCredentialsListsItsServices()
        {
            Ui.Run(ui =>
            {
                // Domain, user and password match server2's account, so the credential check
                // passes.
                ui.AddServer("server2", "CORP", "svcadmin", "Server2-Pass!");
                Assert.Empty(ui.Messages);
                var names = Names(ui.Get<DataGridView>("allservicedatagrid"));
                Assert.Equal(7, names.Length);
                Assert.Equal("World Wide Web Publishing Service", names.Last());
                Assert.Equal(new[] { "server2", "", "" }, Slots(ui));
                // The saved entry begins server;domain;user; the rest of the line is not checked.
                Assert.Contains("server2;CORP;svcadmin;", SdfText);
            });
        }

        [Fact]
        public void TheAddServerDialogAsksForMissingEntries()
        {
            Ui.Run(ui =>
            {
                // Each entry leaves a different field empty: the server name, then the username,
                // then the password.
                Refused(ui, "");
                Refused(ui, "server2");
                Refused(ui, "server2", "svcadmin");
                Assert.Equal(new[] { "Please enter the server name", "Please enter the username", "Please enter the password" }, ui.Messages);
                Assert.Empty(Form1.systemInformationHashTable);
                Assert.True(ui.Get<transparentpanel>("noservicestomonitorpanel").Visible);
            });
        }

        [Fact]
        public void AFailedConnectionShowsItsErrorAndAddsNothing()
        {
            Ui.Run(ui =>
            {
                // An unknown host fails with "The RPC server is unavailable." and a wrong password
                // with "Access is denied."; neither server is kept.
                ui.AddServer("nohost", "", "user", "pass");
                ui.AddServer("server2", "CORP", "svcadmin", "wrong");
                Assert.Equal(new[] { "Failed to connect: nohost\n\nError information: The RPC server is unavailable.",
                    "Failed to connect: server2\n\nError information: Access is denied." }, ui.Messages);
                Assert.Empty(Form1.systemInformationHashTable);
                Assert.True(ui.Get<transparentpanel>("noservicestomonitorpanel").Visible);
            });
        }

        [Fact]
        public void AServerIsAddedOnceAndThreeAreTheMost()
        {
            Ui.Run(ui =>
            {
                ui.AddServer("localhost");
                // A different letter case and the computer's own name both count as the localhost
                // already added.
                ui.AddServer("LocalHost");
                ui.AddServer(SystemInformation.ComputerName);
                Assert.Equal(new[] { "Server already added", "Server already added" }, ui.Messages);
                ui.Messages.Clear();
                ui.AddServer("server2", "CORP", "svcadmin", "Server2-Pass!");
                // "." is this computer too, but the dialog asks it for an account as for a remote one.
                ui.AddServer(".", "", "any", "any");
                // All three slots are full, so only the limit message is shown for this entry.
                ui.AddServer("server2", "", "svcadmin", "Server2-Pass!");
                Assert.Equal(new[] { "Only 3 Servers can be monitored \n\n Please delete any previous server to monitor this server" }, ui.Messages);
                Assert.Equal(new[] { "localhost", "server2", "." }, Slots(ui));
                Assert.Equal(3, Form1.systemInformationHashTable.Count);
            });
        }

        [Fact]
        public void ViewingServicesShowsAllOfThemAndTheWatchedOnesWithTheirStatus()
        {
            Ui.Run(ui =>
            {
                ui.AddServer("localhost");
                var all = ui.Get<DataGridView>("allservicedatagrid");
                Assert.Equal(new[] { "Name", "Description", "Status", "Startup Type", "Log On As" },
                    all.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
                var time = all.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "Windows Time");
                // Startup type is padded with three leading spaces in the grid.
                Assert.Equal(new object[] { "Windows Time", "Maintains date and time synchronization on all clients and servers in the network.",
                    "Stopped", "   Manual", @"NT AUTHORITY\LocalService" }, time.Cells.Cast<DataGridViewCell>().Select(c => c.Value));

                ui.Call("viewcustomservicespanel_Click", null, EventArgs.Empty);
                Assert.True(ui.Get<Panel>("customservicepanel").Visible);
                var custom = ui.Get<DataGridView>("customservicedatagrid");
                // Localhost has a service of each of the seven categories, and all are watched at first.
                Assert.Equal(new[] { "DHCP Client", "Microsoft Exchange Active Directory Topology", "Microsoft Exchange Information Store",
                    "Microsoft Exchange Transport", "MySQL80", "SharePoint Administration", "SharePoint Timer Service",
                    "SQL Server (MSSQLSERVER)", "SQL Server Agent (MSSQLSERVER)", "Telnet", "Windows Management Instrumentation" }, Names(custom, 1));
                // The images are compared by reference: a Stopped row must hold the very redStatus
                // object, and any other row the greenStatus one.
                var red = ui.Get<System.Drawing.Image>("redStatus");
                var green = ui.Get<System.Drawing.Image>("greenStatus");
                foreach (DataGridViewRow r in custom.Rows)
                    Assert.Same((string)r.Cells[3].Value == "Stopped" ? red : green, r.Cells[0].Value);
            });
        }

        [Fact]
        public void ChoosingAServerShowsItsServices()
        {
            Ui.Run(ui =>
            {
                ui.AddServer("localhost");
                ui.AddServer("server2", "CORP", "svcadmin", "Server2-Pass!");
                var grid = ui.Get<DataGridView>("allservicedatagrid");
                var slots = ui.Get<Label[]>("servicePageServerLabel");
                ui.Call("servicePageServer_click", slots[0], EventArgs.Empty);
                Assert.Equal(16, grid.RowCount);
                Assert.Equal("localhost", ui.Get<Label>("serverselectedinviewservicepage").Text);
                ui.Call("servicePageServer_click", slots[1], EventArgs.Empty);
                Assert.Equal(7, grid.RowCount);
                Assert.Equal("CORP/server2", ui.Get<Label>("serverselectedinviewservicepage").Text);
            });
        }

        [Fact]
        public void ALetterJumpsThroughItsServicesInTheShownOrder()
        {
            Ui.Run(ui =>
            {
                ui.AddServer("localhost");
                var grid = ui.Get<DataGridView>("allservicedatagrid");
                // There are three services starting with W, so five presses select them in turn
                // and then wrap to the first two. The list is read from the grid as it is shown at
                // each call.
                Action pressW5Times = () =>
                {
                    var w = Names(grid).Where(n => n.StartsWith("W")).ToArray();
                    Assert.Equal(3, w.Length);
                    var selected = Enumerable.Range(0, 5).Select(_ =>
                    {
                        ui.Call("allservicedatagrid_KeyDown", grid, new KeyEventArgs(Keys.W));
                        return (string)grid.SelectedRows.Cast<DataGridViewRow>().Single().Cells[0].Value;
                    }).ToArray();
                    Assert.Equal(new[] { w[0], w[1], w[2], w[0], w[1] }, selected);
                };
                pressW5Times();
                // A click on the Status header sorts by status, and the letters follow that order.
                var status = grid.Columns[2];
                var args = new DataGridViewCellMouseEventArgs(2, -1, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                // Calls the grid's header click handler directly for column 2, which sorts it as a
                // real click on the Status header would.
                Ui.Invoke(grid, "OnColumnHeaderMouseClick", args);
                Assert.Same(status, grid.SortedColumn);
                var states = Names(grid, 2);
                Assert.Equal(states.OrderBy(s => s), states);
                pressW5Times();
            });
        }

        [Fact]
        public void DeletingServersRemovesThemFromThePagesAndTheSavedFile()
        {
            Ui.Run(ui =>
            {
                ui.AddServer("localhost");
                ui.AddServer("server2", "CORP", "svcadmin", "Server2-Pass!");
                ui.Call("configuresettings_Click", null, EventArgs.Empty);
                string question = null;
                // Answers the delete confirmation with OK and records the question shown.
                ui.OnDialog = d =>
                {
                    question = ((Deleteserverform)d).label2.Text;
                    d.DialogResult = DialogResult.OK;
                };
                var delete = ui.Get<PictureBox[]>("configurePageServerDelete");
                // Slot 0 holds localhost, the first server added.
                ui.Call("deletebutton_click", delete[0], EventArgs.Empty);
                Assert.Equal("Are you sure you want to delete the server localhost?", question);
                Assert.Equal(new[] { "CORP/server2" }, Form1.systemInformationHashTable.Keys.Cast<string>());
                // The remaining server moves up into the first slot on both pages.
                Assert.Equal(new[] { "server2", "", "" }, Slots(ui));
                Assert.Equal(new[] { "server2", "", "" }, ui.Get<Label[]>("configurePageServerLabel").Select(l => l.Text));
                Assert.Equal(7, ui.Get<DataGridView>("allservicedatagrid").RowCount);
                Assert.DoesNotContain("localhost", SdfText);
                Assert.Contains("server2;CORP;svcadmin;", SdfText);

                // Slot 0 now holds server2, so the same button deletes the last server.
                ui.Call("deletebutton_click", delete[0], EventArgs.Empty);
                Assert.Empty(Form1.systemInformationHashTable);
                Assert.DoesNotContain("server2", SdfText);
                Assert.True(ui.Get<transparentpanel>("noservicestomonitorpanel").Visible);
                Assert.False(ui.Get<transparentpanel>("configurationpanel").Visible);
                Assert.Empty(ui.Messages);
            });
        }

        /// <summary>Makes the window's copy of a server's services stale and empties the grid, so
        /// that only a new read from WMI fills it right again.</summary>
        static ServiceDetails Stale(Ui ui, string key)
        {
            // Keys have the form "domain/server", so localhost is "/localhost".
            var cached = (ServiceDetails)Form1.allServiceHashTable[key];
            // Marking every cached status lets a test tell an old copy from a new read; the tests
            // also check that the copy was replaced.
            for (int i = 0; i < cached.servicenumber; i++)
                cached.status[i] = "Stale";
            ui.Get<DataGridView>("allservicedatagrid").Rows.Clear();
            return cached;
        }

        [Fact]
        public void RefreshRereadsTheShownServer()
        {
            Ui.Run(ui =>
            {
                ui.AddServer("localhost");
                var stale = Stale(ui, "/localhost");
                ui.Call("refresh_Click", null, EventArgs.Empty);
                var refresh = ui.Get<PictureBox>("refresh");
                ui.Until(() => refresh.Enabled && !Form1.refreshFlag);
                // A new object under the key shows the server was read again.
                Assert.NotSame(stale, Form1.allServiceHashTable["/localhost"]);
                var states = Names(ui.Get<DataGridView>("allservicedatagrid"), 2);
                Assert.Equal(16, states.Length);
                // Only real states remain, with no "Stale" left over.
                Assert.Equal(new[] { "Running", "Stopped" }, states.Distinct().OrderBy(s => s));
            });
        }

        [Fact]
        public void TheRefreshTimerRereadsEveryServer()
        {
            Ui.Run(ui =>
            {
                ui.AddServer("localhost");
                ui.AddServer("server2", "CORP", "svcadmin", "Server2-Pass!");
                var stale = new[] { Stale(ui, "/localhost"), Stale(ui, "CORP/server2") };
                // A tick while a manual refresh still runs (refreshFlag set) starts no read of its own.
                Form1.refreshFlag = true;
                ui.Call("refreshtimer_Tick", null, EventArgs.Empty);
                // Waits half a second and checks that the tick replaced nothing.
                ui.Wait(500);
                Assert.Same(stale[0], Form1.allServiceHashTable["/localhost"]);
                Form1.refreshFlag = false;
                ui.Call("refreshtimer_Tick", null, EventArgs.Empty);
                // Both servers must be read again and the whole read finished before the grid is
                // checked.
                ui.Until(() => stale[0] != Form1.allServiceHashTable["/localhost"] && stale[1] != Form1.allServiceHashTable["CORP/server2"]
                    && Form1.readFinished && !Form1.refreshFlag);
                var states = Names(ui.Get<DataGridView>("allservicedatagrid"), 2);
                Assert.NotEmpty(states);
                Assert.DoesNotContain("Stale", states);
                Assert.Empty(ui.Messages);
            });
        }

        [Fact]
        public void TheRefreshIntervalIsKeptBetween3And60Minutes()
        {
            Ui.Run(ui =>
            {
                var box = ui.Get<TextBox>("refreshtextbox");
                var timer = ui.Get<Timer>("refreshtimer");
                // Types a value and waits until the message count, the corrected text, the
                // interval (minutes times 60000, for example 60 gives 3600000 ms) and the running
                // timer all match.
                Action<string, string, int> enter = (text, corrected, messages) =>
                {
                    box.Text = text;
                    ui.Until(() => ui.Messages.Count == messages && box.Text == corrected
                        && timer.Interval == int.Parse(corrected) * 60000 && timer.Enabled);
                };
                // An empty box falls back to 3 with its own message.
                enter("", "3", 1);
                enter("61", "60", 2);
                enter("2", "3", 3);
                enter("1a", "3", 4); // pasted: the key filter does not see it
                Assert.Equal(new[] { "The refresh field cannot be left empty", "The refresh interval should lie between 3-60 minutes",
                    "The refresh interval should lie between 3-60 minutes", "The refresh interval should lie between 3-60 minutes" }, ui.Messages);
            });
        }
    }
}
