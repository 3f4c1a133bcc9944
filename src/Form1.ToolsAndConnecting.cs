/*
 * Runs two parts of the main form. The first is a "more free tools" panel that lays out tool
 * pictures in rows of three, highlights and launches them, and prepares arrow scrolling. The
 * second adds a server through a dialog, checks it isn't already monitored, queries its
 * Win32_Service list over WMI on a worker thread and fills the service grids. The layout, hover,
 * paint and click handlers share toolscount, startlocationarray, hoveredtoolindex and
 * hoveredtoolx, and they all pad toolscount up to a multiple of three, treating the padding slots
 * as fillers. Servers are keyed "domain/server" in systemInformationHashTable and
 * allServiceHashTable, with at most three at once, and ConnectingToServer reads refreshFlag,
 * refreshingTheThreeServers and readFinished to pick its credentials while making every control
 * change through Invoke.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Management;
using System.Windows.Forms;
using ServiceManager.Properties;
namespace ServiceManager
{

    

    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Does one of two jobs, chosen by forpanelopen: it reorders MoreFreeToolsStringArray and
        /// MoreFreeToolsImageArray so the tool named s comes first, or it places the tool pictures
        /// and labels into the panel's three columns. Any exception clears toolsinitialized, which
        /// filecreation checks before moving the tools label into the panel header.
        /// </summary>
        void ShufflingArray(string s, bool forpanelopen)
        {
            try
            {
                // The reorder is skipped for "windowsservicemonitor", compared ignoring case, so
                // that name leaves the lists in their current order.
                if (forpanelopen == false && string.Compare(s, "windowsservicemonitor", true) != 0)
                {
                    int i = 0, j = 0;
                    string[] ts;
                    System.Drawing.Image[] ti;
                    // j becomes the index of the first entry whose text before '+' equals s
                    // ignoring case; if none matches, j ends at the array length.
                    foreach (string var in MoreFreeToolsStringArray)
                    {
                        string[] ss = var.Split('+');
                        if (string.Compare(ss[0], s, true) == 0)
                            break;
                        j++;
                    }
                    // Copies are taken first because the loops below overwrite the live arrays in
                    // place while still reading the old order.
                    ts = new string[MoreFreeToolsStringArray.Length];
                    ti = new Image[MoreFreeToolsImageArray.Length];
                    MoreFreeToolsStringArray.CopyTo(ts, 0);
                    MoreFreeToolsImageArray.CopyTo(ti, 0);
                    // This is a left rotation by j: entries from j onward move to the front and
                    // the first j go to the end. Example: [A,B,C,D] with j = 2 becomes [C,D,A,B].
                    // When j equals the length, the first loop does nothing and the second writes
                    // each entry back to its own index, so an unmatched s changes nothing.
                    for (i = j; i < MoreFreeToolsStringArray.Length; i++)
                    {
                        MoreFreeToolsStringArray[i - j] = ts[i];
                        MoreFreeToolsImageArray[i - j] = ti[i];
                    }
                    for (i = 0; i < j; i++)
                    {
                        MoreFreeToolsStringArray[MoreFreeToolsStringArray.Length - j + i] = ts[i];
                        // The image array is indexed with the string array's length, so both
                        // arrays must be the same length.
                        MoreFreeToolsImageArray[MoreFreeToolsStringArray.Length - j + i] = ti[i];
                    }
                }
                if (forpanelopen)
                {
                    int k;
                    // i is the number of filler slots that pad toolscount up to a multiple of
                    // three: 7 tools give i = 2, and 9 give 0.
                    int i = toolscount % 3;
                    if (i != 0)
                        i = 3 - i;
                    int l = toolscount % 3;
                    // m is the width of one column in the background panel, after 80 pixels of
                    // margin.
                    int m = (backgroundpanel.Width - 80) / 3;
                    // Only X changes here, so each picture keeps the row it already has; tools and
                    // fillers together, toolscount + i of them, take their X from
                    // startlocationarray.
                    for (k = 0; k < toolscount + i; k++)
                        Tools[k].Location = new Point(startlocationarray[k], Tools[k].Location.Y);
                    for (k = 0; k < MoreFreeToolsStringArray.Length; k++)
                    {
                        // Every label sits 5 pixels below its picture at the same X, which needs
                        // Tools to have at least as many entries as MoreFreeToolsStringArray.
                        ToolsLabel[k].Location = new Point(startlocationarray[k], Tools[k].Bounds.Bottom + 5);
                    }
                    // p is the height left in the background panel below the header and one
                    // picture, less 40; the extra control is placed at p / 2.
                    int p = backgroundpanel.Height - ToolsHeaderPanel.Height - Tools[toolscount - 1].Size.Height - 40;
                    // The control after the fillers, index toolscount + i, is placed past the last
                    // column, offset by m times (toolscount + i). When l is not zero, 3 - l equals
                    // i, so both branches give the same X. Example: toolscount 7 puts index 9 at
                    // offset 9m.
                    if (l != 0)
                        Tools[toolscount + i].Location = new Point((ToolsPanel.Width - (300 + (m - Tools[toolscount - 1].Size.Width) * 2)) / 2 + (m * (toolscount + (3 - l))), p / 2);
                    else
                        Tools[toolscount + i].Location = new Point((ToolsPanel.Width - (300 + (m - Tools[toolscount - 1].Size.Width) * 2)) / 2 + (m * toolscount), p / 2);  
                }
                
            }
            catch
            {
                toolsinitialized = false;
            }
        }


        /// <summary>
        /// Leaving an arrow clears both its hover and pressed flags.
        /// </summary>
        private void leftarrow_MouseLeave(object sender, System.EventArgs e)
        {
            leftarrowmousehover = false;
            leftarrowmousedown = false;
        }

        void rightarrow_MouseLeave(object sender, System.EventArgs e)
        {
            rightarrowmousehover = false;
            rightarrowmousedown = false;
        }

      

        private void rightarrow_MouseHover(object sender, System.EventArgs e)
        {
        }

        private void Tools_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Exceptions from the cast, from a Name that isn't an integer or from starting the
            // process are swallowed, so a bad click does nothing.
            try
            {
                // Slots from toolscount to toolscount + i - 1 are fillers and start nothing.
                // Example: with toolscount 7, i = 2, so indices 7 and 8 are ignored. With
                // toolscount 9, i = 0 and every slot launches. The test uses hoveredtoolindex from
                // the last hover, while the launched tool comes from the clicked control's Name.
                int i = toolscount % 3;
                if (i != 0)
                    i = 3 - i;
                if ((hoveredtoolindex != (toolscount + i - 1)) || (i == 0))
                {
                    if ((hoveredtoolindex != (toolscount + i - 2)) || (i != 2))
                        System.Diagnostics.Process.Start(Tools[Convert.ToInt32(((System.Windows.Forms.PictureBox)sender).Name)].AccessibleName);
                }
               
                
                
            }
            catch
            {
            }
        }

        /// <summary>
        /// Launches the program stored in the AccessibleName of the picture whose index matches the
        /// label's Name. There is no filler test here and no catch, so a failure to start
        /// propagates to the caller.
        /// </summary>
        private void Toolslabel_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            System.Diagnostics.Process.Start(Tools[Convert.ToInt32(((System.Windows.Forms.Label)sender).Name)].AccessibleName);
        }

        /// <summary>
        /// Scrolling the services grid while the tools panel is open starts panelclosetimer; the
        /// custom grid's handler does the same.
        /// </summary>
        private void allservicedatagrid_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            try
            {
                if (morefreetoolspanel.Visible == true)
                    panelclosetimer.Start();
            }
            catch
            {
            }
        }

        private void customservicedatagrid_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            try
            {
                if (morefreetoolspanel.Visible == true)
                    panelclosetimer.Start();
            }
            catch
            {
            }
        }



        /// <summary>
        /// Clearing toolmousehover and repainting ToolsPanel removes the hover frame drawn in
        /// ToolsPanel_Paint.
        /// </summary>
        private void Tools_MouseLeave(object sender, System.EventArgs e)
        {
            toolmousehover = false;
            ToolsPanel.Invalidate();
            ((System.Windows.Forms.PictureBox)sender).Cursor = System.Windows.Forms.Cursors.Arrow;
           
        }

        private void ToolsLabel_MouseLeave(object sender, System.EventArgs e)
        {
            toolmousehover = false;
            ToolsPanel.Invalidate();
            ((System.Windows.Forms.Label)sender).Cursor = System.Windows.Forms.Cursors.Arrow;
        }

        /// <summary>
        /// Draws a frame around the hovered tool; when no frame is drawn, it sets the panel
        /// background to transparent instead.
        /// </summary>
        private void ToolsPanel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            try
            {
                int m = toolscount % 3;
                if (m != 0)
                    m = 3 - m;

                // The frame is drawn only while hoveredtoolx equals one of the three column X
                // positions, so nothing is framed when the hovered picture sits off those columns.
                if (toolmousehover == true && (hoveredtoolx == startlocationarray[0] || hoveredtoolx == startlocationarray[1] || hoveredtoolx == startlocationarray[2]))
                {
                    // The control after the fillers (index toolscount + m) and the filler slots
                    // get no frame. Example: with toolscount 7, m = 2, so indices 7, 8 and 9 are
                    // skipped.
                    if (hoveredtoolindex != (toolscount + m))
                    {
                        if ((hoveredtoolindex != (toolscount + m - 1)) || (m == 0))
                        {
                            if ((hoveredtoolindex != (toolscount + m - 2)) || (m != 2))
                            {

                                GraphicsPath[] gp = new GraphicsPath[4];
                                for (int i = 0; i < gp.Length; i++)
                                {
                                    gp[i] = new GraphicsPath();
                                }
                                try
                                {
                                    // Four 3-pixel strips surround the picture: the left and right
                                    // strips span its height plus 6, the top one sits just above
                                    // it and the bottom one just below. Size and Y come from
                                    // Tools[0], so all tools are expected to share one row and one
                                    // size.
                                    gp[0].AddRectangle(new System.Drawing.Rectangle(hoveredtoolx - 3, (Tools[0].Location.Y) - 3, 3, Tools[0].Height + 6));
                                    gp[1].AddRectangle(new System.Drawing.Rectangle(hoveredtoolx, (Tools[0].Location.Y) - 3, Tools[0].Width, 3));
                                    gp[2].AddRectangle(new System.Drawing.Rectangle(hoveredtoolx + Tools[0].Width, (Tools[0].Location.Y) - 3, 3, Tools[0].Height + 6));
                                    gp[3].AddRectangle(new System.Drawing.Rectangle(hoveredtoolx, (Tools[0].Bounds.Bottom), Tools[0].Width, 3)); 
                                    // Each strip gets its own path gradient brush, white at the
                                    // centre and fading to the grey surround colour; brushes and
                                    // paths are disposed once filled.
                                    PathGradientBrush leftbrush = new PathGradientBrush(gp[0]);
                                    PathGradientBrush topbrush = new PathGradientBrush(gp[1]);
                                    PathGradientBrush rightbrush = new PathGradientBrush(gp[2]);
                                    PathGradientBrush bottombrush = new PathGradientBrush(gp[3]);
                                    leftbrush.CenterColor = Color.White;
                                    leftbrush.SurroundColors = new Color[] { Color.FromArgb(104, 108, 119) };
                                    topbrush.CenterColor = Color.White;
                                    topbrush.SurroundColors = new Color[] { Color.FromArgb(104, 108, 119) };
                                    rightbrush.CenterColor = Color.White;
                                    rightbrush.SurroundColors = new Color[] { Color.FromArgb(104, 108, 119) };
                                    bottombrush.CenterColor = Color.White;
                                    bottombrush.SurroundColors = new Color[] { Color.FromArgb(104, 108, 119) };
                                    e.Graphics.FillPath(leftbrush, gp[0]);
                                    e.Graphics.FillPath(topbrush, gp[1]);
                                    e.Graphics.FillPath(rightbrush, gp[2]);
                                    e.Graphics.FillPath(bottombrush, gp[3]);
                                    bottombrush.Dispose();
                                    topbrush.Dispose();
                                    leftbrush.Dispose();
                                    rightbrush.Dispose();
                                    gp[0].Dispose();
                                    gp[1].Dispose();
                                    gp[2].Dispose();
                                    gp[3].Dispose();
                                }
                                catch (System.Exception)
                                {
                                }
                                // Returning here skips the transparent background assignment
                                // below.
                                return;
                            }
                        }
                    }
                }
                ToolsPanel.BackColor = System.Drawing.Color.Transparent;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Prepares a scroll to the right. Both arrows are disabled, countForvariation restarts,
        /// FirstPositionFreeTool is worked out from the tool now in the first column, and
        /// rightscrolltimer starts. Nothing in this method enables the arrows again.
        /// </summary>
        private void rightarrow_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            rightarrowmousedown = true;
            rightarrowmousehover = false;
            rightarrow.Enabled = false;
            leftarrow.Enabled = false;
            countForvariation = 0;
            try
            {
                int j = toolscount % 3;
                if (j != 0)
                    j = 3 - j;
                
                // Reads the control 20 pixels inside the first column's slot and takes its Name
                // minus one, the index just before the one shown first.
                FirstPositionFreeTool = Convert.ToInt32(ToolsPanel.GetChildAtPoint(new System.Drawing.Point(startlocationarray[0] + 20, Tools[0].Location.Y + 20)).Name) - 1; 
                
                // A result of -1 means tool 0 was first, so the index wraps to toolscount + j, the
                // control after the fillers. Example: toolscount 7 gives j = 2, so the index
                // becomes 9.
                if (FirstPositionFreeTool == -1)
                {
                    FirstPositionFreeTool = toolscount + j;
                }
            }
            catch
            {
                // If no child is at that point or its Name isn't a number, the fallback is
                // toolscount + j - 1, for example 8 when toolscount is 7.
                int j = toolscount % 3;
                if (j != 0)
                    j = 3 - j;
                FirstPositionFreeTool = toolscount + j - 1;
            }     
          
         rightscrolltimer.Start();      
        }



        /// <summary>
        /// Stores the hovered picture's X and index for ToolsPanel_Paint and Tools_MouseClick, then
        /// repaints. The hand cursor is set only outside the filler slots, using the same tests as
        /// Tools_MouseClick.
        /// </summary>
        private void Tools_MouseEnter(object sender, System.EventArgs e)
        {
            toolmousehover = true;
            hoveredtoolx = Tools[Convert.ToInt32(((System.Windows.Forms.PictureBox)sender).Name)].Location.X;
            hoveredtoolindex = Convert.ToInt32(((System.Windows.Forms.PictureBox)sender).Name);
            int m = toolscount % 3;
            if (m != 0)
                m = 3 - m;
            if ((hoveredtoolindex != (toolscount+m-1)) || (m == 0))
            {
                if ((hoveredtoolindex != (toolscount+m-2)) || (m != 2))
                {
                    ((System.Windows.Forms.PictureBox)sender).Cursor = System.Windows.Forms.Cursors.Hand;
                }
            }
            ToolsPanel.Invalidate();
        }

        /// <summary>
        /// Unlike the picture handler, a label always gets the hand cursor. hoveredtoolx still
        /// comes from the picture with the label's index, so the frame is drawn around that
        /// picture.
        /// </summary>
        private void ToolsLabel_MouseEnter(object sender, System.EventArgs e)
        {
            toolmousehover = true;
            hoveredtoolx = Tools[Convert.ToInt32(((System.Windows.Forms.Label)sender).Name)].Location.X;
            hoveredtoolindex = Convert.ToInt32(((System.Windows.Forms.Label)sender).Name);
            ((System.Windows.Forms.Label)sender).Cursor = System.Windows.Forms.Cursors.Hand;
            ToolsPanel.Invalidate();
        }

        /// <summary>
        /// The close label doesn't hide the panel directly; it starts panelclosetimer, the same as
        /// scrolling a grid.
        /// </summary>
        private void morefreetoolscloselabel_Click(object sender, System.EventArgs e)
        {
            panelclosetimer.Start();
        }

        private void leftarrow_MouseHover(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Prepares a scroll to the left in the same way as rightarrow_MouseClick, but works out
        /// ThirdPositionFreeTool from the control in the third column and starts leftscrolltimer.
        /// </summary>
        private void leftarrow_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            leftarrowmousedown = true;
            leftarrowmousehover = false;
            leftarrow.Enabled = false;
            rightarrow.Enabled = false;
            countForvariation = 0;
          
            try
            {
                int j = toolscount % 3;
                if (j != 0)
                    j = 3 - j;

                // Takes the Name of the control 20 pixels inside the third column's slot, plus
                // one: the index just after the one shown last.
                ThirdPositionFreeTool = Convert.ToInt32(ToolsPanel.GetChildAtPoint(new System.Drawing.Point(startlocationarray[2] + 20, Tools[0].Location.Y + 20)).Name) + 1;

                // toolscount + j + 1 is one past the control after the fillers, so the index wraps
                // to 0. Example: with toolscount 7, j = 2, so a third-column index of 9 gives 10,
                // which becomes 0.
                if (ThirdPositionFreeTool == toolscount + j+1)
                {
                    ThirdPositionFreeTool = 0;
                }
            }
            catch
            {
                try
                {
                    int j = toolscount % 3;
                    if (j != 0)
                        j = 3 - j;
                    Control c = ToolsPanel.GetChildAtPoint(new System.Drawing.Point(startlocationarray[2] + 20, Tools[0].Location.Y + 20));
                    // The fallback repeats the same lookup and compares its Name with toolscount
                    // minus the previous ThirdPositionFreeTool, rounded up to a multiple of three.
                    // Example: toolscount 7 and a previous value of 1 give ceiling(6 / 3) * 3 = 6,
                    // so a Name of 6 sets toolscount + j. Any other Name sets 0 or 3.
                    if ((Math.Ceiling((double)(toolscount - ThirdPositionFreeTool) / 3) * 3) == (Convert.ToInt32(c.Name)))
                        ThirdPositionFreeTool = toolscount + j;
                    else if (Convert.ToInt32(c.Name) == (toolscount + j + 1))
                        ThirdPositionFreeTool = 0;
                    else
                        ThirdPositionFreeTool = 3;
                }
                catch
                {
                    // If the lookup fails again, the scroll restarts from index 0.
                    ThirdPositionFreeTool = 0;
                }
            }
            leftscrolltimer.Start();
         
        }

        private void Form1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            
        }

        /// <summary>
        /// At any form height other than 650, resets the title and page buttons to their default
        /// images and lays out the add, save and refresh buttons. The order matters because
        /// pictureBox1 takes its X from customserviceaddbutton, and savepanel takes its X from
        /// pictureBox1.
        /// </summary>
        void setsize()
        {
            if(this.Height!=650)
            {
                minimise.Image = Resources.Minimize_125px_Default;
                help.Image = Resources.Help_125px_Default;
                close.Image = Resources.Close_125px_Default;

                viewservices.Image = Resources.ViewServices_125px_Default;
                configuresettings.Image = Resources.Setting_125px_Default;
                addserver.Image = Resources.AddServer_125px_Default;

                customserviceaddbutton.Location = new System.Drawing.Point(textpanel.Bounds.Right + 4, textpanel.Bounds.Top - 4);
                customserviceaddbutton.Size = new System.Drawing.Size(79, 31);
                pictureBox1.Location = new System.Drawing.Point((custompanel.Location).X + customserviceaddbutton.Location.X, (custompanel.Bounds.Bottom + 10));
                pictureBox1.Size = new System.Drawing.Size(79, 31);
                // savepanel sits 85 pixels left of pictureBox1: its own 79-pixel width plus a
                // 6-pixel gap.
                savepanel.Location = new System.Drawing.Point((pictureBox1.Location).X - 85, custompanel.Bounds.Bottom + 10);
                savepanel.Size = new System.Drawing.Size(79, 31);
                // refresh is aligned to the right edge of tabcontrol2panel, 28 pixels above its
                // top.
                refresh.Location = new System.Drawing.Point((tabcontrol2panel.Bounds.Right) - 88, (tabcontrol2panel.Bounds.Top) - 28);
                refresh.Size = new System.Drawing.Size(88, 26);  
               
            }
        }

        /// <summary>
        /// Turns on double buffering for the panels, grids and tool controls. The loop needs Tools
        /// and ToolsLabel to hold at least 16 entries each; a failure partway skips every control
        /// after it, including ToolsPanel.
        /// </summary>
        void DoubleBufferingControls()
        {
            try
            {
                SetDoubleBuffered(statuspanel);
                SetDoubleBuffered(servicepanel);
                SetDoubleBuffered(tabcontrol2panel);
                SetDoubleBuffered(allservicepanel);
                SetDoubleBuffered(customservicepanel);
                SetDoubleBuffered(allservicedatagrid);
                SetDoubleBuffered(customservicedatagrid);
                SetDoubleBuffered(viewallservicepanel);
                SetDoubleBuffered(viewcustomservicepanel);
                SetDoubleBuffered(configurationpanel);
                SetDoubleBuffered(defaultservicespanel);
                SetDoubleBuffered(nocustomservices);
                SetDoubleBuffered(tableLayoutPanel1);
                SetDoubleBuffered(custompanel);
                SetDoubleBuffered(morefreetoolspanel);
                for (int i = 0; i < 16; i++)
                {
                    SetDoubleBuffered(Tools[i]);
                    SetDoubleBuffered(ToolsLabel[i]);
                }
                SetDoubleBuffered(ToolsPanel);
            }
            catch
            { }
        }

        /// <summary>
        /// Draws each visible row's cell 0 image as an 18 by 18 icon, 5 pixels into column 1,
        /// centred vertically using the height of row 0.
        /// </summary>
        void customservicedatagrid_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            try
            {
                int x = (customservicedatagrid.GetColumnDisplayRectangle(customservicedatagrid.Columns[1].Index, true).X) + 5;
                  // The number of visible rows is measured from allservicedatagrid: its height
                  // less the header, divided by the height of its row 1, then rounded. Example:
                  // 400 minus 40, over 24, gives 15 rows. Without a second row in that grid, the
                  // outer catch skips all drawing.
                  for (int i = customservicedatagrid.FirstDisplayedScrollingRowIndex; i < customservicedatagrid.FirstDisplayedScrollingRowIndex + Math.Round((Convert.ToDouble(allservicedatagrid.Height) - Convert.ToDouble(allservicedatagrid.ColumnHeadersHeight)) / Convert.ToDouble(allservicedatagrid.Rows[1].Height)); i++)
                {
                    // Rows past RowCount are skipped, and a failure on one row is swallowed so
                    // later rows still draw.
                    if (i < customservicedatagrid.RowCount)
                    {
                        try
                        {
                            Rectangle rectangle = customservicedatagrid.GetRowDisplayRectangle(i, true);
                            Rectangle drawingrectangle = new Rectangle(x, rectangle.Y + (customservicedatagrid.Rows[0].Height - 18) / 2, 18, 18);                         
                            e.Graphics.DrawImageUnscaledAndClipped((customservicedatagrid.Rows[i].Cells[0].Value as System.Drawing.Image), drawingrectangle);
                        }
                        catch
                        { }
                    }
                }

            }
            catch
            { }
        }

        /// <summary>
        /// Sets each cell's tooltip to its text wrapped by tooltipwrap, trimming columns 2 and 3
        /// first. A cell with a null value throws in ToString and keeps its previous tooltip.
        /// </summary>
        void allservicedatagrid_CellFormatting(object sender, System.Windows.Forms.DataGridViewCellFormattingEventArgs e)
        {

            try
            {
                System.Windows.Forms.DataGridViewCell cell = allservicedatagrid.Rows[e.RowIndex].Cells[e.ColumnIndex];

                if (e.ColumnIndex == 2 || e.ColumnIndex == 3)
                {
                    string s = cell.Value.ToString().Trim();
                    cell.ToolTipText = tooltipwrap(s);
                }
                else
                    cell.ToolTipText = tooltipwrap(cell.Value.ToString());
            }
            catch
            { }
        }

        /// <summary>
        /// Works the same as the services grid handler, except that here columns 1 and 3 are
        /// trimmed.
        /// </summary>
        void customservicedatagrid_CellFormatting(object sender, System.Windows.Forms.DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                System.Windows.Forms.DataGridViewCell cell = customservicedatagrid.Rows[e.RowIndex].Cells[e.ColumnIndex];

                if (e.ColumnIndex == 1 || e.ColumnIndex == 3)
                {
                    string s = cell.Value.ToString().Trim();
                    cell.ToolTipText = tooltipwrap(s);
                }
                else
                    cell.ToolTipText = tooltipwrap(cell.Value.ToString());
            }
            catch
            { }
        }

        /// <summary>
        /// Breaks long text for tooltips: each time j reaches a multiple of 60, a line break is
        /// inserted before the next space at or after j, and scanning resumes from that space.
        /// </summary>
        string tooltipwrap(string s)
        {
            try
            {
                // j counts positions in the string as already modified, so breaks fall near
                // multiples of 60 in the whole string, not 60 characters after the previous break.
                // Example: in a 130-character string with spaces at 65 and 125, the first break
                // goes at 65; the second space has then shifted to 127 and gets the second break.
                // The space itself stays at the start of the next line.
                for (int j = 0; j < s.Length; j++)
                {
                    if (j % 60 == 0 && j != 0)
                    {
                        // If no space follows j, nothing is inserted and the scan goes on.
                        for (int i = j; i < s.Length; i++)
                        {
                            if (s[i] == ' ')
                            {
                                s = s.Insert(i, "\r\n");
                                j = i;
                                break;
                            }
                        }
                    }
                }
                return s;
            }
            catch
            {
                // A null string throws on Length and gives an empty tooltip.
                return "";
            }
        }



        void customservicetextbox_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// A mouse click anywhere on the combo box opens its drop-down list.
        /// </summary>
        void customservicetextbox_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            customservicetextbox.DroppedDown = true;
        }

        /// <summary>
        /// Copies the status, delete, server and settings images from resources into fields that
        /// the rest of the form reads.
        /// </summary>
        void InitializeImage()
        {
            redStatus = Resources.Status_Red;
            greenStatus = Resources.Status_Green;
            deleteImage = Resources.Delete_Icon_Disable;
            serverIcon = Resources.ServerIcon;
            serverDeleteIcon = Resources.Del_Icon;
            configure_normal = Resources.ConfigSetting_Normal;
            configure_mousehover = Resources.ConfigSetting_MOver;
            configure_click = Resources.ConfigSetting_MClick;
            serverOpen = Resources.Server_Open;
            smallgreenstatus = Resources.Green_Status;
            smallredstatus = Resources.Red_Status;
        }

        /// <summary>
        /// Closes the tools panel if it is open. Then, unless three servers are already stored, it
        /// shows the loadserver dialog modally and, for a server not already in the table, starts
        /// ConnectingToServer on a new thread.
        /// </summary>
        void addserver_click(object sender, System.EventArgs e)
        {
            try
            {
                if (morefreetoolspanel.Visible == true)
                    panelclosetimer.Start();
            }
            catch
            { }
            if (systemInformationHashTable.Count != 3)
            {
                loadserver l = new loadserver();
                // With no servers yet, the table layout panel is cleared before the dialog opens.
                if (systemInformationHashTable.Count == 0)
                {
                 
                    tableLayoutPanel1.Controls.Clear();
                }
                l.ShowDialog();
                if (l.connection == true)
                {
                    countForTimer2 = 0;
                    // The key "domain/server" matches the keys that ConnectingToServer adds to
                    // systemInformationHashTable.
                    if (initialcheck(loadserver.system.domainname + "/" + loadserver.system.servername) == false)
                    {
                        // timer1 is started on the UI thread before the worker thread runs.
                        timer1.Start();
                        connectToServer = new System.Threading.Thread(ConnectingToServer);
                        connectToServer.Start();
                    }
                    else
                    {
                        messagebox("Server already added");
                    }
                }
            }
            else
            {
                messagebox("Only 3 Servers can be monitored \n\n Please delete any previous server to monitor this server");
            }
            


        }

        /// <summary>
        /// Returns true when s is already a key in systemInformationHashTable, comparing ignoring
        /// case. "/localhost" and "/" plus this machine's name count as the same server, in either
        /// order: with "/PC1" stored on a machine named PC1, "/localhost" is reported as a
        /// duplicate. An empty table or an exception gives false.
        /// </summary>
        bool initialcheck(string s)
        {  
            try
            {
                foreach (System.Collections.DictionaryEntry d in systemInformationHashTable)
                {
                    if ((string.Compare("/localhost", s.ToLower(), true) == 0) && (string.Compare(d.Key.ToString().ToLower(), ("/" + System.Windows.Forms.SystemInformation.ComputerName).ToLower(), true) == 0))
                        return true;
                    else if ((string.Compare(("/" + System.Windows.Forms.SystemInformation.ComputerName).ToLower(), s.ToLower(), true) == 0) && (string.Compare(d.Key.ToString().ToLower(), "/localhost", true) == 0))
                        return true;
                    if (string.Compare(d.Key.ToString().ToLower(), s.ToLower(), true) == 0)
                        return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Connects to one server on a worker thread and updates the form through Invoke, running
        /// only when fewer than three servers are stored or a refresh is under way.
        /// connectionSuccess is set true on every path once done, including failures, so it marks
        /// that the attempt is complete rather than that it succeeded.
        /// </summary>
        public void ConnectingToServer()
        {
            try
            {
                if ((systemInformationHashTable.Count != 3) || refreshFlag)
                {
                    connectionSuccess = false;
                    statusImageForCustomService = false;
                    inConfigPage = false;
                    System.Management.ObjectQuery serviceQuery;
                    
                    // defaultservices holds 8 entries, and customservices starts empty.
                    systemDetails sd = new systemDetails();
                    sd.customservices = new LinkedList<string>();
                    sd.defaultservices = new int[8];
                                               
                    connection connect = new connection();
                    
                    // Credentials come from one of three places: the add-server dialog for a new
                    // server, the stored entry for serverRefreshing when refreshing one server, or
                    // temporarycache while the saved file is still being read. The blocks run in
                    // order, so when more than one applies the later one wins.
                    if (refreshFlag == false && readFinished == true)
                    {
                        sd.servername = loadserver.system.servername;
                        sd.domainname = loadserver.system.domainname;
                        sd.username = loadserver.system.username;
                        sd.password = loadserver.system.password;
                    }
                    if (refreshFlag == true && refreshingTheThreeServers == false)
                    {
                        sd.servername = ((systemDetails)systemInformationHashTable[serverRefreshing]).servername;
                        sd.domainname = ((systemDetails)systemInformationHashTable[serverRefreshing]).domainname;
                        sd.username = ((systemDetails)systemInformationHashTable[serverRefreshing]).username;
                        sd.password = ((systemDetails)systemInformationHashTable[serverRefreshing]).password;
                    }
                    if (readFinished == false)
                    {
                        sd.servername = temporarycache[0];
                        sd.domainname = temporarycache[1];
                        sd.username = temporarycache[2];
                        if (temporarycache[3] != "")
                        {
                            // A cached password goes through Decrypt except while
                            // refreshingTheThreeServers is set, when it is used as read; an empty
                            // one stays empty.
                            if (refreshingTheThreeServers == false)
                                sd.password = Decrypt(temporarycache[3]);
                            else if (refreshingTheThreeServers == true)
                                sd.password = temporarycache[3];
                        }
                        else
                        {
                            sd.password = "";
                        }
                    }



                    // Every service on the target is requested through the WMI class
                    // Win32_Service.
                    serviceQuery = new System.Management.ObjectQuery("Select * from Win32_Service");

                    returnValueFromConnection = connect.RemoteConnection(sd.servername, sd.domainname, sd.username, sd.password, serviceQuery);
                    // RemoteConnection reports success with the string "connectionSuccess",
                    // compared ignoring case; any other text is shown as the error.
                    if (string.Compare("connectionSuccess", returnValueFromConnection, true) == 0)
                    {
                        if (refreshFlag == false)
                        {
                            if (systemInformationHashTable.Count != 3)
                            {
                                // Both tables use the key "domain/server", and the service list is
                                // read from connection.svc after the call.
                                systemInformationHashTable.Add(sd.domainname + "/" + sd.servername, sd);
                                allServiceHashTable.Add(sd.domainname + "/" + sd.servername, connection.svc);
                                try
                                {
                                    string s = sd.domainname + "/" + sd.servername;
                                    // Both branches leave the new key last in serversInPosition.
                                    if (serversInPosition.Count != 0)
                                        serversInPosition.AddLast(s);
                                    else
                                        serversInPosition.AddFirst(s);
                                }
                                catch
                                {
                                    string s = sd.domainname + "/" + sd.servername;
                                    serversInPosition.AddLast(s);
                                }
                                // This runs on a worker thread, so the pages change through Invoke.
                                uiChangeOnSuccess showservicepage = delegate { noservicestomonitorpanel.Hide(); configurationpanel.Hide(); servicepanel.Show(); };
                                this.Invoke(showservicepage);
                                uiChangeOnSuccess uichangesuccess = ServerSelectionandChecking;
                                this.Invoke(uichangesuccess);
                            }
                        }
                        else
                        {

                            // Hashtable.Add throws on an existing key, so a refresh removes the
                            // old service list before adding the new one.
                            allServiceHashTable.Remove(sd.domainname + "/" + sd.servername);
                            allServiceHashTable.Add(sd.domainname + "/" + sd.servername, connection.svc);
                        }
                        // Refills the grids on the UI thread, then resets both sort key indices.
                        uiChangeOnSuccess uichange = AddingRemovingRows;
                        this.Invoke(uichange);
                        sortedKeyIndex = sortedDefaultKeyIndex = 0;
                        uiChangeOnSuccess showselectedserver = delegate
                        {
                            serverselectedinconfigpage.Text = GettingKeyForSelectedServer(focusedServer);
                            serverselectedinviewservicepage.Text = GettingKeyForSelectedServer(focusedServer);
                        };
                        this.Invoke(showselectedserver);
                        // Only a newly added server brings the custom services page forward; once
                        // the saved file has been read, that server is also written back through
                        // savingintofile.
                        if (refreshFlag == false)
                        {
                            uiChangeOnSuccess showcustomservices = ShowCustomServicePanelinFront;
                            this.Invoke(showcustomservices);
                            if (readFinished == true)
                                savingintofile(false);
                        }
                        connectionSuccess = true;
                    }
                    else
                    {
                        // connectionSuccess is set true here as well, telling waiting code the
                        // attempt has ended.
                        connectionSuccess = true;
                        // For a refresh, the status text names the failed server; the message box
                        // appears only when the user added the server.
                        if (refreshingTheThreeServers == true || refreshFlag == true)
                        {
                            connection.statustext = "Refresh Failed for server: " + sd.servername;
                            statusImageForCustomService = true;
                            ImageChanging();
                        }
                        uiChangeOnSuccess uichangef = ConnectionFailure;
                        this.Invoke(uichangef);
                        if (refreshingTheThreeServers == false && refreshFlag == false)
                            messagebox("Failed to connect: " + sd.servername + "\n\nError information: " + returnValueFromConnection);

                    }
                 
                    
                }
                else
                {
                    // Three servers are already stored and this isn't a refresh, so the attempt
                    // ends with the same limit message as addserver_click.
                    connectionSuccess = true;
                    uiChangeOnSuccess uichangef = ConnectionFailure;
                    this.Invoke(uichangef);
                    messagebox("Only 3 Servers can be monitored \n\n Please delete any previous server to monitor this server");
                }
            
            }
            catch (System.Exception)
            {
                // Any exception still marks the attempt finished and starts timer2 through
                // ConnectionFailure; an error during that is ignored.
                try
                {
                    connectionSuccess = true;
                    uiChangeOnSuccess uichangef = ConnectionFailure;
                    this.Invoke(uichangef);
                }
                catch
                { }
            }
           
        }
        /// <summary>
        /// This is invoked from the worker thread so that timer2 starts on the UI thread.
        /// </summary>
        void ConnectionFailure()
        {
            timer2.Start();
        }
        /// <summary>
        /// Runs its body only while tools.sdf is absent from the program folder, then creates that
        /// empty file, so it acts only until the file exists. If the file can't be created, the
        /// catch hides the error and the body runs again on a later call.
        /// </summary>
        void filecreation()
        {
            try
            {
                if (File.Exists(Application.StartupPath + "\\" + "tools.sdf") == false)
                {
                    // When the tools label still belongs to bottompanel and toolsinitialized is
                    // true, the label moves into the panel header, and the tools panel is sized
                    // and placed over backgroundpanel.
                    if (string.Compare(morefreetoolslabel.Parent.Name, "bottompanel") == 0 && toolsinitialized == true)
                        
                    {
                        ToolsHeaderPanel.Controls.Add(morefreetoolslabel);
                        morefreetoolslabel.Location = new Point(servicepanel.Width / 2 - morefreetoolslabel.Width / 2, 5);
                        morefreetoolspanel.Hide();
                        morefreetoolspanel.Show();
                        // The panel's top is the form height less the heights of bottompanel and
                        // backgroundpanel.
                        morefreetoolspanel.Location = new Point(backgroundpanel.Location.X, this.Height - (bottompanel.Height + backgroundpanel.Height));
                        morefreetoolspanel.Size = new Size(backgroundpanel.Width, backgroundpanel.Height);
                        morefreetoolslabel.Show();
                        downarrowpicturebox.Show();
                    }
                    else
                    {
                        try
                        {
                            // Otherwise the download page opens in the default browser; if that
                            // fails, a message tells the user where to download the tools.
                            System.Diagnostics.Process.Start("http://www.welrerel.example/free-software-download.html?plink=ws-m");
                        }
                        catch
                        {
                            messagebox("Please download free tools from http://www.welrerel.example/free-software-download.html");
                        }
                       
                    }
                    // Close releases the handle that File.Create returns, leaving an empty marker
                    // file.
                    File.Create(Application.StartupPath + "\\" + "tools.sdf").Close();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Shortens a status string that would overflow statuslabelstring, measured in its font,
        /// and ends it with "...". About 6 pixels per character are assumed, with 30 pixels of room
        /// for the dots: a text 60 pixels too wide gives m = 15, so 14 characters are removed and
        /// three dots added.
        /// </summary>
        string AppendingStatusString(string s)
        {
            try
            {
                System.Drawing.Graphics g = this.CreateGraphics();
                System.Drawing.SizeF size = g.MeasureString(s, statuslabelstring.Font);
                g.Dispose();
                if (Convert.ToInt32(size.Width) > statuslabelstring.Width)
                {
                    int m = (Convert.ToInt32(size.Width) - statuslabelstring.Width + 30) / 6;
                    for (int i = 0; i < m - 1; i++)
                        s = s.Remove(s.Length - 1);
                    for (int i = 0; i < 3; i++)
                        s = s.Insert(s.Length, ".");
                }
                return s;
            }
            catch
            {
                // If the string runs out of characters, Remove throws and the text shortened so
                // far is returned.
                return s;
            }
        }

        /// <summary>
        /// DoubleBuffered is a protected property, so it is set through reflection on the control's
        /// runtime type; any failure leaves the control as it was.
        /// </summary>
        public static void SetDoubleBuffered(System.Windows.Forms.Control control)
        {
            try
            {
                control.GetType().InvokeMember("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.SetProperty, null, control, new object[] { true });
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Refills both grids from focusedServer, sorts them and marks them sorted, selecting row 0
        /// only when not refreshing. An empty services grid throws on Rows[0], which
        /// AddingRemovingRows catches.
        /// </summary>
        void ClearingAddingDataGrid()
        {
            ClearAddRows(allservicedatagrid, focusedServer);
            ClearAddRows(customservicedatagrid, focusedServer);
            SortDataGrid();
            allServiceSorted = true;
            customServiceSorted = true;
            if (refreshFlag == false)
                allservicedatagrid.Rows[0].Selected = true;
        }

        /// <summary>
        /// Runs on the UI thread, invoked from ConnectingToServer. For a single-server refresh,
        /// focus moves to the refreshed server first so the grids show its new list; ImageChanging
        /// runs after the refill.
        /// </summary>
        void AddingRemovingRows()
        {
            try
            {
                if(refreshFlag==true && refreshingTheThreeServers==false)
                    focusedServer = serverRefreshing;
                ClearingAddingDataGrid();
                ImageChanging();
            }
            catch
            { }
        }
    }
}
