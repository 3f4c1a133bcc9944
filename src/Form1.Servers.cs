/*
 * Loads saved server entries from a semicolon-separated file beside the executable, connects to
 * each one, and fills that server's details (names, a DES-decrypted password, default-service
 * flags and custom service names) before refreshing the UI through Invoke. It also builds the
 * per-server header panels for the configuration page and the service view page, shortening label
 * text to fit and adding a delete icon on the configuration side. Clicks on those panels set
 * focusedServer from the full key in the panel's "label" child, and most handlers then refresh
 * that server's lists, grids and highlighting. The shared state is focusedServer, the ordered
 * serversInPosition list and the hash tables keyed by server. DeleteServer removes an entry from
 * all of them and relabels the panel slots by position. Adding a custom service first passes
 * duplicate, empty-entry, five-service-limit and known-service checks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace ServiceManager
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// UI work goes through this.Invoke, so this method is meant to run off the UI thread.
        /// Every path through it sets readFinished and connectionSuccess to true, and DeleteServer
        /// refuses to delete until these flags allow it.
        /// </summary>
        private void ReadingFromFile()
        {
            try
            {
                // The saved server list is read from sd.sdf in the application's startup folder.
                string filenamewithpath = Application.StartupPath + "\\sd.sdf";

                if (File.Exists(filenamewithpath))
                {
                    // The reader is not in a using block, so both inner exit paths below call
                    // Close themselves.
                    StreamReader objreader = new StreamReader(filenamewithpath);

                    string fileToBeRead = "";

                    try
                    {
                        // Reading stops at the first empty line. At end of file ReadLine returns
                        // null and the ToString call throws, which sends control to the catch
                        // block below. That block sets the same flags and makes the same Invoke
                        // call as the normal exit, so the outcome is the same either way.
                        while ((fileToBeRead = objreader.ReadLine()).ToString() != string.Empty)
                        {
                            // Field layout by index: 0 server name, 1 domain, 2 user name, 3
                            // encrypted password, 4 to 10 default-service flags, 11 to 16 custom
                            // service names.
                            temporarycache = fileToBeRead.Split(';');
                            //checking the refresh value in file
                            if (temporarycache[0].StartsWith("Refresh"))
                            {
                                // A line such as "Refresh:10" splits into ["Refresh", "10"], so
                                // element 1 holds the interval.
                                refreshTextArray = temporarycache[0].Split(':');
                                // Only values from 3 to 60 inclusive are applied. "Refresh:2" is
                                // ignored, but the break below still runs. A non-numeric value
                                // throws FormatException into the catch. Server lines after a
                                // Refresh line are never read.
                                if (Convert.ToInt32(refreshTextArray[1]) >= 3 && Convert.ToInt32(refreshTextArray[1]) <= 60)
                                {
                                    // The parsed parts stay in the field refreshTextArray rather
                                    // than in a local variable.
                                    this.Invoke(new uiChangeOnSuccess(RefreshBoxTextChanging));
                                }
                                break;
                            }

                            // Server lines are processed only while systemInformationHashTable
                            // holds two or fewer entries. Later lines are read and skipped.
                            if (systemInformationHashTable.Count <= 2)
                            {
                                // ConnectingToServer reports its outcome through the field
                                // returnValueFromConnection, which is compared case-insensitively
                                // with "connectionSuccess".
                                ConnectingToServer();
                                if (string.Compare("connectionSuccess", returnValueFromConnection, true) == 0)
                                {
                                    // The last entry of serversInPosition is used as the key under
                                    // which this line's details are stored.
                                    focusedServer = serversInPosition.Last.Value;
                                    string tempserver = focusedServer;
                                    (systemInformationHashTable[tempserver] as systemDetails).servername = temporarycache[0];
                                    (systemInformationHashTable[tempserver] as systemDetails).domainname = temporarycache[1];
                                    (systemInformationHashTable[tempserver] as systemDetails).username = temporarycache[2];
                                    // Decrypt throws on an empty string, so an empty password
                                    // field is stored as "" without decrypting. A Base64 or
                                    // decryption error here is outside the inner try and ends
                                    // reading through the outer catch.
                                    if (temporarycache[3] != "")
                                    {
                                        (systemInformationHashTable[tempserver] as systemDetails).password = Decrypt(temporarycache[3]);
                                    }
                                    else
                                    {
                                        (systemInformationHashTable[tempserver] as systemDetails).password = "";
                                    }
                                    //reading default services of the server
                                    try
                                    {
                                        // Only lines with service columns enter this block. A line
                                        // with more than five but fewer than seventeen fields
                                        // makes a later index throw. Values assigned before the
                                        // throw are kept, and the catch below still refreshes the
                                        // UI.
                                        if (temporarycache.Length > 5)
                                        {
                                            // Fields 4 to 10 map to defaultservices[0] to [6]. For
                                            // example, field 4 holding "2" sets defaultservices[0]
                                            // to 2. Empty fields leave the existing value
                                            // unchanged.
                                            for (int i = 4; i < 11; i++)
                                            {
                                                if (temporarycache[i] != string.Empty)
                                                {
                                                    (systemInformationHashTable[tempserver] as systemDetails).defaultservices[i - 4] = Convert.ToInt32(temporarycache[i]);
                                                }
                                            }
                                            (systemInformationHashTable[tempserver] as systemDetails).customservices.AddFirst(temporarycache[11]);
                                            // Field 11 is always added with AddFirst, even when it
                                            // is empty. Fields 12 to 16 are appended in order only
                                            // when non-empty, giving at most six names.
                                            if (temporarycache[12] != string.Empty)
                                            {
                                                (systemInformationHashTable[tempserver] as systemDetails).customservices.AddLast(temporarycache[12]);
                                            }
                                            if (temporarycache[13] != string.Empty)
                                            {
                                                (systemInformationHashTable[tempserver] as systemDetails).customservices.AddLast(temporarycache[13]);
                                            }
                                            if (temporarycache[14] != string.Empty)
                                            {
                                                (systemInformationHashTable[tempserver] as systemDetails).customservices.AddLast(temporarycache[14]);
                                            }
                                            if (temporarycache[15] != string.Empty)
                                            {
                                                (systemInformationHashTable[tempserver] as systemDetails).customservices.AddLast(temporarycache[15]);
                                            }
                                            if (temporarycache[16] != string.Empty)
                                            {
                                                (systemInformationHashTable[tempserver] as systemDetails).customservices.AddLast(temporarycache[16]);
                                            }

                                        }
                                        // focusedServer must be set before the invoked refresh,
                                        // because CheckDefaultServicesForServer reads it rather
                                        // than taking a parameter.
                                        focusedServer = serversInPosition.Last.Value;
                                        // The refresh order is default-service checks, then
                                        // ImageChanging, then rebuilding the custom table for the
                                        // same key.
                                        this.Invoke(new uiChangeOnSuccess(CheckDefaultServicesForServer));
                                        ImageChanging();
                                        this.Invoke(new tableLayOutAdding(ClearingAddingCustomTable), tempserver);

                                    }
                                    catch (Exception)
                                    {
                                        // Fallback chain: first retry the refresh with the last
                                        // server in serversInPosition. If that throws, retry with
                                        // a key built as domain + "/" + server name, so fields
                                        // "srv1;corp" give "corp/srv1". Any further failure is
                                        // ignored.
                                        try
                                        {
                                            focusedServer = serversInPosition.Last.Value;
                                            this.Invoke(new uiChangeOnSuccess(CheckDefaultServicesForServer));
                                            ImageChanging();
                                            this.Invoke(new tableLayOutAdding(ClearingAddingCustomTable), focusedServer);
                                        }
                                        catch
                                        {
                                            try
                                            {
                                                focusedServer = temporarycache[1] + "/" + temporarycache[0];
                                                this.Invoke(new uiChangeOnSuccess(CheckDefaultServicesForServer));
                                                ImageChanging();
                                                this.Invoke(new tableLayOutAdding(ClearingAddingCustomTable), focusedServer);
                                            }
                                            catch { }
                                        }
                                    }

                                }
                            }


                        }
                        // Normal loop exit after an empty line or a Refresh line.
                        readFinished = true;
                        connectionSuccess = true;
                        try
                        {
                            // ConnectionFailure is invoked on both exits from the loop. A failure
                            // of Invoke itself is swallowed, so Close still runs.
                            this.Invoke(new uiChangeOnSuccess(ConnectionFailure));
                        }
                        catch { }
                        objreader.Close();
                    }
                    catch
                    {
                        readFinished = true;
                        connectionSuccess = true;
                        try
                        {
                            this.Invoke(new uiChangeOnSuccess(ConnectionFailure));
                        }
                        catch { }
                        objreader.Close();
                    }
                }
                else
                {
                    // With no saved file, only the flags are set and no UI call is made.
                    connectionSuccess = true;
                    readFinished = true;
                }

            }
            catch (Exception )
            {
                // The flags are set before Invoke, so they are already true even when Invoke
                // throws. The inner catch sets them again.
                try
                {
                    connectionSuccess = true;
                    readFinished = true;
                    this.Invoke(new uiChangeOnSuccess(ConnectionFailure));
                }
                catch { connectionSuccess = true; readFinished = true; }
            }
        }

        //Encrypt method
        public static string Encrypt(string OriginalString)
        {
            // Null or empty input throws ArgumentNullException, so callers must handle empty
            // values themselves, as ReadingFromFile does for the password field.
            if (string.IsNullOrEmpty(OriginalString))
            {
                throw new ArgumentNullException("The String to be encrypted should not be null");
            }
            // DES is used with the same bytes array as both key and IV, so Decrypt must use the
            // identical array to reverse the result.
            DESCryptoServiceProvider crp = new DESCryptoServiceProvider();
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, crp.CreateEncryptor(bytes, bytes), CryptoStreamMode.Write);
            // StreamWriter on a stream writes UTF-8 by default, which the StreamReader in Decrypt
            // reads back.
            StreamWriter sw = new StreamWriter(cs);
            sw.Write(OriginalString);
            sw.Flush();
            // The writer is flushed before FlushFinalBlock so every character reaches the cipher
            // before the final padded block is written. For example, 5 ASCII characters pad to 8
            // bytes, which encode as 12 Base64 characters.
            cs.FlushFinalBlock();
            sw.Flush();
            // GetBuffer returns the whole backing array, which can be longer than the data, so
            // only ms.Length bytes are encoded.
            return Convert.ToBase64String(ms.GetBuffer(), 0, (int)ms.Length);
        }

        //Decrypt method
        public static string Decrypt(string cryptedString)
        {
            // Same rule as Encrypt: an empty input throws instead of returning "".
            if (string.IsNullOrEmpty(cryptedString))
            {
                throw new ArgumentNullException("The crypted string should not be null");
            }
            DESCryptoServiceProvider cryptographicServiceProvider = new DESCryptoServiceProvider();
            // Input that is not valid Base64 throws FormatException here. Data produced with a
            // different key fails while reading, usually with CryptographicException on bad
            // padding.
            MemoryStream memoryStream = new MemoryStream(Convert.FromBase64String(cryptedString));
            CryptoStream cryptoStreamObject = new CryptoStream(memoryStream, cryptographicServiceProvider.CreateDecryptor(bytes, bytes), CryptoStreamMode.Read);
            StreamReader streamReaderObject = new StreamReader(cryptoStreamObject);
            // ReadToEnd drives the CryptoStream to the end, which strips the padding that Encrypt
            // added.
            return streamReaderObject.ReadToEnd();
        }

        /// <summary>
        /// Draws a one-pixel border and then fills the inside. With a width of 100, the border's
        /// vertical lines sit at x = 1 and x = 99, and the fill covers x = 2 to 98, so it does not
        /// overwrite the border.
        /// </summary>
        private void defaultservicespanel_Paint(object sender, PaintEventArgs e)
        {
            using (Pen pen = new Pen(Color.FromArgb(219, 226, 227))) e.Graphics.DrawRectangle(pen, 1, 1, defaultservicespanel.Width - 2, defaultservicespanel.Height - 2);
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(249, 249, 249))) e.Graphics.FillRectangle(brush, 2, 2, defaultservicespanel.Width - 3, defaultservicespanel.Height - 3);
        }
        /// <summary>
        /// The slot arrays must already be long enough for index i. This method only creates the
        /// three controls and hands them to the layout method.
        /// </summary>
        private void ServicePageServerAddition(int i, string s)
        {
            servicePageServer[i] = new Panel();
            servicePageServerLabel[i] = new Label();
            servicePageServerPicture[i] = new PictureBox();

            defineserveradditionpageiconsforviewservicespage(i, s);
        }
        private void defineserveradditionpageiconsforviewservicespage(int position, string s)
        {
            // Each header slot is a third of the space to the right of serverlist1, less 40. For
            // example, (800 - 200 - 40) / 3 = 186 pixels.
            int value = (configurationpanel.Width - serverlist1.Width - 40) / 3;

            servicepanel.Controls.Add(servicePageServer[position]);
            // Slots start 39 pixels past serverlist1 and step by value. With the numbers above,
            // slot 1 starts at 39 + 200 + 186 = 425.
            servicePageServer[position].Location = new Point(19 + serverlist1.Width + 20 + position * value, serverlist1.Location.Y - 6);
            if (this.Height > 650)
            {
                // this.Height / 650 is integer division, so the factor stays 1 for heights up to
                // 1299 and becomes 2 from 1300. A 900-pixel form therefore gets the same size as
                // the else branch.
                servicePageServer[position].Size = new Size((value - 40) * (this.Height / 650), 24 * (this.Height / 650));
            }
            else
            {
                servicePageServer[position].Size = new Size(value - 40, 24);
            }
            servicePageServer[position].BackColor = Color.Transparent;
            // The panel, picture and label all route clicks to servicePageServer_click, which
            // finds the panel from whichever control was clicked.
            servicePageServer[position].Click += new EventHandler(servicePageServer_click);

            servicePageServerPicture[position].Location = new Point(5, 8);
            servicePageServerPicture[position].Size = new Size(15, 15);
            servicePageServerPicture[position].Click += new EventHandler(servicePageServer_click);


            servicePageServerLabel[position].AutoSize = false;
            servicePageServerLabel[position].Location = new Point(25, 8);
            if (this.Height > 650)
            {
                servicePageServerLabel[position].Size = new Size((value - 44) * (this.Height / 650), 17 * (this.Height / 650));
            }
            else
            {
                servicePageServerLabel[position].Size = new Size(value - 44, 17);
            }
            servicePageServerLabel[position].ForeColor = Color.FromArgb(26, 31, 97);
            // servicePageServerLabel_textchanged shortens the shown text to the label width.
            servicePageServerLabel[position].TextChanged += new EventHandler(servicePageServerLabel_textchanged);
            servicePageServerLabel[position].Text = s;
            servicePageServerLabel[position].Click += new EventHandler(servicePageServer_click);
            // AccessibleName keeps the full key. GetFocusedServer reads it instead of Text,
            // because Text may be shortened with "...".
            servicePageServerLabel[position].AccessibleName = s;
            // Handlers find this label through Controls["label"] on the parent panel, so the name
            // must stay "label".
            servicePageServerLabel[position].Name = "label";
            servicePageServer[position].Controls.Add(servicePageServerPicture[position]);
            servicePageServer[position].Controls.Add(servicePageServerLabel[position]);
            servicepanel.Controls.Add(tabcontrol2panel);
        }
        /// <summary>
        /// Counterpart of ServicePageServerAddition for the configuration page, with an extra
        /// delete icon per slot.
        /// </summary>
        private void ConfigurePageServerAddition(int i, string s)
        {
            configurePageServer[i] = new Panel();
            configurePageServerDelete[i] = new PictureBox();
            configurePageServerLabel[i] = new Label();
            configurePageServerPicture[i] = new PictureBox();

            defineserveradditionpageicons(i, s);
        }


        /// <summary>
        /// The panel is reached through the sender's Parent, so the label must already sit inside
        /// its slot panel. The text is measured with the form's Graphics, which is disposed
        /// straight away.
        /// </summary>
        private void configurePageServerLabel_textchanged(object sender, EventArgs e)
        {
            Label lblsender = (Label)sender;
            Panel p = (Panel)lblsender.Parent;
            string s = lblsender.Text;
            Graphics g = this.CreateGraphics();
            SizeF actualsize = g.MeasureString(lblsender.Text, lblsender.Font);
            g.Dispose();
            // The label is first reset to labelsize, the full width last stored by
            // defineserveradditionpageicons. The fit test then compares against the full width
            // rather than a width shrunk by an earlier call.
            p.Controls["label"].Size = labelsize;
            if (s != "")
            {
                int length;
                // If the text fits with a 9-pixel margin, the label shrinks to exactly that width
                // so the delete icon sits right after the text.
                if (Convert.ToInt32((actualsize.Width) + 9) <= lblsender.Size.Width)
                {
                    length = Convert.ToInt32((actualsize.Width) + 9);

                }
                else
                {
                    // Estimates about 6 pixels per character. For a 30-character name in a
                    // 100-pixel label: (180 + 29 - 100 - 13) / 6 = 16. The loop then removes 15
                    // characters and appends "...", giving 18 characters.
                    length = (s.Length * 6 + (s.Length - 1) - lblsender.Size.Width - (s.Length - 17)) / 6;
                    for (int i = 0; i < length - 1; i++)
                    {
                        s = s.Remove(s.Length - 1);
                    }
                    for (int i = 0; i < 3; i++)
                    {
                        s = s.Insert(s.Length, ".");
                    }
                    length = lblsender.Size.Width;
                }
                // Controls["label"] is this same label, so assigning the shortened Text raises
                // this handler again with the new string.
                p.Controls["label"].Size = new Size(length, lblsender.Size.Height);
                p.Controls["label"].Text = s;
                // The delete icon always follows 5 pixels after the label's right edge, whatever
                // width was chosen above.
                p.Controls["delete"].Location = new Point(p.Controls["label"].Bounds.Right + 5, 8);
                p.Show();

            }
            else
            {

                // An empty label hides the whole slot. DeleteServer relies on this when it clears
                // the freed last slot.
                p.Hide();
            }
        }

        /// <summary>
        /// Same shortening as configurePageServerLabel_textchanged, with a 5-pixel margin. The
        /// label keeps its full width because there is no delete icon to place after it.
        /// </summary>
        private void servicePageServerLabel_textchanged(object sender, EventArgs e)
        {
            Label lblsender = (Label)sender;
            Panel p1 = (Panel)lblsender.Parent;
            Graphics g = this.CreateGraphics();
            SizeF actualsize = g.MeasureString(lblsender.Text, lblsender.Font);
            g.Dispose();
            string s = lblsender.Text;
            if (s != "")
            {
                p1.Show();
                int length1;
                int length;
                if (Convert.ToInt32((actualsize.Width) + 5) <= lblsender.Size.Width)
                {
                    length = lblsender.Size.Width;

                }
                else
                {
                    // For a 30-character name in a 100-pixel label: (180 + 29 - 100) / 6 = 18. The
                    // loop removes 17 characters, leaving 13, and appends "...", giving 16
                    // characters.
                    length1 = (s.Length * 6 + (s.Length - 1) - lblsender.Size.Width) / 6;
                    for (int i = 0; i < length1 - 1; i++)
                    {
                        s = s.Remove(s.Length - 1);
                    }
                    for (int i = 0; i < 3; i++)
                    {
                        s = s.Insert(s.Length, ".");
                    }
                    length = lblsender.Size.Width;
                }
                p1.Controls["label"].Size = new Size(length, lblsender.Size.Height);
                p1.Controls["label"].Text = s;
            }
            else
            {
                p1.Hide();
            }
        }

        /// <summary>
        /// Lays out one configuration-page slot. Compared with the view page it subtracts only 20
        /// before dividing, so 800 and 200 give (800 - 200 - 20) / 3 = 193.
        /// </summary>
        private void defineserveradditionpageicons(int position, string s)
        {

            int value = (configurationpanel.Width - serverlist.Width - 20) / 3;

            configurationpanel.Controls.Add(configurePageServer[position]);
            configurePageServer[position].Location = new Point(19 + serverlist.Width + 20 + position * value, serverlist.Location.Y - 8);
            if (this.Height > 650)
            {
                configurePageServer[position].Size = new Size((value - 40) * (this.Height / 650), 24 * (this.Height / 650));
            }
            else
            {
                configurePageServer[position].Size = new Size(value - 40, 24);
            }
            // Each panel is named with its slot number.
            configurePageServer[position].Name = position.ToString();
            configurePageServer[position].BackColor = Color.Transparent;
            configurePageServer[position].Click += new EventHandler(configurePageServer_Click);

            configurePageServerPicture[position].Location = new Point(5, 8);
            configurePageServerPicture[position].Size = new Size(9, 16);
            configurePageServerPicture[position].Image = serverIcon;
            configurePageServerPicture[position].Click += new EventHandler(configurePageServer_Click);


            configurePageServerLabel[position].AutoSize = false;
            // The server icon ends at x = 14, so the label starts at x = 19.
            configurePageServerLabel[position].Location = new Point(configurePageServerPicture[position].Bounds.Right + 5, 10);
            if (this.Height > 650)
            {
                configurePageServerLabel[position].Size = new Size((value - 90) * (this.Height / 650), 17 * (this.Height / 650));
                // labelsize is shared by every slot. configurePageServerLabel_textchanged resets
                // each label to it, which works because all slots are built with the same size.
                labelsize = new Size((value - 90) * (this.Height / 650), 17 * (this.Height / 650));
            }
            else
            {
                configurePageServerLabel[position].Size = new Size(value - 90, 17);
                labelsize = new Size(value - 90, 17);
            }
            configurePageServerLabel[position].ForeColor = Color.FromArgb(26, 31, 97);
            configurePageServerLabel[position].Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
            configurePageServerLabel[position].Text = s;
            configurePageServerLabel[position].AccessibleName = s;
            configurePageServerLabel[position].Click += new EventHandler(configurePageServer_Click);
            // The TextChanged handler is attached after the first Text assignment, so only later
            // text changes go through the shortening logic.
            configurePageServerLabel[position].TextChanged += new EventHandler(configurePageServerLabel_textchanged);
            configurePageServerLabel[position].Name = "label";

            //delete button of the server
            configurePageServerDelete[position].Location = new Point(configurePageServerLabel[position].Bounds.Right + 5, 8);
            // The icon is stretched to the fixed 16 x 16 box.
            configurePageServerDelete[position].Image = serverDeleteIcon;
            configurePageServerDelete[position].Size = new Size(16, 16);
            configurePageServerDelete[position].SizeMode = PictureBoxSizeMode.StretchImage;
            configurePageServerDelete[position].Click += new EventHandler(deletebutton_click);
            // Both configurePageServerLabel_textchanged and configurePageServer_Click find this
            // icon by the name "delete".
            configurePageServerDelete[position].Name = "delete";
            toolTip1.SetToolTip(configurePageServerDelete[position], "Delete Server");

            configurePageServer[position].Controls.Add(configurePageServerPicture[position]);
            configurePageServer[position].Controls.Add(configurePageServerLabel[position]);
            configurePageServer[position].Controls.Add(configurePageServerDelete[position]);


        }

        /// <summary>
        /// Deletion is allowed only when connectionSuccess is set and either loading has finished
        /// or refreshFlag is set. The confirmation text names focusedServer, while the removal uses
        /// s.
        /// </summary>
        private void DeleteServer(string s)
        {
            try
            {
                try
                {
                    if (morefreetoolspanel.Visible)
                    {
                        panelclosetimer.Start();
                    }
                }
                catch { }
                if (connectionSuccess && (readFinished || refreshFlag))
                {
                    // The dialog is disposed before its result is checked, because ShowDialog has
                    // already returned the answer.
                    Deleteserverform popup = new Deleteserverform();
                    popup.label2.Text = popup.label2.Text + " " + GettingKeyFromHashTable(focusedServer, true) + "?";
                    DialogResult answer = popup.ShowDialog();
                    popup.Dispose();
                    if (answer == DialogResult.OK)
                    {
                        statusImageForCustomService = false;
                        if (s != null)
                        {
                            // The server is removed from all four collections and the file is
                            // rewritten before any UI change. A later UI failure therefore cannot
                            // bring the server back.
                            systemInformationHashTable.Remove(s);
                            allServiceHashTable.Remove(s);
                            serversInPosition.Remove(s);
                            initialDefaultService.Remove(s);
                            savingintofile(false);


                            //if serverlist is zero it shows there is no servers to monitor
                            if (systemInformationHashTable.Count < 1)
                            {
                                // With no servers left, both pages are hidden and the empty-state
                                // panel is shown.
                                configurationpanel.Hide();
                                servicepanel.Hide();

                                noservicestomonitorpanel.Show();
                            }

                            //changing the labels in config page
                            else
                            {
                                try
                                {
                                    // Removing a server shifts the later ones left by one slot.
                                    // With A, B, C and B deleted, slots 0 and 1 are relabelled A
                                    // and C.
                                    for (int i = 0; i < serversInPosition.Count; i++)
                                    {
                                        configurePageServerLabel[i].Text = GettingKeyFromHashTable(GetElementfromlinkedlist(i, serversInPosition), true);
                                        configurePageServerLabel[i].AccessibleName = GettingKeyFromHashTable(GetElementfromlinkedlist(i, serversInPosition), false);
                                        toolTip1.SetToolTip(configurePageServerLabel[i], GettingKeyFromHashTable(GetElementfromlinkedlist(i, serversInPosition), true));
                                    }
                                    // The freed slot is at index Count after removal. Setting its
                                    // text to "" makes the TextChanged handler hide that slot.
                                    configurePageServerLabel[serversInPosition.Count].Text = "";
                                    configurePageServerLabel[serversInPosition.Count].AccessibleName = "";
                                    // Focus moves to the last remaining server, and the selection
                                    // is then redrawn on both pages.
                                    focusedServer = GettingKeyFromHashTable(GetElementfromlinkedlist(serversInPosition.Count - 1, serversInPosition), false);
                                    CnfgServerPanelColouring(focusedServer);
                                    ViewServicePanelColouring(focusedServer);
                                    ImageofSelectedServer(focusedServer);
                                    CheckDefaultServices(focusedServer);
                                    au.Clear();
                                    // The newly focused server's service names refill the
                                    // drop-down, sorted by GetValueFromAutoString.
                                    au.AddRange((allServiceHashTable[focusedServer] as ServiceDetails).servicename);
                                    customservicetextbox.Items.Clear();
                                    customservicetextbox.Items.AddRange(GetValueFromAutoString(au));
                                    ClearingAddingCustomTable(focusedServer);
                                    serverselectedinconfigpage.Text = GettingKeyForSelectedServer(focusedServer);
                                    serverselectedinviewservicepage.Text = GettingKeyForSelectedServer(focusedServer);
                                }
                                catch { }

                                // Each slot's grids are rebuilt in turn, so the grids end on the
                                // last server, which matches the focusedServer set above.
                                try
                                {
                                    for (int i = 0; i < serversInPosition.Count; i++)
                                    {
                                        // The flag is reset before each server's rebuild and read
                                        // after it. Each status picture therefore reflects only
                                        // that server: red if the flag was set during the calls in
                                        // between, green otherwise.
                                        statusImageForCustomService = false;
                                        servicePageServerLabel[i].Text = GettingKeyFromHashTable(GetElementfromlinkedlist(i, serversInPosition), true);
                                        servicePageServerLabel[i].AccessibleName = GettingKeyFromHashTable(GetElementfromlinkedlist(i, serversInPosition), false);
                                        toolTip1.SetToolTip(servicePageServerLabel[i], GettingKeyFromHashTable(GetElementfromlinkedlist(i, serversInPosition), true));
                                        ClearAddRows(allservicedatagrid, GettingKeyFromHashTable(GetElementfromlinkedlist(i, serversInPosition), false));
                                        ClearAddRows(customservicedatagrid, GettingKeyFromHashTable(GetElementfromlinkedlist(i, serversInPosition), false));
                                        SortDataGrid();
                                        allServiceSorted = true;
                                        customServiceSorted = true;
                                        if (statusImageForCustomService)
                                        {
                                            servicePageServerPicture[i].Image = smallredstatus;
                                        }
                                        else
                                        {
                                            servicePageServerPicture[i].Image = smallgreenstatus;
                                        }
                                    }
                                    // Clears the freed view-page slot.
                                    servicePageServerLabel[serversInPosition.Count].Text = "";
                                    servicePageServerLabel[serversInPosition.Count].AccessibleName = "";
                                }
                                catch{}
                            }
                        }
                    }
                }
                else
                {
                    // Shown while loading from the file is still in progress.
                    messagebox("A connection process is undergoing.Please wait and then delete");
                }
            }
            catch { }
        }

        /// <summary>
        /// The sender is the delete icon, whose parent panel gives the server. Any exception is
        /// swallowed.
        /// </summary>
        public void deletebutton_click(object sender, EventArgs e)
        {
            try
            {
                GetFocusedServer(sender);
                DeleteServer(GettingKeyFromHashTable(focusedServer, false));

            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Matching is on the exact runtime type name, so any other sender, including subclasses,
        /// is cast to Panel.
        /// </summary>
        private void GetFocusedServer(object sender)
        {
            Panel p;
            string type = sender.GetType().Name;
            if (string.Compare(type, "Label") == 0)
            {
                Label lblsender = (Label)sender;
                p = (Panel)lblsender.Parent;
            }
            else if (string.Compare(type, "PictureBox") == 0)
            {
                PictureBox imgsender = (PictureBox)sender;
                p = (Panel)imgsender.Parent;
            }
            else
            {
                p = (Panel)sender;
            }
            try
            {
                // The full key comes from AccessibleName, because the label's Text may be
                // shortened. If there is no "label" child or the lookup throws, the last key in
                // the hash table is used instead.
                focusedServer = GettingKeyFromHashTable(p.Controls["label"].AccessibleName,false);
            }
            catch
            {
                focusedServer = GettingLastKeyfromHashTable(false);
            }
        }
        /// <summary>
        /// A click anywhere in a view-page slot selects its server and redraws both the selection
        /// labels and the grids.
        /// </summary>
        private void servicePageServer_click(object sender, EventArgs e)
        {
            try
            {
                // Clicking a slot also starts the timer for the tools panel when that panel is
                // open.
                if (morefreetoolspanel.Visible)
                {
                    panelclosetimer.Start();
                }
            }
            catch { }

            GetFocusedServer(sender);
            try
            {
                CheckDefaultServicesForServer();
                serverselectedinconfigpage.Text = GettingKeyForSelectedServer(focusedServer);
                serverselectedinviewservicepage.Text = GettingKeyForSelectedServer(focusedServer);
            }
            catch { }
        }
        /// <summary>
        /// Clicks from the label or picture make the Panel cast below throw, so they run the catch
        /// block, which performs the selection. A click on the panel itself deletes only when it
        /// lands inside the delete icon. Otherwise it does nothing.
        /// </summary>
        private void configurePageServer_Click(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    if (morefreetoolspanel.Visible)
                    {
                        panelclosetimer.Start();
                    }
                }
                catch { }

                Panel p1 = (Panel)sender;
                MouseEventArgs me = (MouseEventArgs)e;
                // The icon's bounds and the mouse position are both in panel coordinates, so they
                // can be compared directly.
                Rectangle rect = new Rectangle(p1.Controls["delete"].Location.X, p1.Controls["delete"].Location.Y, p1.Controls["delete"].Size.Width, p1.Controls["delete"].Size.Height);
                if (rect.Contains(new Point(me.X, me.Y)))
                {
                    GetFocusedServer(sender);
                    DeleteServer(focusedServer);
                }
            }
            catch
            {
                GetFocusedServer(sender);
                // If GetFocusedServer left no server, the last key in the hash table is used for
                // the selection labels.
                if (focusedServer != null)
                {
                    CheckDefaultServicesForServer();
                    serverselectedinconfigpage.Text = GettingKeyForSelectedServer(focusedServer);
                    serverselectedinviewservicepage.Text = GettingKeyForSelectedServer(focusedServer);
                }
                else
                {
                    focusedServer = GettingLastKeyfromHashTable(false);
                    serverselectedinconfigpage.Text = GettingKeyForSelectedServer(focusedServer);
                    serverselectedinviewservicepage.Text = GettingKeyForSelectedServer(focusedServer);
                }
            }
        }

        /// <summary>
        /// Copies the collection into an array and sorts it with the default string comparison. For
        /// example, {"Spooler", "Alerter"} becomes {"Alerter", "Spooler"}.
        /// </summary>
        private string[] GetValueFromAutoString(System.Windows.Forms.AutoCompleteStringCollection au)
        {
            System.Collections.IEnumerator myEnumerator = au.GetEnumerator();
            int i = 0;
            string[] values = new string[au.Count];
            while (myEnumerator.MoveNext())
                values[i++] = myEnumerator.Current.ToString();
            Array.Sort(values);
            return values;

        }

        /// <summary>
        /// Works only from the field focusedServer, so callers, including the invoked calls in
        /// ReadingFromFile, must set it first. If the key does not resolve, the service lists are
        /// left as they are but the colouring and grids are still refreshed.
        /// </summary>
        private void CheckDefaultServicesForServer()
        {
            try
            {
                string s = GettingKeyFromHashTable(focusedServer, false);
                if (s != null)
                {
                    CheckDefaultServices(s);
                    au.Clear();
                    au.AddRange((allServiceHashTable[s] as ServiceDetails).servicename);
                    customservicetextbox.Items.Clear();
                    customservicetextbox.Items.AddRange(GetValueFromAutoString(au));
                    ClearingAddingCustomTable(s);

                }
                customservicetextbox.Text = "";
                CnfgServerPanelColouring(focusedServer);
                ImageofSelectedServer(focusedServer);
                // An empty grid makes the Rows[0] access throw. The inner catch absorbs this after
                // the earlier steps have already run.
                try
                {
                    ClearAddRows(allservicedatagrid, focusedServer);
                    ClearAddRows(customservicedatagrid, focusedServer);
                    SortDataGrid();
                    // The custom-service status flag is cleared only during a refresh that is not
                    // refreshing the three servers.
                    if (refreshFlag && !refreshingTheThreeServers)
                    {
                        statusImageForCustomService = false;
                    }
                    allServiceSorted = true;
                    customServiceSorted = true;
                    // Resets the sort positions: the sorted indices start at 0 and the unsorted
                    // indices at -1.
                    sortedKeyIndex = sortedDefaultKeyIndex = 0;
                    nonSortedKeyIndex = nonSortedDefaultKeyIndex = -1;
                    ViewServicePanelColouring(focusedServer);
                    allservicedatagrid.Rows[0].Selected = false;
                }
                catch { }

            }
            catch (Exception )
            {


            }
        }
        /// <summary>
        /// Only the slot whose position matches the selected key gets bold plus underline. Its text
        /// is also reassigned, which runs the shortening again. All other slots get underline only.
        /// </summary>
        private void CnfgServerPanelColouring(string selectedlabel)
        {
            for (int i = 0; i < serversInPosition.Count; i++)
            {
                if (gettingpositionfromkey(selectedlabel) == i)
                {
                    configurePageServerLabel[i].Font = new Font("Microsoft sans serif", 8.25F, FontStyle.Bold | FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    configurePageServerLabel[i].Text = GettingKeyFromHashTable(selectedlabel, true);
                    configurePageServerLabel[i].AccessibleName = GettingKeyFromHashTable(selectedlabel, false);
                    toolTip1.SetToolTip(configurePageServerLabel[i], GettingKeyFromHashTable(selectedlabel, true));

                }
                else
                {
                    configurePageServerLabel[i].Font = new Font("Microsoft sans serif", 8.25F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
                }


            }
        }

        /// <summary>
        /// Same highlighting as CnfgServerPanelColouring, for the view-page slots.
        /// </summary>
        private void ViewServicePanelColouring(string selectedlabel)
        {
            for (int i = 0; i < serversInPosition.Count; i++)
            {
                if (gettingpositionfromkey(selectedlabel) == i)
                {
                    servicePageServerLabel[i].Font = new Font("Microsoft sans serif", 8.25F, FontStyle.Bold | FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    servicePageServerLabel[i].Text = GettingKeyFromHashTable(selectedlabel, true);
                    servicePageServerLabel[i].AccessibleName = GettingKeyFromHashTable(selectedlabel, false);
                    toolTip1.SetToolTip(servicePageServerLabel[i], GettingKeyFromHashTable(selectedlabel, true));

                }
                else
                {
                    servicePageServerLabel[i].Font = new Font("Microsoft sans serif", 8.25F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
                }


            }
        }
        private void customserviceaddbutton_Click(object sender, EventArgs e)
        {
            string result;
            // The check returns "success", compared case-insensitively, or a message. Any other
            // result is shown to the user and nothing is added.
            if (string.Compare(result = CheckingForEntryIntoTable(customservicetextbox.Text), "success", true) == 0)
            {

                LoadintoTable(customservicetextbox.Text, true);
            }
            else
            {
                messagebox(result);
            }
        }


        /// <summary>
        /// The checks run in order: duplicate (on the untrimmed text), then empty or placeholder
        /// text, then the limit, then presence in the server's service list. The first failing
        /// check decides the message.
        /// </summary>
        private string CheckingForEntryIntoTable(string s)
        {

            string str = s.Trim();
            if (CheckingRepetitionService(s))
            {
                return "The Service is Already added";
            }
            if (str.Length == 0 || string.Compare(customservicetextbox.Text, "Select a Custom Service and Add to Monitor", true) == 0)
            {
                return "Please Select and enter the service";
            }
            // Each custom service uses two controls in the table, so 10 controls means five
            // services.
            if (tableLayoutPanel1.Controls.Count == 10)
            {
                return "Only five custom services can be added \n\n Please delete any custom service to monitor your service";

            }
            return CheckingAlreadyMonitoredService(s);

        }
        private bool CheckingRepetitionService(string s)
        {
            // Controls come in pairs with the service name at each even index. With four controls,
            // indices 0 and 2 are compared, ignoring case.
            for (int i = 0; i < tableLayoutPanel1.Controls.Count / 2; i++)
            {
                if (string.Compare(tableLayoutPanel1.Controls[2 * i].Text, s, true) == 0)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// A name found in the server's service list, ignoring case, sets the flag. A name that
        /// also falls under an enabled default category gets that category's message instead of
        /// "success".
        /// </summary>
        private string CheckingAlreadyMonitoredService(string s)
        {
            string msg = "";
            bool flag = false;

            string checkServer = GettingKeyFromHashTable(focusedServer, false);
            for (int i = 0; i < (allServiceHashTable[checkServer] as ServiceDetails).servicenumber; i++)
            {
                if (string.Compare((allServiceHashTable[checkServer] as ServiceDetails).servicename[i], s, true) == 0)
                {
                    flag = true;
                }
            }

            // The seven flags match file fields 4 to 10. Each code 1 to 7 checks a case-sensitive
            // keyword, and a later match overwrites an earlier message.
            for (int i = 0; i < 7; i++)
            {
                switch ((systemInformationHashTable[checkServer] as systemDetails).defaultservices[i])
                {
                    case 1:
                        if (s.Contains("Exchange"))
                        {
                            flag = true;
                            msg = "Exchange services are already monitored";
                        }
                        break;
                    case 2:
                        // Names containing "MySQL" are excluded here and handled by code 3. With
                        // defaultservices[0] = 2, a name such as "SQL Server (MSSQLSERVER)"
                        // returns the MSSQL message.
                        if (s.Contains("SQL") && !s.Contains("MySQL"))
                        {
                            flag = true;
                            msg = "MSSQL services are already monitored";
                        }
                        break;

                    case 3:
                        if (s.Contains("MySQL"))
                        {
                            flag = true;
                            msg = "MYSQL services are already monitored";
                        }
                        break;
                    case 5:
                        if (s.Contains("Windows Management Instrumentation"))
                        {
                            flag = true;
                            msg = "WMI services are already monitored";
                        }
                        break;
                    case 6:
                        if (s.Contains("Telnet"))
                        {
                            flag = true;
                            msg = "TELNET services are already monitored";
                        }
                        break;
                    case 4:
                        if (s.Contains("DHCP"))
                        {
                            flag = true;
                            msg = "DHCP services are already monitored";
                        }
                        break;
                    case 7:
                        if (s.Contains("SharePoint"))
                        {
                            flag = true;
                            msg = "Sharepoint services are already monitored";
                        }
                        break;

                }
            }
            // Found and not covered by a default category gives "success". Covered by a category
            // gives its message. A name in neither gives the absent-service message.
            if (flag && msg == "")
            {
                return "success";
            }
            else if (flag && msg != "")
            {
                return msg;
            }
            else
            {
                return "The following service is absent.Please select a valid service";
            }
        }

    }

}
