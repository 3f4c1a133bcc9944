/*
 * Handles one form's buttons, panel drawing, config saving and service refreshes. Most buttons
 * swap between normal, hover and pressed images, choosing a standard set when the form is exactly
 * 650 pixels high and a 125px set otherwise. Saving writes every server, its services and the
 * refresh interval to a semicolon-separated file beside the executable. Manual and timed refreshes
 * run on new threads and use shared flags (readFinished, refreshFlag, connectionSuccess) so that
 * only one read runs at a time. The refresh interval is checked on ticks of keypresstimer, and
 * panelclosetimer shrinks the "more free tools" panel back into the bottom banner.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Management;
using System.Text.RegularExpressions;
using ServiceManager.Properties;
using System.Diagnostics;

namespace ServiceManager
{
    public partial class Form1 : Form
    {
        //switing the images object the image sources depending upon the resolution of the machine

        private void viewservices_MouseHover(object sender, EventArgs e)
        {
            // A height of exactly 650 picks the standard image and any other height picks the
            // 125px variant; the other scaled buttons below use this same test for hover and
            // press.
            if (this.Height != 650)
                viewservices.Image = global::ServiceManager.Properties.Resources.ViewServices_125px_Rover;
            else
                viewservices.Image = global::ServiceManager.Properties.Resources.ViewServices_MOver;
        }

        private void viewservices_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.Height != 650)
                viewservices.Image = global::ServiceManager.Properties.Resources.ViewServices_125px_Click;
            else
                viewservices.Image = global::ServiceManager.Properties.Resources.ViewServices_MClick;
        }

        private void viewservices_MouseLeave(object sender, EventArgs e)
        {
            if (this.Height != 650)
                viewservices.Image = global::ServiceManager.Properties.Resources.ViewServices_125px_Default;
            else
                viewservices.Image = global::ServiceManager.Properties.Resources.ViewServices_Normal;
        }

        private void configuresettings_MouseHover(object sender, EventArgs e)
        {
            if (this.Height != 650)
                configuresettings.Image = global::ServiceManager.Properties.Resources.Setting_125px_Rover;
            else
                configuresettings.Image = global::ServiceManager.Properties.Resources.ConfigSetting_MOver;
        }

        private void configuresettings_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.Height != 650)
                configuresettings.Image = global::ServiceManager.Properties.Resources.Setting_125px_Click;
            else
                configuresettings.Image = global::ServiceManager.Properties.Resources.ConfigSetting_MClick;
        }

        private void configuresettings_MouseLeave(object sender, EventArgs e)
        {
            if (this.Height != 650)
                configuresettings.Image = global::ServiceManager.Properties.Resources.Setting_125px_Default;
            else
                configuresettings.Image = global::ServiceManager.Properties.Resources.ConfigSetting_Normal;
        }

        private void addserver_MouseHover(object sender, EventArgs e)
        {
            if (this.Height != 650)
                addserver.Image = global::ServiceManager.Properties.Resources.AddServer_125px_Rover;
            else
                addserver.Image = global::ServiceManager.Properties.Resources.AddServer_MOver;
        }

        private void addserver_MouseLeave(object sender, EventArgs e)
        {
            if (this.Height != 650)
                addserver.Image = global::ServiceManager.Properties.Resources.AddServer_125px_Default;
            else
                addserver.Image = global::ServiceManager.Properties.Resources.AddServer_Normal;
        }

        private void addserver_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.Height != 650)
                addserver.Image = global::ServiceManager.Properties.Resources.AddServer_125px_Click;
            else
                addserver.Image = global::ServiceManager.Properties.Resources.AddServer_MClick;
        }

        /// <summary>
        /// The add button has a single image set, so its hover, press and leave images do not
        /// depend on the form height.
        /// </summary>
        private void customserviceaddbutton_MouseHover(object sender, EventArgs e)
        {
            customserviceaddbutton.BackgroundImage = global::ServiceManager.Properties.Resources.Add_MOver;
        }

        private void customserviceaddbutton_MouseDown(object sender, MouseEventArgs e)
        {
            customserviceaddbutton.BackgroundImage = global::ServiceManager.Properties.Resources.Add_MClick;
        }

        private void customserviceaddbutton_MouseLeave(object sender, EventArgs e)
        {
            customserviceaddbutton.BackgroundImage = global::ServiceManager.Properties.Resources.Add_Normal;
        }

        private void savepanel_MouseHover(object sender, EventArgs e)
        {
            savepanel.BackgroundImage = global::ServiceManager.Properties.Resources.SaveCong1_MOver;
        }

        private void savepanel_MouseDown(object sender, MouseEventArgs e)
        {
            savepanel.BackgroundImage = global::ServiceManager.Properties.Resources.SaveCong1_MClick;
        }

        private void savepanel_MouseLeave(object sender, EventArgs e)
        {
            savepanel.BackgroundImage = global::ServiceManager.Properties.Resources.SaveCong1_Normal;
        }

        /// <summary>
        /// pictureBox1 acts as the cancel button on the configuration panel, so it gets the Cancel
        /// images.
        /// </summary>
        private void pictureBox1_MouseHover(object sender, EventArgs e)
        {
            pictureBox1.Image = global::ServiceManager.Properties.Resources.Cancel_MOver;
        }

        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            pictureBox1.Image = global::ServiceManager.Properties.Resources.Cancel_MClick;
        }

        private void pictureBox1_MouseLeave(object sender, EventArgs e)
        {
            pictureBox1.Image = global::ServiceManager.Properties.Resources.Cancel_Normal;
        }

        // minimise button mouse click events.

        private void minimise_MouseHover(object sender, EventArgs e)
        {
            if (this.Height != 650)
                minimise.Image = global::ServiceManager.Properties.Resources.Minimize_125px_Rover;
            else
                minimise.Image = global::ServiceManager.Properties.Resources.Minimize_MOver;
        }

        private void minimise_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.Height != 650)
                minimise.Image = global::ServiceManager.Properties.Resources.Minimize_125px_Click;
            else
                minimise.Image = global::ServiceManager.Properties.Resources.Minimize_MClick;
        }

        private void minimise_MouseLeave(object sender, EventArgs e)
        {
            // This test is "greater than" rather than "not equal", so a form shorter than 650 gets
            // Minimize_Normal on leave even though hover and press at that height use the 125px
            // images.
            if (this.Height > 650)
                minimise.Image = global::ServiceManager.Properties.Resources.Minimize_125px_Default;
            else
                minimise.Image = global::ServiceManager.Properties.Resources.Minimize_Normal;

        }

        private void minimise_Click(object sender, EventArgs e)
        {
            //minimising the form
            this.WindowState = FormWindowState.Minimized;
        }




        // help button mouse click events

        private void help_MouseLeave(object sender, EventArgs e)
        {
            if (this.Height != 650)
                help.Image = global::ServiceManager.Properties.Resources.Help_125px_Default;
            else
                help.Image = global::ServiceManager.Properties.Resources.Help_Normal;
        }

        private void help_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.Height != 650)
                help.Image = global::ServiceManager.Properties.Resources.Help_125px_Click;
            else
                help.Image = global::ServiceManager.Properties.Resources.Help_MClick;

        }

        private void help_MouseHover(object sender, EventArgs e)
        {
            if (this.Height != 650)
                help.Image = global::ServiceManager.Properties.Resources.Help_125px_Rover;
            else
                help.Image = global::ServiceManager.Properties.Resources.Help_MOver;

        }

        private void help_Click(object sender, EventArgs e)
        {
            //launching the browser with the link
            try
            {
                // Process.Start hands the link to the shell, which opens the default handler for
                // it.
                System.Diagnostics.Process.Start("http://www.toolvendor.example/free-windows-service-monitor/documents.html?plink=ws-m");
            }
            catch
            {
                // Any failure to start the handler is caught here and shown as a message, so it
                // never reaches the caller.
                messagebox("Error in launching browser");
            }
        }


        //close button mouse click events

        private void close_MouseHover(object sender, EventArgs e)
        {
            if (this.Height != 650)
                close.Image = global::ServiceManager.Properties.Resources.Close_125px_Rover;
            else
                close.Image = global::ServiceManager.Properties.Resources.Close_MOver;
        }

        private void close_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.Height != 650)
                close.Image = global::ServiceManager.Properties.Resources.Close_125px_Click;
            else
                close.Image = global::ServiceManager.Properties.Resources.Close_MClick;
        }

        private void close_MouseLeave(object sender, EventArgs e)
        {
            if (this.Height != 650)
                close.Image = global::ServiceManager.Properties.Resources.Close_125px_Default;
            else
                close.Image = global::ServiceManager.Properties.Resources.Close_Normal;
        }



        // refresh button mouse events

        private void refresh_MouseLeave(object sender, EventArgs e)
        {
            if (this.Height != 650)
                refresh.Image = global::ServiceManager.Properties.Resources.Refresh_125px_Default;
            else
                refresh.Image = global::ServiceManager.Properties.Resources.Refresh_Default;
        }

        private void refresh_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.Height != 650)
                refresh.Image = global::ServiceManager.Properties.Resources.Refresh_125px_Click;
            else
                refresh.Image = global::ServiceManager.Properties.Resources.Refresh_Click;
        }

        private void refresh_MouseHover(object sender, EventArgs e)
        {
            if (this.Height != 650)
                refresh.Image = global::ServiceManager.Properties.Resources.Refresh_125px_Rover;
            else
                refresh.Image = global::ServiceManager.Properties.Resources.Refresh_Rover;
        }


        private void savelabel_Click(object sender, EventArgs e)
        {
            try
            {
                // The selected row and the first visible row are stored so the refresh can restore
                // the grid's selection and scroll position. Unlike refresh_Click, this refresh
                // runs on the UI thread.
                selectedRow = allservicedatagrid.SelectedRows[0].Index;
                displayedRowIndex = allservicedatagrid.FirstDisplayedScrollingRowIndex;
                RefreshSelectedServer();
            }
            catch
            {
                // With no selected row, SelectedRows[0] throws and control lands here. The refresh
                // then runs with row 0 as the stored selection, and afterwards row 0 is deselected
                // so nothing shows as chosen.
                selectedRow = 0;
                displayedRowIndex = allservicedatagrid.FirstDisplayedScrollingRowIndex;
                RefreshSelectedServer();
                allservicedatagrid.Rows[0].Selected = false;
            }
        }

        // drawing the panels

        private void custompanel_Paint(object sender, PaintEventArgs e)
        {
        }

        private void tabcontrol2panel_Paint(object sender, PaintEventArgs e)
        {
            // p (light grey) draws the frame and the sides of the active tab; p2 (blue-grey) draws
            // the inactive tab, including its bottom edge.
            Pen p = new Pen(Color.FromArgb(215, 215, 215));
            Pen p2 = new Pen(Color.FromArgb(174, 185, 213));

            // These five lines form the common frame. They run along the bottom of the
            // all-services tab out to the custom tab, down the left side, across the bottom, up
            // the right side, and back to the bottom of the custom tab.
            e.Graphics.DrawLine(p, viewallservicepanel.Bounds.Left + viewallservicepanel.Width, viewallservicepanel.Bounds.Top + viewallservicepanel.Height, viewcustomservicepanel.Bounds.Left - 1, viewallservicepanel.Bounds.Top + viewallservicepanel.Height);
            e.Graphics.DrawLine(p, viewallservicepanel.Bounds.Left - 1, viewallservicepanel.Bounds.Bottom, viewallservicepanel.Bounds.Left - 1, tabcontrol2panel.Height - 1);
            e.Graphics.DrawLine(p, viewallservicepanel.Bounds.Left - 1, tabcontrol2panel.Height - 1, tabcontrol2panel.Width - 1, tabcontrol2panel.Height - 1);
            e.Graphics.DrawLine(p, tabcontrol2panel.Width - 1, tabcontrol2panel.Height - 1, tabcontrol2panel.Width - 1, viewcustomservicepanel.Bounds.Bottom);
            e.Graphics.DrawLine(p, tabcontrol2panel.Width - 1, viewcustomservicepanel.Bounds.Bottom, viewcustomservicepanel.Bounds.Right, viewcustomservicepanel.Bounds.Bottom);


            // The active tab's top, left and right edges are drawn in grey with no bottom line, so
            // it stays open to the content below. The inactive tab is boxed on all four sides in
            // blue-grey.
            if (allServiceSelected)
            {
                e.Graphics.DrawLine(p, viewallservicepanel.Bounds.Left + 1, viewallservicepanel.Bounds.Top - 1, viewallservicepanel.Bounds.Left + viewallservicepanel.Width - 2, viewallservicepanel.Bounds.Top - 1);
                e.Graphics.DrawLine(p2, viewcustomservicepanel.Bounds.Left + 1, viewcustomservicepanel.Bounds.Top - 1, viewcustomservicepanel.Bounds.Left + viewcustomservicepanel.Width - 2, viewcustomservicepanel.Bounds.Top - 1);
                e.Graphics.DrawLine(p2, viewcustomservicepanel.Bounds.Left - 1, viewcustomservicepanel.Bounds.Top + 2, viewcustomservicepanel.Bounds.Left - 1, viewcustomservicepanel.Bounds.Bottom);
                e.Graphics.DrawLine(p2, viewcustomservicepanel.Bounds.Left, viewcustomservicepanel.Bounds.Bottom, viewcustomservicepanel.Bounds.Right, viewcustomservicepanel.Bounds.Bottom);
                e.Graphics.DrawLine(p2, viewcustomservicepanel.Bounds.Right, viewcustomservicepanel.Bounds.Top + 2, viewcustomservicepanel.Bounds.Right, viewcustomservicepanel.Bounds.Bottom);
                e.Graphics.DrawLine(p, viewallservicepanel.Bounds.Left + viewallservicepanel.Width, viewallservicepanel.Bounds.Top + 2, viewallservicepanel.Bounds.Left + viewallservicepanel.Width, viewallservicepanel.Bounds.Top + viewallservicepanel.Height);
                e.Graphics.DrawLine(p, viewallservicepanel.Bounds.Left - 1, viewallservicepanel.Bounds.Top + 2, viewallservicepanel.Bounds.Left - 1, viewallservicepanel.Bounds.Bottom);
            }
            if (customServiceSelected)
            {
                e.Graphics.DrawLine(p2, viewallservicepanel.Bounds.Left + 1, viewallservicepanel.Bounds.Top - 1, viewallservicepanel.Bounds.Left + viewallservicepanel.Width - 2, viewallservicepanel.Bounds.Top - 1);
                e.Graphics.DrawLine(p, viewcustomservicepanel.Bounds.Left + 1, viewcustomservicepanel.Bounds.Top - 1, viewcustomservicepanel.Bounds.Left + viewcustomservicepanel.Width - 2, viewcustomservicepanel.Bounds.Top - 1);
                e.Graphics.DrawLine(p, viewcustomservicepanel.Bounds.Left - 1, viewcustomservicepanel.Bounds.Top + 2, viewcustomservicepanel.Bounds.Left - 1, viewcustomservicepanel.Bounds.Bottom);
                e.Graphics.DrawLine(p, viewcustomservicepanel.Bounds.Right, viewcustomservicepanel.Bounds.Top + 2, viewcustomservicepanel.Bounds.Right, viewcustomservicepanel.Bounds.Bottom);
                e.Graphics.DrawLine(p2, viewallservicepanel.Bounds.Left + viewallservicepanel.Width, viewallservicepanel.Bounds.Top + 2, viewallservicepanel.Bounds.Left + viewallservicepanel.Width, viewallservicepanel.Bounds.Top + viewallservicepanel.Height);
                e.Graphics.DrawLine(p2, viewallservicepanel.Bounds.Left - 1, viewallservicepanel.Bounds.Top + 2, viewallservicepanel.Bounds.Left - 1, viewallservicepanel.Bounds.Bottom);
                e.Graphics.DrawLine(p2, viewallservicepanel.Bounds.Left, viewallservicepanel.Bounds.Bottom, viewallservicepanel.Bounds.Right, viewallservicepanel.Bounds.Bottom);
            }
            // Both pens are disposed once all lines are drawn, because each paint creates them
            // again.
            p.Dispose();
            p2.Dispose();
        }

        //function to save the changed configs
        private void savepanel_Click(object sender, EventArgs e)
        {
            // Passing true writes the full service lists and shows the success or failure message.
            // savingintofile catches its own errors, so the view always returns to the service
            // panel afterwards.
            savingintofile(true);
            servicepanel.Show();
            configurationpanel.Hide();
            noservicestomonitorpanel.Hide();
        }

        //writing the servers, their services and the refresh interval into the config file
        private void savingintofile(bool fromsavepanel)
        {
            try
            {
                // The StreamWriter constructor creates or truncates sd.sdf at once. If the file
                // cannot be opened, the outer catch handles it.
                string filepath = Application.StartupPath + "\\sd.sdf";
                StreamWriter sw = new StreamWriter(filepath);
                StringBuilder sb = new StringBuilder();
                // A Hashtable enumerates in hash order, not insertion order, so server lines come
                // out in no fixed order.
                System.Collections.IDictionaryEnumerator serverenum = systemInformationHashTable.GetEnumerator();
                try
                {
                    while (serverenum.MoveNext())
                    {
                        // The buffer length before a server is recorded so the catch below can
                        // tell whether that server had already written part of its line.
                        int linestart = sb.Length;
                        try
                        {
                            // A null servername makes ToString throw. Such a server is then
                            // skipped by the catch without writing anything, just like one whose
                            // name is empty.
                            systemDetails details = (systemDetails)systemInformationHashTable[serverenum.Key];
                            if (details.servername.ToString() != string.Empty)
                            {
                                // A line holds name;domain;user;password; plus, when fromsavepanel
                                // is true, seven default-service fields and up to six
                                // custom-service fields, each ending in ';'. For example, server
                                // S1 in domain D with user U and no password, saved with
                                // fromsavepanel false, gives the line "S1;D;U;;".
                                sb.Append(details.servername);
                                sb.Append(";");
                                sb.Append(details.domainname);
                                sb.Append(";");
                                sb.Append(details.username);
                                sb.Append(";");
                                // Only a non-empty password is passed to Encrypt. An empty one
                                // leaves nothing between the two semicolons.
                                if (details.password.ToString() != string.Empty)
                                    sb.Append(Encrypt(details.password));
                                sb.Append(";");
                                if (fromsavepanel)
                                {
                                    // Exactly seven entries are read from defaultservices. If the
                                    // array is shorter, the index throws and the line ends as a
                                    // partial line.
                                    for (int i = 0; i < 7; i++)
                                    {
                                        sb.Append(details.defaultservices[i].ToString());
                                        sb.Append(";");
                                    }
                                    // Any exception while fetching custom entries stops the loop
                                    // quietly. The entries already appended are kept, and the line
                                    // is still ended normally.
                                    try
                                    {
                                        for (int k = 0; k < 6; k++)
                                        {
                                            sb.Append(GetElementfromlinkedlist(k, details.customservices));
                                            sb.Append(";");
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                                sb.AppendLine();
                            }
                        }
                        catch
                        {
                            // A line cut short by the failure is still ended, so the next server
                            // starts a line of its own.
                            if (sb.Length != linestart)
                                sb.AppendLine();
                        }
                    }
                    // The refresh interval is written as the last record, copied as-is from the
                    // text box, with no newline after it.
                    sb.Append("Refresh:" + refreshtextbox.Text);
                    sb.Append(";");
                    // The file is written in one call, only after every server has been processed.
                    // A failure before this point leaves the file empty, because the constructor
                    // has already truncated it.
                    sw.Write(sb.ToString());
                    sw.Close();
                    // Only saves from the save panel report success. Other callers save silently.
                    if (fromsavepanel)
                        messagebox("Configurations saved successfully");
                }
                catch
                {
                    // The writer has already emptied the file, so the failure goes on to the
                    // message below.
                    sw.Close();
                    throw;
                }
            }
            catch (Exception)
            {
                // When the save was not started from the save panel, a failure is swallowed
                // without any message.
                if (fromsavepanel)
                    messagebox("Problem with saving.Please try later");
            }
        }

        private void textpanel_Paint(object sender, PaintEventArgs e)
        {
            Pen p = new Pen(Color.FromArgb(219, 226, 227));
            // Subtracting 1 from the width and height keeps the right and bottom edges of the
            // rectangle inside the panel's client area.
            e.Graphics.DrawRectangle(p, 0, 0, textpanel.Width - 1, textpanel.Height - 1);
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            // Cancel switches back to the service panel without saving, so edits on the
            // configuration panel are not written.
            servicepanel.Show();
            configurationpanel.Hide();
            noservicestomonitorpanel.Hide();
        }


        private void refresh_Click(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    // A visible "more free tools" panel is closed first by starting its closing
                    // animation.
                    if (morefreetoolspanel.Visible)
                        panelclosetimer.Start();
                }
                catch { }
                // A manual refresh starts only after the first read has finished, a connection has
                // succeeded and at least one server is known. Otherwise the click does nothing.
                if (readFinished && connectionSuccess && systemInformationHashTable.Count != 0)
                {
                    serverRefreshing = GettingKeyFromHashTable(focusedServer, false);

                    // A disabled button raises no Click events, so another manual refresh cannot
                    // be started from it while this one is set up.
                    refresh.Enabled = false;
                    StatusTimerStart();


                    // The selection is read from whichever grid is visible. If that grid has no
                    // selected row, the exception is ignored and selectedRow keeps its earlier
                    // value.
                    try
                    {
                        if (allservicedatagrid.Visible == true)
                        {
                            allServiceDataGridSelected = true;
                            selectedRow = allservicedatagrid.SelectedRows[0].Index;
                        }
                        if (allservicedatagrid.Visible == false)
                        {
                            allServiceDataGridSelected = false;
                            selectedRow = customservicedatagrid.SelectedRows[0].Index;
                        }
                    }
                    catch
                    {
                    }
                    // The scroll position is read outside the try above, so it is recorded even
                    // when no row is selected.
                    if (allservicedatagrid.Visible == true)
                    {
                        allServiceDataGridSelected = true;
                        displayedRowIndex = allservicedatagrid.FirstDisplayedScrollingRowIndex;
                    }
                    if (allservicedatagrid.Visible == false)
                    {
                        allServiceDataGridSelected = false;
                        displayedRowIndex = customservicedatagrid.FirstDisplayedScrollingRowIndex;
                    }

                    // RefreshSelectedServer runs on a new thread so the UI stays responsive. The
                    // fields above are set before Start so they are in place when the thread
                    // begins.
                    System.Threading.Thread refreshthread = new System.Threading.Thread(RefreshSelectedServer);
                    refreshthread.Start();
                }
            }
            catch
            {
            }
        }

        private void nocustomservices_Paint(object sender, PaintEventArgs e)
        {
            Pen p = new Pen(Color.FromArgb(219, 226, 227));
            // This is the same inset one-pixel border as textpanel, drawn around the empty
            // custom-services panel.
            e.Graphics.DrawRectangle(p, 0, 0, nocustomservices.Width - 1, nocustomservices.Height - 1);
        }

        //mailing the support

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // As with the other links, a visible tools panel is closed before the link opens.
                if (morefreetoolspanel.Visible)
                    panelclosetimer.Start();
            }
            catch { }
            try
            {
                // A mailto link opens the default mail client with the subject filled in.
                System.Diagnostics.Process.Start("mailto:freetools-support@toolvendor.example?subject=Free Windows Service Monitor Tool Support");
            }
            catch
            {
                // If no mail handler can be started, the support address is shown in a message
                // instead.
                messagebox("For Support contact us at freetools-support@toolvendor.example");
            }
        }

        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                if (morefreetoolspanel.Visible)
                    panelclosetimer.Start();
            }
            catch { }
            try
            {
                // The feedback page is opened through the shell. A failure is reported as a
                // message.
                System.Diagnostics.Process.Start("http://www.toolvendor.example/free-windows-service-monitor/feedback.html?plink=ws-m");
            }
            catch
            {
                messagebox("Error in launching browser");
            }
        }

        private void linkLabel3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            // The first tick only increments countForTimer2 from 0 to 1, and the next tick hides
            // the status display. This method never resets the counter, so a later start acts on
            // its first tick unless the counter is set back to 0 first.
            if (countForTimer2 >= 1)
            {
                statuspanel.Hide();
                statuslabelstring.Text = "";
                statuslabelstring.Hide();
                morefreetoolslabel.Show();
                // Both status timers are stopped before filecreation runs, so that call happens
                // once per completed delay.
                timer1.Stop();
                timer2.Stop();
                filecreation();
            }
            countForTimer2++;
        }


        // image clikc event
        private void pictureBox2_Click(object sender, EventArgs e)
        {
            // Process.Start is not wrapped in a try here, so an exception from it propagates from
            // the click handler.
            System.Diagnostics.Process.Start("http://www.toolvendor.example/free-tools.html?plink=ws-m");
        }


        //drawing the banner.

        private void bottompanel_Paint(object sender, PaintEventArgs e)
        {
            LinearGradientMode mode = LinearGradientMode.Vertical;
            // The gradient runs from a lighter blue-grey at the top to a darker one at the bottom.
            // The brush and the fill both use a fixed 529 by 35 rectangle, so only that area is
            // painted whatever the panel's size.
            LinearGradientBrush brush = new LinearGradientBrush(new Rectangle(0, 0, 529, 35), Color.FromArgb(140, 153, 187), Color.FromArgb(74, 88, 125), mode);
            e.Graphics.FillRectangle(brush, new Rectangle(0, 0, 529, 35));
            brush.Dispose();
        }

        //timer used for the refresh interval

        private void refreshtimer_Tick(object sender, EventArgs e)
        {
            try
            {
                if (morefreetoolspanel.Visible)
                    panelclosetimer.Start();
            }
            catch { }
            // A timed refresh is only started after a successful connection, while at least one
            // server exists and no other read or refresh is running.
            if (readFinished && !refreshFlag && connectionSuccess && systemInformationHashTable.Count != 0)
            {
                // The refresh runs on a new thread, so the timer tick returns at once and later
                // ticks are gated by the flags checked above.
                System.Threading.Thread refreshthread = new System.Threading.Thread(RefreshTimerTickEvent);
                refreshthread.Start();
            }
        }

        //event called on each tick of the refresh interval

        private void RefreshTimerTickEvent()
        {
            try
            {
                // This method runs on a worker thread, so each UI change goes through Invoke to
                // run on the form's thread.
                this.Invoke(new uiChangeOnSuccess(StatusTimerStartforThreeServers));

                // The servers are refreshed one after another in the order of serversInPosition.
                // With an empty collection the loop is skipped, and only the flag reset and the
                // ConnectionFailure call below happen.
                foreach (object m in serversInPosition)
                {
                    // refreshFlag and readFinished are set inside the loop. While they hold,
                    // refreshtimer_Tick and refresh_Click will not start another read.
                    refreshFlag = true;
                    readFinished = false;
                    refreshingTheThreeServers = true;
                    // A new array is built for each server so no value from the previous server is
                    // carried over. focusedServer is set before ConnectingToServer is called.
                    temporarycache = new string[4];
                    temporarycache[0] = ((systemDetails)systemInformationHashTable[m]).servername;
                    temporarycache[1] = ((systemDetails)systemInformationHashTable[m]).domainname;
                    temporarycache[2] = ((systemDetails)systemInformationHashTable[m]).username;
                    temporarycache[3] = ((systemDetails)systemInformationHashTable[m]).password;//server name,domain,username,password

                    focusedServer = m.ToString();
                    ConnectingToServer();
                    // The result text is compared ignoring case. A server that fails to connect is
                    // skipped and the loop continues with the next one.
                    if (string.Compare(returnValueFromConnection, "connectionSuccess", true) == 0)
                    {
                        // The service check runs on the UI thread through Invoke, while
                        // ImageChanging is called directly on this worker thread.
                        this.Invoke(new uiChangeOnSuccess(CheckDefaultServicesForServer));
                        ImageChanging();
                    }
                }
                // After the loop, every flag is restored and connectionSuccess is set to true no
                // matter how each server fared, so later timed refreshes can still start.
                readFinished = true;
                refreshFlag = false;
                refreshingTheThreeServers = false;
                connectionSuccess = true;
                try
                {
                    this.Invoke(new uiChangeOnSuccess(ConnectionFailure));
                }
                catch
                {
                }

            }
            catch
            {
                // The flags are reset on this failure path too. If Invoke itself fails, for
                // example once the form's handle is gone, the inner catch still resets them so
                // later ticks are not blocked.
                try
                {
                    readFinished = true;
                    refreshFlag = false;
                    refreshingTheThreeServers = false;
                    connectionSuccess = true;
                    this.Invoke(new uiChangeOnSuccess(ConnectionFailure));
                }
                catch
                {
                    readFinished = true;
                    refreshFlag = false;
                    refreshingTheThreeServers = false;
                    connectionSuccess = true;
                }

            }

        }

        private void refreshtextbox_TextChanged(object sender, EventArgs e)
        {
            // Each edit makes sure keypresstimer is running. The interval is checked on that
            // timer's ticks, not on each keystroke.
            keypresstimer.Start();
        }

        private void refreshtextbox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only the digits 0-9 and backspace are let through from the keyboard.
            if (!Regex.IsMatch(e.KeyChar.ToString(), "^[0-9]$") && e.KeyChar != '\b')
            {
                e.Handled = true;
            }
        }

        private void refreshtextpanel_Paint(object sender, PaintEventArgs e)
        {
            Pen p = new Pen(Color.FromArgb(219, 226, 227));
            // This is the same inset one-pixel border as the other input panels, drawn around the
            // refresh box.
            e.Graphics.DrawRectangle(p, 0, 0, refreshtextpanel.Width - 1, refreshtextpanel.Height - 1);
        }

        private void toppanel_Paint(object sender, PaintEventArgs e)
        {
        }

        private void iconpanel_Paint(object sender, PaintEventArgs e)
        {
            Pen p = new Pen(Color.FromArgb(79, 94, 134));
            // The single dark line at y = 1 runs from x = 2 to two pixels short of toppanel's
            // width, even though iconpanel is the control being painted.
            e.Graphics.DrawLine(p, 2, 1, toppanel.Width - 2, 1);
        }

        //timer to weed out unwanted keypress events of refreshtimer
        private void keypresstimer_Tick(object sender, EventArgs e)
        {
            // The first tick only counts keyPressTimerTicks from 0 to 1, and the value is checked
            // from the second tick on.
            if (keyPressTimerTicks >= 1)
            {
                if (refreshtextbox.Text != string.Empty)
                {
                    // The interval must be 3 to 60 minutes. Setting the clamped text raises
                    // TextChanged again, which restarts this timer, so the corrected value is
                    // applied on a later tick. Pasted text that is no number, or too long a
                    // number, counts as 0 and is reset to 3.
                    int minutes;
                    if (!int.TryParse(refreshtextbox.Text, out minutes))
                        minutes = 0;
                    if (minutes < 3 || minutes > 60)
                    {
                        // The timer is stopped and the counter cleared before the message, so the
                        // edit that follows starts again from a first tick that only counts.
                        keypresstimer.Stop();
                        keyPressTimerTicks = 0;
                        messagebox("The refresh interval should lie between 3-60 minutes");
                        if (minutes < 3)
                        {
                            refreshtextbox.Text = "3";
                        }
                        if (minutes > 60)
                        {
                            refreshtextbox.Text = "60";
                        }

                    }
                    else
                    {
                        keypresstimer.Stop();
                        keyPressTimerTicks = 0;
                        refreshtimer.Stop();
                        // The text has already parsed to a value from 3 to 60, so Convert gives
                        // the same number. For example, 45 minutes gives 45 × 60 × 1000 =
                        // 2,700,000 ms. Stopping before the change and starting after it makes the
                        // countdown start afresh with the new interval.
                        refreshtimer.Interval = Convert.ToInt32(refreshtextbox.Text) * 60 * 1000;
                        refreshtimer.Start();

                    }
                }
                else
                {
                    // An empty box is refused and reset to "3". That text change starts the timer
                    // again, so the minimum of 180,000 ms is applied on a later tick.
                    keypresstimer.Stop();
                    keyPressTimerTicks = 0;
                    messagebox("The refresh field cannot be left empty");
                    refreshtextbox.Text = "3";
                }
            }
            keyPressTimerTicks++;
        }

        //grabbing the desktop image.

        private void morefreetoolspanel_VisibleChanged(object sender, EventArgs e)
        {
            // This captures the screen area behind backgroundpanel and prepares blend colours, but
            // only when the tools panel has just become hidden.
            if (!morefreetoolspanel.Visible)
            {
                System.Drawing.Rectangle imagerect = backgroundpanel.Bounds;
                System.Drawing.Point p = backgroundpanel.PointToScreen(imagerect.Location);

                // The previous capture is disposed before it is replaced, so each hide holds only
                // one bitmap.
                if (originalimage != null)
                    originalimage.Dispose();
                originalimage = new Bitmap(imagerect.Width, imagerect.Height);
                using (Graphics g = Graphics.FromImage(originalimage))
                {
                    foreach (Screen scrn in Screen.AllScreens)
                    {
                        // The area is copied only when some screen wholly contains it and this
                        // form is the foreground window, as reported by the Win32
                        // GetForegroundWindow call. Otherwise the new bitmap keeps its initial
                        // blank pixels.
                        if (scrn.Bounds.Contains(this.RectangleToScreen(imagerect)))
                        {
                            if (GetForegroundWindow() == this.Handle)
                            {
                                // The copy origin is p minus backgroundpanel's location and a
                                // further 2 pixels. The copy is the full size of the panel.
                                g.CopyFromScreen(new System.Drawing.Point(p.X - backgroundpanel.Location.X - 2, p.Y - backgroundpanel.Location.Y - 2), System.Drawing.Point.Empty, imagerect.Size);
                            }
                        }
                    }

                }

                blendcolor = new Color[originalimage.Height];
                if (originalimage != null)
                {
                    for (int y = 0; y < originalimage.Height; y++)
                    {
                        Color oldc = originalimage.GetPixel(0, y);
                        // Integer division sets the alpha to 0 for the upper half of the rows and
                        // 1 for the lower half. With a height of 100, rows 0–49 get alpha 0 and
                        // rows 50–99 get alpha 1, each keeping the colour of that row's left-most
                        // pixel.
                        Color newc = Color.FromArgb(2 * y / originalimage.Height, oldc);
                        blendcolor.SetValue(newc, y);
                    }
                }
                colorfactor = 1;

                // Each channel is set 20% of the way from the form's colour to servicepanel's
                // colour, using integer division. For example, with form R = 200 and panel R =
                // 100, the result is 200 + (−100 × 2 / 10) = 180.
                intermediatecolor[0] = this.BackColor.R + ((servicepanel.BackColor.R - this.BackColor.R) * 2 / 10);
                intermediatecolor[1] = this.BackColor.G + ((servicepanel.BackColor.G - this.BackColor.G) * 2 / 10);
                intermediatecolor[2] = this.BackColor.B + ((servicepanel.BackColor.B - this.BackColor.B) * 2 / 10);

                // The same blend is done at 70%. With the numbers above, 200 + (−100 × 7 / 10) =
                // 130.
                intermediatecolor2[0] = this.BackColor.R + ((servicepanel.BackColor.R - this.BackColor.R) * 7 / 10);
                intermediatecolor2[1] = this.BackColor.G + ((servicepanel.BackColor.G - this.BackColor.G) * 7 / 10);
                intermediatecolor2[2] = this.BackColor.B + ((servicepanel.BackColor.B - this.BackColor.B) * 7 / 10);
            }
        }
        private void panelclosetimer_Tick(object sender, EventArgs e)
        {
            try
            {
                System.Drawing.Point p = morefreetoolspanel.Location;

                // Each tick moves the panel right by a quarter and down by half of
                // backgroundpanel's size, and shrinks it by half of that size. Once its X reaches
                // half of servicepanel's width, the closing steps below run. For example, with
                // servicepanel 500 wide and backgroundpanel 400 wide, X goes 50 → 150 → 250, and
                // the third tick runs the closing steps.
                if (p.X < servicepanel.Width / 2)
                {
                    toolmoving = true;
                    morefreetoolspanel.Location = new System.Drawing.Point(morefreetoolspanel.Location.X + (backgroundpanel.Width) / 4, morefreetoolspanel.Location.Y + backgroundpanel.Height / 2);
                    morefreetoolspanel.Size = new Size(morefreetoolspanel.Size.Width - (backgroundpanel.Width / 2), morefreetoolspanel.Size.Height - (backgroundpanel.Height / 2));
                    colorfactor = 0.1f;
                }

                else
                {
                    morefreetoolslabel.Enabled = true;
                    ShufflingArray(latestTool, true);
                    morefreetoolslabel.Location = new Point(servicepanel.Width / 2 - morefreetoolslabel.Width / 2, 2);
                    // Adding the label to bottompanel's Controls moves it there from any previous
                    // parent. It was centred horizontally just before, at y = 2.
                    bottompanel.Controls.Add(morefreetoolslabel);
                    // The panel is only invalidated when colorfactor actually changes back to 1,
                    // which avoids an extra repaint.
                    if (colorfactor != 1)
                    {
                        colorfactor = 1;
                        morefreetoolspanel.Invalidate();
                    }
                    // The panel collapses to zero size at the middle of the bottom banner's top
                    // edge. The down arrow is hidden and the timer stops, which ends the
                    // animation.
                    morefreetoolspanel.Location = new Point(servicepanel.Width / 2, (Height - bottompanel.Height + 1));
                    morefreetoolspanel.Size = new Size(0, 0);
                    downarrowpicturebox.Hide();
                    toolmoving = false;
                    panelclosetimer.Stop();


                }
            }
            catch
            {
                // On an exception the timer is left running and toolsinitialized is cleared, so
                // the next tick tries again.
                toolsinitialized = false;
            }
        }
    }
}
