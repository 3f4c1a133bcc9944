/*
 * Keeps each server's watched services in step with a WinForms form. It covers a custom-service
 * table of up to five rows, seven checkboxes that switch numbered default services on and off, a
 * progress bar drawn while a connection runs, and grid actions that open a configure dialog and
 * then refresh the server on a worker thread. Custom services live in the focused server's
 * customservices linked list: the first node holds the row count as text and the other nodes hold
 * the service names. The add and delete paths change the table controls and the list together.
 * Default services are int codes 1 to 7, packed at the front of defaultservices, with 0 marking a
 * free slot. The handlers share focusedServer and the flags connectionSuccess, readFinished,
 * refreshFlag, inConfigPage and sendingFromUser.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Management;
using System.Net.Sockets;
using ServiceManager;

namespace ServiceManager
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Rebuilds the table from the focused server's customservices list, then, when
        /// addbuttonclicked is true, appends s as a new row. Row i takes list node i + 1 and the
        /// loop stops at Count - 1, so the count node is skipped. For example, a list of "2", "A",
        /// "B" produces rows A and B.
        /// </summary>
        private void LoadintoTable(string s,bool addbuttonclicked)
        {
           
            // Clearing first makes EmptyPositionInTable count only the rows rebuilt below, and
            // nulling tableLabels drops labels left over from an earlier server or load.
            tableLayoutPanel1.Controls.Clear();
            for (int j = 0; j < tableLabels.Length; j++)
            {
                tableLabels[j] = null;
            }
            // Count is read again on each pass, and each row adds a label in column 0 and a delete
            // picture in column 1.
            for (int i = 0; i < (((systemDetails)systemInformationHashTable[GettingKeyFromHashTable(focusedServer, false)])).customservices.Count - 1; i++)
            {
                tableLabels[i] = new Label();
                TableLabelAdd(i, GetElementfromlinkedlist(i + 1, (((systemDetails)systemInformationHashTable[GettingKeyFromHashTable(focusedServer, false)])).customservices));
                TableAddControls(i);

            }

            // A new row needs non-empty text, fewer than five existing rows and no duplicate. The
            // duplicate check compares the text box's text, not s.
            if ((addbuttonclicked))
            {
                if (customservicetextbox.Text != "")
                {
                    if (EmptyPositionInTable() < 5)
                    {
                        if (CheckDuplicateKeysInTable(EmptyPositionInTable()))
                        {
                            // EmptyPositionInTable is evaluated again on every call: before
                            // TableAddControls it gives the new row's index, and after it the
                            // value is one higher. The list update below relies on this. It
                            // replaces the count node with the new row count and appends the text
                            // of the label at position - 1. For example, with two rows the new row
                            // is index 2, the count node becomes "3" and tableLabels[2].Text is
                            // appended.
                            tableLabels[EmptyPositionInTable()] = new Label();
                            TableLabelAdd(EmptyPositionInTable(), s);
                            TableAddControls(EmptyPositionInTable());

                            //writing to list
                            if ((((systemDetails)systemInformationHashTable[GettingKeyFromHashTable(focusedServer, false)])).customservices.Count != 0)
                            {
                                (((systemDetails)systemInformationHashTable[GettingKeyFromHashTable(focusedServer, false)])).customservices.RemoveFirst();
                            }
                            (((systemDetails)systemInformationHashTable[GettingKeyFromHashTable(focusedServer, false)])).customservices.AddFirst(EmptyPositionInTable().ToString());
                            (((systemDetails)systemInformationHashTable[GettingKeyFromHashTable(focusedServer, false)])).customservices.AddLast(tableLabels[EmptyPositionInTable() - 1].Text);

                            // On the configure page the grid is rebuilt, and the cleared flag
                            // makes ImageChanging show the green status icon.
                            if (inConfigPage)
                            {
                                statusImageForCustomService = false;
                                ClearingAddingDataGrid();
                                ImageChanging();
                              
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Each row holds two controls, a label and its delete picture, so half the control count
        /// is the number of rows and also the index of the next free row. Six controls give 3.
        /// </summary>
        private int EmptyPositionInTable()
        {
            return ((tableLayoutPanel1.Controls.Count / 2));
        }

        //strings in eachline into labels------------
        private void TableLabelAdd(int i, string s)
        {
            tableLabels[i].AutoSize = true;
            // Labels fill their cell with a 3 px margin, so the Location and Size set here are
            // overridden by the layout panel.
            tableLabels[i].Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            tableLabels[i].ForeColor = Color.Black;
            tableLabels[i].Location = new Point(0, (3 + (40 * (i))));
            tableLabels[i].Size = new Size(60, 19);
            tableLabels[i].Dock = System.Windows.Forms.DockStyle.Fill;
            tableLabels[i].Margin = new System.Windows.Forms.Padding(3);
            tableLabels[i].BackColor = Color.Transparent;
            tableLabels[i].Text = s;
            // The label's Name is set to the service text as well as its Text.
            tableLabels[i].Name = s;
        }

        //adding into table------------------
        private void TableAddControls(int j)
        {
            // The label is added before the picture so that Controls holds label and picture pairs
            // in row order. The delete handler and CheckDuplicateKeysInTable read labels at even
            // indices on that assumption.
            tableLayoutPanel1.Controls.Add(tableLabels[j], 0, j);
            // A new PictureBox is created for row j, replacing whatever tableImage[j] held.
            tableImage[j] = new PictureBox();
            TableDeleteImage(j);
            tableLayoutPanel1.Controls.Add(tableImage[j], 1, j);
            TableHeightChanging();
        }

        //deleting by clicking image-----------
        private void TableDeleteImage(int i)
        {
            tableImage[i].Location = new Point(142, (120 + i));
            tableImage[i].Size = new Size(20, 20);
            tableImage[i].Image = deleteImage;
            tableImage[i].Dock = System.Windows.Forms.DockStyle.Fill;
            // Name records the row index at creation time. The click handler does not read it and
            // asks the panel for the current row instead.
            tableImage[i].Name = i.ToString();
            tableImage[i].Margin = new System.Windows.Forms.Padding(5);
            // The handler is attached to the new box, so each box carries exactly one
            // subscription.
            tableImage[i].Click += new EventHandler(TableDeleteImage_Click);
            tableImage[i].BackColor = Color.Transparent;
            toolTip1.SetToolTip(tableImage[i], "Delete custom service");

        }
        //image click action--------------
        private void TableDeleteImage_Click(object sender, EventArgs e)
        {
            string s;
            int i;
            // The row is taken from the panel, whose row numbers are shifted up after each delete
            // by the SetRow loop below, so it reflects the current position.
            i = (tableLayoutPanel1.GetRow((PictureBox)sender));
            // With label and picture pairs stored in row order, the label of row i sits at
            // Controls[2 * i].
            s = tableLayoutPanel1.Controls[2 * i].Text;
            // Removing at 2 * i twice takes out the label and then the picture, which has slid
            // into the same index.
            for (int j = 0; j < 2; j++)
            {
                tableLayoutPanel1.Controls.RemoveAt(2 * i);
            }
            // tableLabels is shifted so that slot i receives its successor and slot 4 is cleared.
            // Deleting row 1 from A, B, C, D, null gives A, C, D, null, null.
            if (i == 0)
            {
                tableLabels[0] = tableLabels[1];
                tableLabels[1] = tableLabels[2];
                tableLabels[2] = tableLabels[3];
                tableLabels[3] = tableLabels[4];
                tableLabels[4] = null;
            }
            if (i == 1)
            {
                tableLabels[1] = tableLabels[2];
                tableLabels[2] = tableLabels[3];
                tableLabels[3] = tableLabels[4];
                tableLabels[4] = null;
            }
            if (i == 2)
            {
                tableLabels[2] = tableLabels[3];
                tableLabels[3] = tableLabels[4];
                tableLabels[4] = null;
            }
            if (i == 3)
            {
                tableLabels[3] = tableLabels[4];
                tableLabels[4] = null;
            }
            if (i == 4)
            {
                tableLabels[4] = null;
            }
            //deleting values from the linked list
            (((systemDetails)systemInformationHashTable[GettingKeyFromHashTable(focusedServer, false)])).customservices.Remove(s);
            (((systemDetails)systemInformationHashTable[GettingKeyFromHashTable(focusedServer, false)])).customservices.RemoveFirst();
            (((systemDetails)systemInformationHashTable[GettingKeyFromHashTable(focusedServer, false)])).customservices.AddFirst(EmptyPositionInTable().ToString());

            // The list has already lost the first node equal to s, and its count node now holds
            // the new row count. Deleting B from "3", A, B, C leaves "2", A, C.
            if (inConfigPage)
            {
                statusImageForCustomService = false;
                ClearingAddingDataGrid();
                ImageChanging();
            }
         
            // Rows below the deleted one move up by one, so the remaining rows stay numbered from
            // 0 without gaps, and GetRow in later clicks matches the Controls order.
            foreach (Control CurrentControl in tableLayoutPanel1.Controls)
            {
                if (tableLayoutPanel1.GetRow(CurrentControl) > i)
                    tableLayoutPanel1.SetRow(CurrentControl, (tableLayoutPanel1.GetRow(CurrentControl)) - 1);
            }
            TableHeightChanging();
        }

        /// <summary>
        /// Shows the table and hides the nocustomservices placeholder when the panel holds 2, 4, 6,
        /// 8 or 10 controls, which is one to five rows. It does the reverse when the panel is
        /// empty. Any other count leaves visibility unchanged.
        /// </summary>
        private void TableHeightChanging()
        {
            if (tableLayoutPanel1.Controls.Count == 2)
            {
                nocustomservices.Hide();
                tableLayoutPanel1.Show();
            }
            if (tableLayoutPanel1.Controls.Count == 4)
            {
                nocustomservices.Hide();
                tableLayoutPanel1.Show();
            }
            if (tableLayoutPanel1.Controls.Count == 6)
            {
                nocustomservices.Hide();
                tableLayoutPanel1.Show();
            }
            if (tableLayoutPanel1.Controls.Count == 8)
            {
                nocustomservices.Hide();
                tableLayoutPanel1.Show();
            }
            if (tableLayoutPanel1.Controls.Count == 10)
            {
                nocustomservices.Hide();
                tableLayoutPanel1.Show();
            }
            if (tableLayoutPanel1.Controls.Count == 0)
            {
                tableLayoutPanel1.Hide();
                nocustomservices.Show();
            }
        }
        /// <summary>
        /// i is the current row count. The text box's text is compared against the labels at
        /// Controls[0], [2] and so on, one per existing row, using case-sensitive equality. It
        /// returns true when nothing matches, and i = 0 returns true at once. For example, i = 2
        /// checks Controls[0] and Controls[2].
        /// </summary>
        private bool CheckDuplicateKeysInTable(int i)
        {
            if (i == 0)
            {
                return true;
            }
            if (i == 1)
            {
                if (customservicetextbox.Text != tableLayoutPanel1.Controls[0].Text)
                {
                    return true;
                }
                return false;
            }
            if (i == 2)
            {
                if ((customservicetextbox.Text != tableLayoutPanel1.Controls[0].Text) && (customservicetextbox.Text != tableLayoutPanel1.Controls[2].Text))
                {
                    return true;
                }
                return false;
            }
            if (i == 3)
            {
                if ((customservicetextbox.Text != tableLayoutPanel1.Controls[0].Text) && (customservicetextbox.Text != tableLayoutPanel1.Controls[2].Text) && (customservicetextbox.Text != tableLayoutPanel1.Controls[4].Text))
                {
                    return true;
                }
                return false;
            }
            if (i == 4)
            {
                if ((customservicetextbox.Text != tableLayoutPanel1.Controls[0].Text) && (customservicetextbox.Text != tableLayoutPanel1.Controls[2].Text) && (customservicetextbox.Text != tableLayoutPanel1.Controls[4].Text) && (customservicetextbox.Text != tableLayoutPanel1.Controls[6].Text))
                {
                    return true;
                }
                return false;
            }
            // A count of five or more compares all five labels. LoadintoTable calls this only when
            // there are fewer than five rows.
            if ((customservicetextbox.Text != tableLayoutPanel1.Controls[0].Text) && (customservicetextbox.Text != tableLayoutPanel1.Controls[2].Text) && (customservicetextbox.Text != tableLayoutPanel1.Controls[4].Text) && (customservicetextbox.Text != tableLayoutPanel1.Controls[6].Text) && (customservicetextbox.Text != tableLayoutPanel1.Controls[8].Text))
            {
                return true;
            }
            return false;
        }

        private void customservicetextbox_TextChanged(object sender, EventArgs e)
        {
            // Typing closes any open drop-down list of suggestions.
            customservicetextbox.DroppedDown = false;
        }
        private void statuspanel_Paint(object sender, PaintEventArgs e)
        {
            // Nothing is drawn once progress reaches 100. The frame is two outlines 4 px apart,
            // and the fill width scales with connection.progress. With a clip width of 209 and
            // progress 50, the fill is (209 - 9) * 50 / 100 = 100 px. The geometry comes from
            // ClipRectangle, which covers the whole panel when timer1_Tick invalidates all of it.
            if(connection.progress<100)
            {
            // The status label text is also refreshed in each paint, so the timer's invalidation
            // keeps it current alongside the bar.
            statuslabelstring.Text = AppendingStatusString(connection.statustext);
            using (Pen pen = new Pen(Color.FromArgb(85,118,180))) e.Graphics.DrawRectangle(pen, e.ClipRectangle.Left, e.ClipRectangle.Top, e.ClipRectangle.Width - 1, e.ClipRectangle.Height - 1);
            using (Pen pen = new Pen(Color.FromArgb(85,118,180))) e.Graphics.DrawRectangle(pen, e.ClipRectangle.Left+4, e.ClipRectangle.Top +4, e.ClipRectangle.Width - 9, e.ClipRectangle.Height -9);
            Rectangle rect = new Rectangle(e.ClipRectangle.Left + 4, e.ClipRectangle.Top + 4, (e.ClipRectangle.Width - 9) * connection.progress / 100, e.ClipRectangle.Height - 9);
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(85,118,180))) e.Graphics.FillRectangle(brush, rect);
            }
           
          
        }

       

        //This timer Status bar.
        private void timer1_Tick(object sender, EventArgs e)
        {
            // While connectionSuccess is false, each tick shows the status panel and label, hides
            // morefreetoolslabel and repaints the bar.
            try
            {
                if(!connectionSuccess)
                {
                    statuspanel.Show();
                    statuslabelstring.Show();
                    morefreetoolslabel.Hide();
                    statuspanel.Invalidate();
                    // Progress that reaches 100 before reading has finished is reset to 0, so the
                    // bar starts over instead of staying full.
                    if (connection.progress >= 100)
                    {
                        if (!readFinished) { connection.progress = 0;}
                       
                    }
                }
                else
                    if (readFinished)
                    {
                        // Once connected and reading has finished, a tick repaints the panel and
                        // starts timer2. Exceptions thrown during a tick are ignored.
                        statuspanel.Invalidate();
                        timer2.Start();
                    }
            }
            catch (Exception)
            { 
               //do nothing
            }

        }
        /// <summary>
        /// Returns the first slot among indices 0 to 6 that holds 0. If none is 0 it returns 0, so
        /// a new code would overwrite slot 0.
        /// </summary>
        private int EmptyDefaultServicePosition()
        {
            for (int i = 0; i < 7; i++)
            {
                if ((((systemDetails)systemInformationHashTable[GettingKeyFromHashTable(focusedServer, false)])).defaultservices[i] == 0)
                    return i;
            }
            return 0;
        }
        /// <summary>
        /// Returns the index of code j among the first seven slots, or 0 if it is absent. The
        /// checkbox handlers call it only after ArrayContains has confirmed the code is present.
        /// </summary>
        private int GetDefaultServicePosition(int j)//given the default service number to delete from the array of default services
        {
            for (int i = 0; i < 7; i++)
            {
                if ((((systemDetails)systemInformationHashTable[GettingKeyFromHashTable(focusedServer, false)])).defaultservices[i] == j)
                    return i;
            }
            return 0;
        }


        /// <summary>
        /// Maps the exchange checkbox to default-service code 1. The other six checkbox handlers
        /// follow the same steps with their own codes.
        /// </summary>
        private void exchange_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Only changes flagged by sendingFromUser edit the array. Otherwise the handler
                // does nothing, including no grid refresh.
                if (sendingFromUser)
                {
                    statusImageForCustomService = false;
                    // A checked box appends its code to the first free slot, and the ArrayContains
                    // guard keeps the code from being stored twice.
                    if (exchange.Checked && (!ArrayContains(1, focusedServer)))
                    {
                        (((systemDetails)systemInformationHashTable[GettingKeyFromHashTable(focusedServer, false)])).defaultservices[EmptyDefaultServicePosition()] = 1;
                    }
                    if ((!exchange.Checked) && (ArrayContains(1, focusedServer)))
                    {
                        // An unchecked box shifts every later entry left by one and writes 0 into
                        // index 7, keeping codes packed at the front. For example, 2, 1, 5, 0 with
                        // code 1 in slot 1 becomes 2, 5, 0, 0.
                        for (int i = GetDefaultServicePosition(1); i < 7; i++)
                            ((systemDetails)systemInformationHashTable[GettingKeyFromHashTable(focusedServer, false)]).defaultservices[i] = ((systemDetails)systemInformationHashTable[GettingKeyFromHashTable(focusedServer, false)]).defaultservices[i + 1];
                        ((systemDetails)systemInformationHashTable[GettingKeyFromHashTable(focusedServer, false)]).defaultservices[7] = 0;
                    }
                    // On the configure page the grid is rebuilt, and the flag cleared above makes
                    // the server's status icon green.
                    if (inConfigPage)
                    {
                       ClearingAddingDataGrid();
                       ImageChanging();
                    }
                }
            }
            catch
            {
                // If the array update throws, the configure page is still rebuilt so it matches
                // whatever state the array was left in.
                if (inConfigPage)
                {
                    ClearingAddingDataGrid();
                    ImageChanging();
                }
            }
        }

        /// <summary>
        /// Toggles default-service code 2 in the same way as exchange_CheckedChanged.
        /// </summary>
        private void mssql_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (sendingFromUser)
                {
                    statusImageForCustomService = false;
                    if (mssql.Checked && (!ArrayContains(2, focusedServer)))
                    {
                        (((systemDetails)systemInformationHashTable[GettingKeyFromHashTable(focusedServer, false)])).defaultservices[EmptyDefaultServicePosition()] = 2;
                    }
                    if ((!mssql.Checked) && (ArrayContains(2, focusedServer)))
                    {
                        for (int i = GetDefaultServicePosition(2); i < 7; i++)
                            ((systemDetails)systemInformationHashTable[GettingKeyFromHashTable(focusedServer, false)]).defaultservices[i] = ((systemDetails)systemInformationHashTable[GettingKeyFromHashTable(focusedServer, false)]).defaultservices[i + 1];
                        ((systemDetails)systemInformationHashTable[GettingKeyFromHashTable(focusedServer, false)]).defaultservices[7] = 0;
                    }
                    if (inConfigPage)
                    {
                      ClearingAddingDataGrid();
                      ImageChanging();
                    }
                }
            }
            catch
            {
                if (inConfigPage)
                {
                   ClearingAddingDataGrid();
                   ImageChanging();
                }
            }
        }

        /// <summary>
        /// Toggles default-service code 3 in the same way as exchange_CheckedChanged.
        /// </summary>
        private void mysql_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (sendingFromUser)
                {
                    statusImageForCustomService = false;
                    if (mysql.Checked && (!ArrayContains(3, focusedServer)))
                    {
                        (((systemDetails)systemInformationHashTable[GettingKeyFromHashTable(focusedServer, false)])).defaultservices[EmptyDefaultServicePosition()] = 3;
                    }
                    if ((!mysql.Checked) && (ArrayContains(3, focusedServer)))
                    {
                        for (int i = GetDefaultServicePosition(3); i < 7; i++)
                            ((systemDetails)systemInformationHashTable[GettingKeyFromHashTable(focusedServer, false)]).defaultservices[i] = ((systemDetails)systemInformationHashTable[GettingKeyFromHashTable(focusedServer, false)]).defaultservices[i + 1];
                        ((systemDetails)systemInformationHashTable[GettingKeyFromHashTable(focusedServer, false)]).defaultservices[7] = 0;
                    }
                    if (inConfigPage)
                    {
                       ClearingAddingDataGrid();
                       ImageChanging();
                    }
                }
            }
            catch
            {
                if (inConfigPage)
                {
                    ClearingAddingDataGrid();
                    ImageChanging();
                }
            }
        }

        /// <summary>
        /// Toggles default-service code 4 in the same way as exchange_CheckedChanged.
        /// </summary>
        private void dhcp_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (sendingFromUser)
                {
                    statusImageForCustomService = false;
                    if (dhcp.Checked && (!ArrayContains(4, focusedServer)))
                    {
                        (((systemDetails)systemInformationHashTable[GettingKeyFromHashTable(focusedServer, false)])).defaultservices[EmptyDefaultServicePosition()] = 4;
                    }
                    if ((!dhcp.Checked) && (ArrayContains(4, focusedServer)))
                    {
                        for (int i = GetDefaultServicePosition(4); i < 7; i++)
                            ((systemDetails)systemInformationHashTable[GettingKeyFromHashTable(focusedServer, false)]).defaultservices[i] = ((systemDetails)systemInformationHashTable[GettingKeyFromHashTable(focusedServer, false)]).defaultservices[i + 1];
                        ((systemDetails)systemInformationHashTable[GettingKeyFromHashTable(focusedServer, false)]).defaultservices[7] = 0;
                    }
                    if (inConfigPage)
                    {
                       ClearingAddingDataGrid();
                       ImageChanging();
                    }
                }
            }
            catch
            {
                if (inConfigPage)
                {
                    ClearingAddingDataGrid();
                    ImageChanging();
                }
            }
        }

        /// <summary>
        /// Toggles default-service code 5 in the same way as exchange_CheckedChanged.
        /// </summary>
        private void wmi_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (sendingFromUser)
                {
                    statusImageForCustomService = false;
                    if (wmi.Checked && (!ArrayContains(5, focusedServer)))
                    {
                        (((systemDetails)systemInformationHashTable[GettingKeyFromHashTable(focusedServer, false)])).defaultservices[EmptyDefaultServicePosition()] = 5;
                    }
                    if ((!wmi.Checked) && (ArrayContains(5, focusedServer)))
                    {
                        for (int i = GetDefaultServicePosition(5); i < 7; i++)
                            ((systemDetails)systemInformationHashTable[GettingKeyFromHashTable(focusedServer, false)]).defaultservices[i] = ((systemDetails)systemInformationHashTable[GettingKeyFromHashTable(focusedServer, false)]).defaultservices[i + 1];
                        ((systemDetails)systemInformationHashTable[GettingKeyFromHashTable(focusedServer, false)]).defaultservices[7] = 0;
                    }
                    if(inConfigPage)
                    {
                      ClearingAddingDataGrid();
                     ImageChanging();
                    }
                }
            }
            catch
            {
                if (inConfigPage)
                {
                    ClearingAddingDataGrid();
                    ImageChanging();
                }
            }
        }

        /// <summary>
        /// Toggles default-service code 6 in the same way as exchange_CheckedChanged.
        /// </summary>
        private void telnet_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (sendingFromUser)
                {
                    statusImageForCustomService = false;
                    if (telnet.Checked && (!ArrayContains(6, focusedServer)))
                    {
                        (((systemDetails)systemInformationHashTable[GettingKeyFromHashTable(focusedServer, false)])).defaultservices[EmptyDefaultServicePosition()] = 6;
                    }
                    if ((!telnet.Checked) && (ArrayContains(6, focusedServer)))
                    {
                        for (int i = GetDefaultServicePosition(6); i < 7; i++)
                            ((systemDetails)systemInformationHashTable[GettingKeyFromHashTable(focusedServer, false)]).defaultservices[i] = ((systemDetails)systemInformationHashTable[GettingKeyFromHashTable(focusedServer, false)]).defaultservices[i + 1];
                        ((systemDetails)systemInformationHashTable[GettingKeyFromHashTable(focusedServer, false)]).defaultservices[7] = 0;
                    }
                    if (inConfigPage)
                    {
                       ClearingAddingDataGrid();
                       ImageChanging();
                    }
                }
            }
            catch
            {
                if (inConfigPage)
                {
                    ClearingAddingDataGrid();
                    ImageChanging();
                }
            }
        }
        
        /// <summary>
        /// Toggles default-service code 7 in the same way as exchange_CheckedChanged.
        /// </summary>
        private void sharepoint_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (sendingFromUser)
                {
                    statusImageForCustomService = false;
                    if (sharepoint.Checked && (!ArrayContains(7, focusedServer)))
                    {
                        (((systemDetails)systemInformationHashTable[GettingKeyFromHashTable(focusedServer, false)])).defaultservices[EmptyDefaultServicePosition()] = 7;
                    }
                    if ((!sharepoint.Checked) && (ArrayContains(7, focusedServer)))
                    {
                        for (int i = GetDefaultServicePosition(7); i < 7; i++)
                            ((systemDetails)systemInformationHashTable[GettingKeyFromHashTable(focusedServer, false)]).defaultservices[i] = ((systemDetails)systemInformationHashTable[GettingKeyFromHashTable(focusedServer, false)]).defaultservices[i + 1];
                        ((systemDetails)systemInformationHashTable[GettingKeyFromHashTable(focusedServer, false)]).defaultservices[7] = 0;
                    }
                    if (inConfigPage)
                    {
                       ClearingAddingDataGrid();
                       ImageChanging();
                    }
                }
            }
            catch
            {
                if (inConfigPage)
                {
                    // Unlike the other handlers' catch blocks, this one also clears
                    // statusImageForCustomService, so ImageChanging shows green.
                    statusImageForCustomService = false;
                    ClearingAddingDataGrid();
                    ImageChanging();
                }
            }
        }

        /// <summary>
        /// Opens the configure dialog for the row selected in the all-services grid. It requires a
        /// successful connection and either finished reading or an active refresh. Any other state
        /// shows a wait message.
        /// </summary>
        private void LoadingConfigurePage()
        {
            try
            {
                if (connectionSuccess)
                {
                    if (readFinished || refreshFlag)
                    {
                        // Records which grid was used, the selected row and the scroll position so
                        // RefreshSelectedServer can restore them after the refresh.
                        allServiceDataGridSelected = true;
                        serverRefreshing = GettingKeyFromHashTable(focusedServer, false);
                        selectedRow = allservicedatagrid.SelectedRows[0].Index;
                        displayedRowIndex = allservicedatagrid.FirstDisplayedScrollingRowIndex;
                        // The parameter slots are filled as follows: 0 is column 0, 1 is column 2
                        // trimmed, 2 is column 3 trimmed, 3 is the short name looked up from
                        // column 0, 4 is the key read with true, and 5 is column 1.
                        paramtersForConfigureService[0] = allservicedatagrid.SelectedRows[0].Cells[0].Value.ToString();
                        paramtersForConfigureService[1] = allservicedatagrid.SelectedRows[0].Cells[2].Value.ToString().Trim();
                        paramtersForConfigureService[2] = allservicedatagrid.SelectedRows[0].Cells[3].Value.ToString().Trim();
                        paramtersForConfigureService[3] = SearchShortName(allservicedatagrid.SelectedRows[0].Cells[0].Value.ToString(), GettingKeyFromHashTable(focusedServer, false));
                        paramtersForConfigureService[4] = GettingKeyFromHashTable(focusedServer, true);
                        paramtersForConfigureService[5] = allservicedatagrid.SelectedRows[0].Cells[1].Value.ToString();
                        keySelectedServer = GettingKeyFromHashTable(focusedServer, false);

                        ConfigureService configureservicewindow = new ConfigureService();
                        // ShowDialog blocks until the dialog closes, so returnValueArray is read
                        // only after the user has finished.
                        configureservicewindow.ShowDialog();
                        // A refresh starts when either of the first two results equals "Success",
                        // ignoring case, unless refreshingTheThreeServers is set.
                        if ((String.Compare(configureservicewindow.returnValueArray[0], "Success", true) == 0 || String.Compare(configureservicewindow.returnValueArray[1], "Success", true) == 0) && (!refreshingTheThreeServers))
                        {
                            StatusTimerStart();
                            // The refresh runs on a new thread so the form stays responsive, and
                            // that thread applies its UI changes through Invoke.
                            Thread refreshthread = new Thread(new ThreadStart(RefreshSelectedServer));
                            refreshthread.Start();
                        }
                      
                    }
                    else
                    {
                        messagebox("A connection is undergoing.Please wait and then configure..");
                    }
                }
                else
                {
                    messagebox("A connection is undergoing.Please wait and then configure..");
                }
            }
            catch (Exception)
            {
                // With no row selected, SelectedRows[0] throws and control lands here. The prompt
                // appears only in that case, and other exceptions are dropped silently.
                if (allservicedatagrid.SelectedRows.Count == 0)
                {
                    messagebox("please select the service to configure");
                }
            }
        }
        /// <summary>
        /// Double-clicking a column header gives RowIndex -1 and is ignored. Any other row opens
        /// the configure dialog.
        /// </summary>
        private void allservicedatagrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                try
                {
                    // Clicking the grid closes the more-free-tools panel through panelclosetimer
                    // when it is open.
                    if (morefreetoolspanel.Visible == true)
                        panelclosetimer.Start();
                }
                catch
                { }
                if (e.RowIndex != -1)
                { 
                    LoadingConfigurePage();
                }
            }
            catch
            {
                
            }
        }

        private void allservicedatagrid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (morefreetoolspanel.Visible == true)
                    panelclosetimer.Start();
            }
            catch
            { }
            // Moving the current cell to the pressed cell, for any mouse button, makes a
            // right-click change the current row before the context menu acts on the selection.
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                allservicedatagrid.CurrentCell = allservicedatagrid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            }
        }

        private void allservicedatagrid_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (morefreetoolspanel.Visible == true)
                    panelclosetimer.Start();
            }
            catch
            { }
            // The context menu opens only for right-clicks below the column header area.
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                if (e.Location.Y > allservicedatagrid.ColumnHeadersHeight)
                { contextMenuStrip2.Show(allservicedatagrid, e.Location); }
            }


        }

        /// <summary>
        /// The context menu's configure item runs the same path as a double-click on the
        /// all-services grid.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            try
            {
                LoadingConfigurePage();
            }
            catch
            { 
                 
            }
        }

        /// <summary>
        /// Does the same as allservicedatagrid_CellMouseDown for the custom-services grid.
        /// </summary>
        private void customservicedatagrid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (morefreetoolspanel.Visible == true)
                    panelclosetimer.Start();
            }
            catch
            { }
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                customservicedatagrid.CurrentCell = customservicedatagrid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            }
        }

        /// <summary>
        /// Does the same as allservicedatagrid_MouseClick for the custom-services grid, using
        /// contextMenuStrip1.
        /// </summary>
        private void customservicedatagrid_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (morefreetoolspanel.Visible == true)
                    panelclosetimer.Start();
            }
            catch
            { }
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                if (e.Location.Y > customservicedatagrid.ColumnHeadersHeight)
                { contextMenuStrip1.Show(customservicedatagrid, e.Location); }
            }

        }

        /// <summary>
        /// Runs the same configure flow for the custom-services grid, whose columns are shifted by
        /// one: the name is in column 1, slots 1 and 2 come from columns 3 and 4, and slot 5 from
        /// column 2. The name is trimmed before the short-name lookup.
        /// </summary>
        private void configureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (connectionSuccess)
                {
                    if (readFinished || refreshFlag)
                    {
                        allServiceDataGridSelected = false;
                        serverRefreshing = GettingKeyFromHashTable(focusedServer, false);
                        selectedRow = customservicedatagrid.SelectedRows[0].Index;
                        displayedRowIndex = customservicedatagrid.FirstDisplayedScrollingRowIndex;
                        paramtersForConfigureService[0] = customservicedatagrid.SelectedRows[0].Cells[1].Value.ToString().Trim();
                        paramtersForConfigureService[1] = customservicedatagrid.SelectedRows[0].Cells[3].Value.ToString().Trim();
                        paramtersForConfigureService[2] = customservicedatagrid.SelectedRows[0].Cells[4].Value.ToString().Trim();
                        paramtersForConfigureService[3] = SearchShortName(customservicedatagrid.SelectedRows[0].Cells[1].Value.ToString().Trim(), GettingKeyFromHashTable(focusedServer, false));
                        paramtersForConfigureService[4] = GettingKeyFromHashTable(focusedServer, true);
                        paramtersForConfigureService[5] = customservicedatagrid.SelectedRows[0].Cells[2].Value.ToString();

                        keySelectedServer = GettingKeyFromHashTable(focusedServer, false);

                        ConfigureService configureservicewindow = new ConfigureService();
                        configureservicewindow.ShowDialog();
                        if ((String.Compare(configureservicewindow.returnValueArray[0], "Success", true) == 0 || String.Compare(configureservicewindow.returnValueArray[1], "Success", true) == 0) && (!refreshingTheThreeServers))
                        {
                                
                            StatusTimerStart();
                            Thread refreshthread = new Thread(new ThreadStart(RefreshSelectedServer));
                            refreshthread.Start();
                        }

                    }
                else
                {
                    messagebox("A connection is undergoing.Please wait and then configure..");
                }
            }
                else
                {
                    messagebox("A connection is undergoing.Please wait and then configure..");
                }
                 }
            catch (Exception)
            {
                if (customservicedatagrid.SelectedRows.Count == 0)
                {
                    messagebox("please select the service to configure");
                }
            }
        }

        /// <summary>
        /// Repeats configureToolStripMenuItem_Click's steps for a double-click on a data row of the
        /// custom-services grid.
        /// </summary>
        private void customservicedatagrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                try
                {
                    if (morefreetoolspanel.Visible == true)
                        panelclosetimer.Start();
                }
                catch
                { }
                if (e.RowIndex != -1)
                { 
                if (connectionSuccess)
                {
                    if (readFinished || refreshFlag)
                    {
                        allServiceDataGridSelected = false;
                        serverRefreshing = GettingKeyFromHashTable(focusedServer, false);
                        selectedRow = customservicedatagrid.SelectedRows[0].Index;
                        displayedRowIndex = customservicedatagrid.FirstDisplayedScrollingRowIndex;
                        paramtersForConfigureService[0] = customservicedatagrid.SelectedRows[0].Cells[1].Value.ToString().Trim();
                        paramtersForConfigureService[1] = customservicedatagrid.SelectedRows[0].Cells[3].Value.ToString().Trim();
                        paramtersForConfigureService[2] = customservicedatagrid.SelectedRows[0].Cells[4].Value.ToString().Trim();
                        paramtersForConfigureService[3] = SearchShortName(customservicedatagrid.SelectedRows[0].Cells[1].Value.ToString().Trim(), GettingKeyFromHashTable(focusedServer, false));
                        paramtersForConfigureService[4] = GettingKeyFromHashTable(focusedServer, true);
                        paramtersForConfigureService[5] = customservicedatagrid.SelectedRows[0].Cells[2].Value.ToString();

                        keySelectedServer = GettingKeyFromHashTable(focusedServer, false);

                        ConfigureService configureservicewindow = new ConfigureService();
                        configureservicewindow.ShowDialog();
                        if ((String.Compare(configureservicewindow.returnValueArray[0], "Success", true) == 0 || String.Compare(configureservicewindow.returnValueArray[1], "Success", true) == 0) && (!refreshingTheThreeServers))
                        {
                            
                            StatusTimerStart();
                            Thread refreshthread = new Thread(new ThreadStart(RefreshSelectedServer));
                            refreshthread.Start();
                        }

                    }
                else
                {
                    messagebox("A connection is undergoing.Please wait and then configure..");
                }
            }
                else
                {
                    messagebox("A connection is undergoing.Please wait and then configure..");
                }
                 }
            }
            catch (Exception)
            {
                if (customservicedatagrid.SelectedRows.Count == 0)
                {
                    messagebox("please select the service to configure");
                }
            }
          
        }

        /// <summary>
        /// Copies the name, domain, user and password of the focused server's entry into
        /// loadserver.system. If that lookup throws, it falls back to the entry keyed by
        /// serversInPosition.Count - 1.
        /// </summary>
        private void LoadServerNameAssigning()
        {
            try
            {
                loadserver.system.servername = ((systemDetails)systemInformationHashTable[focusedServer]).servername;
                loadserver.system.domainname = ((systemDetails)systemInformationHashTable[focusedServer]).domainname;
                loadserver.system.username = ((systemDetails)systemInformationHashTable[focusedServer]).username;
                loadserver.system.password = ((systemDetails)systemInformationHashTable[focusedServer]).password;
            }
            catch
            {
                loadserver.system.servername = ((systemDetails)systemInformationHashTable[serversInPosition.Count - 1]).servername;
                loadserver.system.domainname = ((systemDetails)systemInformationHashTable[serversInPosition.Count - 1]).domainname;
                loadserver.system.username = ((systemDetails)systemInformationHashTable[serversInPosition.Count - 1]).username;
                loadserver.system.password = ((systemDetails)systemInformationHashTable[serversInPosition.Count - 1]).password;
            }
        }
            
        /// <summary>
        /// Sets the focused server's status picture on the view-service page: red when
        /// statusImageForCustomService is true, green otherwise.
        /// </summary>
        private void ImageChanging()
        {
            if (statusImageForCustomService)
            {
                    servicePageServerPicture[gettingpositionfromkey(GettingKeyFromHashTable(focusedServer, false))].Image =smallredstatus;
            }
            else
            {
                    servicePageServerPicture[gettingpositionfromkey(GettingKeyFromHashTable(focusedServer, false))].Image = smallgreenstatus;
            }

        }
        /// <summary>
        /// Gives the open-server icon to the configure-page picture whose position matches server
        /// s, and the plain icon to all other positions.
        /// </summary>
        private void ImageofSelectedServer(string s)
        {
            for (int i = 0; i < serversInPosition.Count; i++)
            {
                if (gettingpositionfromkey(GettingKeyFromHashTable(s, false)) == i)
                {
                    configurePageServerPicture[i].Image = serverOpen;
                }
                else
                {
                        configurePageServerPicture[i].Image = serverIcon;
                }
            }
        }

        /// <summary>
        /// Runs on a worker thread. It reconnects to the server, applies the results on the UI
        /// thread and restores the grid selection saved before the dialog opened.
        /// </summary>
        private void RefreshSelectedServer()
        {
            uiChangeOnSuccess enablerefresh = delegate { refresh.Enabled = true; };
            try
            {
                // While refreshFlag is true, the configure handlers accept new requests even if
                // readFinished is false.
                refreshFlag = true;
                this.statusImageForCustomService = false;
                ConnectingToServer();
                uiChangeOnSuccess uichangeonsuccessdelegate = new uiChangeOnSuccess(RefreshServerSelection);
                // Invoke waits for RefreshServerSelection to finish, so the grids are refilled
                // before the selection is restored.
                this.Invoke(uichangeonsuccessdelegate);
               
                // Only the grid the dialog was opened from gets its row and scroll position back.
                // This runs on a worker thread, so the grids and the button change through Invoke.
                uiChangeOnSuccess restoreselection = delegate
                {
                    if (allservicedatagrid.Visible == true && allServiceDataGridSelected)
                    {
                        allservicedatagrid.Rows[selectedRow].Selected = true;
                        allservicedatagrid.FirstDisplayedScrollingRowIndex = displayedRowIndex;
                    }

                    if (allservicedatagrid.Visible == false && !allServiceDataGridSelected)
                    {
                        customservicedatagrid.Rows[selectedRow].Selected = true;
                        customservicedatagrid.FirstDisplayedScrollingRowIndex = displayedRowIndex;
                    }
                };
                this.Invoke(restoreselection);
                // The flag is cleared before the refresh button is re-enabled.
                refreshFlag = false;
                this.Invoke(enablerefresh);
            }
            catch (Exception)
            {
                // On failure the flag is still cleared and the button re-enabled. If that Invoke
                // also fails, for example because the form has been closed, the error is ignored.
                refreshFlag = false;
                try
                {
                    this.Invoke(enablerefresh);
                }
                catch
                {
                }
            }
           
        }
        /// <summary>
        /// Runs on the UI thread through Invoke. It makes serverRefreshing the focused server and
        /// reloads the panels, the status icon, the custom table and the text box suggestions from
        /// its data.
        /// </summary>
        private void RefreshServerSelection()
        {
            
            try
            {
                
                    CheckDefaultServices(serverRefreshing);
                    //printing to screen i.e. all tabs will change
                    CnfgServerPanelColouring(serverRefreshing);
                    ViewServicePanelColouring(serverRefreshing);

                    serverselectedinconfigpage.Text = GettingKeyForSelectedServer(serverRefreshing);
                    serverselectedinviewservicepage.Text = GettingKeyForSelectedServer(serverRefreshing);
                    // focusedServer must be switched before ImageChanging and
                    // ClearingAddingCustomTable, because both read it.
                    focusedServer = serverRefreshing;

                    ImageChanging();
                    ClearingAddingCustomTable(focusedServer);
                    // au is rebuilt from the refreshed server's service names and then converted
                    // to fill the text box's drop-down items.
                    au.Clear();
                    au.AddRange((((ServiceDetails)allServiceHashTable[serverRefreshing])).servicename);
                    customservicetextbox.Items.Clear();
                    customservicetextbox.Items.AddRange(GetValueFromAutoString(au));
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Searches the first servicenumber names of server i for an exact, case-sensitive match
        /// with s and returns the short name at the same index. It returns an empty string when
        /// there is no match.
        /// </summary>
        private string SearchShortName(string s, string i)
        {
            for (int j = 0; j < ((ServiceDetails)allServiceHashTable[i]).servicenumber; j++)
            {
                if (String.Compare(((ServiceDetails)allServiceHashTable[i]).servicename[j], s, false) == 0)
                {
                    return ((ServiceDetails)allServiceHashTable[i]).serviceshortname[j];
                }
            }
            return "";
        }
        }
    }
