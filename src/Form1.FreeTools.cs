/*
 * Runs the sliding "more free tools" panel of the main form. It paints the panel's grey background
 * and a faint copy of originalimage, and it animates the Tools icons and ToolsLabel captions left
 * or right with timers. On each tick every entry shifts by one step, and entries that pass one
 * edge wrap around to the other. A tick stops its own timer and re-enables both arrows once the
 * watched tool reaches its target. Clicks elsewhere, the down arrow or a scroll failure start
 * panelclosetimer, and failures clear toolsinitialized, after which the header label opens a
 * download page instead of the panel.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;

namespace ServiceManager
{
    public partial class Form1 : Form
    {
        private void morefreetoolspanel_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // High-quality compositing and bicubic interpolation smooth the scaled, nearly
                // transparent image drawn below.
                e.Graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                e.Graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;
                e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                System.Drawing.Rectangle rect = new System.Drawing.Rectangle(0, 0, this.morefreetoolspanel.Width, this.morefreetoolspanel.Height);
                // Both gradient colours are the same grey, so this brush fills the rectangle with
                // one flat colour.
                System.Drawing.Drawing2D.LinearGradientBrush linearGradientBrush = new System.Drawing.Drawing2D.LinearGradientBrush(rect, Color.FromArgb(85, 85, 85), Color.FromArgb(85, 85, 85), System.Drawing.Drawing2D.LinearGradientMode.Vertical);
                e.Graphics.FillRectangle(linearGradientBrush, rect);
                linearGradientBrush.Dispose();
                // The border is sized from backgroundpanel, and the open handler gives this panel
                // backgroundpanel's size, so the two outlines match.
                using (Pen pen = new Pen(Color.FromArgb(175, 175, 175), 2.0f)) e.Graphics.DrawRectangle(pen, 1, 1, backgroundpanel.Width - 3, backgroundpanel.Height - 3);
                if (originalimage != null)
                {
                    temporaryimage = new Bitmap(backgroundpanel.Width, backgroundpanel.Height);
                    ImageAttributes imageAttributes = new ImageAttributes();
                    Graphics temporaryimagegraphics = Graphics.FromImage(temporaryimage);
                    // This is the identity matrix except the alpha row, which scales each pixel's
                    // alpha to 3%, so an opaque pixel (alpha 255) ends up near 7.65 and the image
                    // shows only as a faint watermark.
                    float[][] colorMatrixElements ={
                                new float[]{1,0,0,0,0},
                                new float[]{0,1,0,0,0},
                                new float[]{0,0,1,0,0},
                                new float[]{0,0,0,0.03f,0},
                                new float[]{0,0,0,0,1}
                                };
                    ColorMatrix colorMatrix = new ColorMatrix(colorMatrixElements);
                    imageAttributes.SetColorMatrix(colorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
                    // The source image is stretched onto the panel's own Graphics, and the target
                    // rectangle takes its size from temporaryimage, which is backgroundpanel's
                    // size.
                    e.Graphics.DrawImage(originalimage, new Rectangle(0, 0, temporaryimage.Width, temporaryimage.Height), 0, 0, originalimage.Width, originalimage.Height, GraphicsUnit.Pixel, imageAttributes);
                    temporaryimagegraphics.Dispose();
                    imageAttributes.Dispose();
                    temporaryimage.Dispose();
                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Walks startlocationarray in index order and returns the first element not below x, plus
        /// 20 when it equals x, or 0 when none qualifies; with {10,110,210}, x=50 gives 110, x=110
        /// gives 130 and x=300 gives 0.
        /// </summary>
        private int getnearestlargenumberinarray(int x)
        {
            for (int i = 0; i < startlocationarray.Length; i++)
            {
                if (startlocationarray[i] >= x) { if (startlocationarray[i] != x) { return startlocationarray[i]; } else { return startlocationarray[i] + 20; } }
            }
            return 0;
        }
        private void locationtimer_Tick(object sender, EventArgs e)
        {
        }
        private void leftscrolltimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Pads toolscount up to a multiple of three: 7 tools gives 7%3=1, so 2 padding
                // slots. Index toolscount+nulltoolscount is one extra trailing entry, so the loop
                // covers indices 0 to 9.
                int nulltoolscount = toolscount % 3;
                if (nulltoolscount != 0) { nulltoolscount = 3 - nulltoolscount; }
                // Scrolling continues while the tool at ThirdPositionFreeTool still lies right of
                // the first start position.
                if (Tools[ThirdPositionFreeTool].Bounds.Left > startlocationarray[0])
                {
                    for (int i = 0; i < toolscount + nulltoolscount + 1; i++)
                    {
                        try
                        {
                            // Each tick moves by (start[3]-start[0])/divisor with integer
                            // division; with start[0]=10, start[3]=310 and divisor 10 that is 30
                            // pixels.
                            Tools[i].Location = new Point(Tools[i].Location.X - (startlocationarray[3] - startlocationarray[0]) / divisor, Tools[i].Location.Y);
                            ToolsLabel[i].Location = new Point(ToolsLabel[i].Location.X - (startlocationarray[3] - startlocationarray[0]) / divisor, ToolsLabel[i].Location.Y);
                        }
                        catch { }
                        if (i != nulltoolscount + toolscount)
                        {
                            // An ordinary entry wraps once it is a full slot width
                            // (start[1]-start[0]) left of the first start position.
                            if ((Tools[i].Bounds.Left) <= (startlocationarray[0] - (startlocationarray[1] - startlocationarray[0])))
                            {
                                if (i == 0)
                                {
                                    // Entry 0 is placed after the trailing entry, which has not
                                    // yet moved this pass; subtracting one step keeps their gap at
                                    // exactly start[3]-start[0] once the trailing entry moves
                                    // later in the loop.
                                    Tools[i].Location = new Point(Tools[nulltoolscount + toolscount].Location.X + (startlocationarray[3] - startlocationarray[0]) - (startlocationarray[3] - startlocationarray[0]) / divisor, Tools[0].Location.Y);
                                    ToolsLabel[i].Location = new Point(Tools[i].Location.X, ToolsLabel[0].Location.Y);
                                }
                                else
                                {
                                    try
                                    {
                                        // Other entries follow their predecessor, already moved or
                                        // wrapped this pass, by one slot width.
                                        Tools[i].Location = new Point(Tools[i - 1].Location.X + (startlocationarray[1] - startlocationarray[0]), Tools[0].Location.Y);
                                        ToolsLabel[i].Location = new Point(Tools[i].Location.X, ToolsLabel[0].Location.Y);
                                    }
                                    catch { }
                                }
                            }
                        }
                        if (i == nulltoolscount + toolscount)
                        {
                            // The trailing entry waits until it is a whole span left before
                            // wrapping, and only its icon is repositioned.
                            if ((Tools[i].Bounds.Left) <= (startlocationarray[0] - (startlocationarray[3] - startlocationarray[0])))
                            {
                                try
                                {
                                    Tools[i].Location = new Point(Tools[i - 1].Location.X + (startlocationarray[1] - startlocationarray[0]), Tools[0].Location.Y);
                                }
                                catch { }
                            }
                        }
                    }
                }
                else
                {
                    // Re-enabling both arrows here lets the user request the next scroll only
                    // after this one finishes.
                    rightarrow.Enabled = true;
                    leftarrow.Enabled = true;
                    leftscrolltimer.Stop();
                }
            }
            catch
            {
                // Any failure closes the panel and clears toolsinitialized, so the next
                // header-label click opens the download page.
                panelclosetimer.Start();
                toolsinitialized = false;
            }
        }
        /// <summary>
        /// Mirrors the left scroll, but it has no outer handler, so an exception outside the inner
        /// catches reaches the timer's caller.
        /// </summary>
        private void rightscrolltimer_Tick(object sender, EventArgs e)
        {
            int nulltoolscount = toolscount % 3;
            if (nulltoolscount != 0) { nulltoolscount = 3 - nulltoolscount; }
            // Continues while the first-position tool's right edge is left of endlocationarray[2]
            // or sits exactly on the last end position. That index comes from startlocationarray's
            // length, so both arrays are read as the same length.
            if (Tools[FirstPositionFreeTool].Bounds.Right < endlocationarray[2] || Tools[FirstPositionFreeTool].Bounds.Right == endlocationarray[startlocationarray.Length - 1])
            {
                for (int i = 0; i < toolscount + nulltoolscount + 1; i++)
                {
                    // Unlike the left scroll, wrapping is tested before this tick's move. Entries
                    // whose right edge has reached the last end position jump to the left side.
                    if (Tools[i].Bounds.Right >= endlocationarray[startlocationarray.Length - 1])
                    {
                        if (i == toolscount + nulltoolscount)
                        {
                            // The trailing entry is placed one full span left of the first start
                            // position, matching the threshold at which the left scroll wraps it.
                            Tools[i].Location = new Point(startlocationarray[0] - (startlocationarray[3] - startlocationarray[0]), Tools[0].Location.Y);
                        }
                        else
                        {
                            try
                            {
                                // The entry is placed one slot width left of entry i+1 as it
                                // stands before that entry's own move. Both then shift by the same
                                // step, so the gap holds.
                                Tools[i].Location = new Point(Tools[i + 1].Location.X - (startlocationarray[1] - startlocationarray[0]), Tools[0].Location.Y);
                                ToolsLabel[i].Location = new Point(Tools[i].Location.X, ToolsLabel[0].Location.Y);
                            }
                            catch { }
                        }
                    }
                    try
                    {
                        Tools[i].Location = new Point(Tools[i].Location.X + (startlocationarray[3] - startlocationarray[0]) / divisor, Tools[i].Location.Y);
                        ToolsLabel[i].Location = new Point(ToolsLabel[i].Location.X + (startlocationarray[3] - startlocationarray[0]) / divisor, ToolsLabel[i].Location.Y);
                    }
                    catch { }
                }
            }
            else
            {
                rightarrow.Enabled = true;
                leftarrow.Enabled = true;
                rightscrolltimer.Stop();
            }
        }
        private void morefreetoolslabel_Click(object sender, EventArgs e)
        {
            try
            {
                // The label starts in bottompanel. Adding it to ToolsHeaderPanel reparents it, so
                // a later click while initialized matches neither branch.
                if (string.Compare(morefreetoolslabel.Parent.Name, "bottompanel") == 0 && toolsinitialized)
                {
                    ToolsHeaderPanel.Controls.Add(morefreetoolslabel);
                    morefreetoolslabel.Location = new Point((ToolsHeaderPanel.Width / 2) - (morefreetoolslabel.Width / 2), 5);
                    morefreetoolspanel.Hide();
                    morefreetoolspanel.Show();
                    // The Y position puts the panel's bottom on top of bottompanel: a 600 form, 40
                    // bottompanel and 200 backgroundpanel give Y=360, so the bottom is at 560.
                    morefreetoolspanel.Location = new Point(backgroundpanel.Location.X, (this.Height - (bottompanel.Height + backgroundpanel.Height)));
                    morefreetoolspanel.Size = new Size(backgroundpanel.Width, backgroundpanel.Height);
                    downarrowpicturebox.Show();
                }
                else if (!toolsinitialized)
                {
                    // Opens the download page in the default browser, or shows its address in a
                    // message if launching fails.
                    try { Process.Start("http://www.tools-vendor.example/free-software-download.html?plink=ws-m"); } catch { messagebox("Please download free tools from http://www.tools-vendor.example/free-software-download.html"); }
                }
            }
            catch
            {
                // Any failure while opening the panel marks the tools uninitialized and falls back
                // to the download page.
                toolsinitialized = false;
                try { Process.Start("http://www.tools-vendor.example/free-software-download.html?plink=ws-m"); } catch { messagebox("Please download free tools from http://www.tools-vendor.example/free-software-download.html"); }
            }
        }
        private void openingtimer_Tick(object sender, EventArgs e)
        {
            // openingtimerint must start at 0, so filecreation runs on the first tick only and the
            // second tick stops the timer.
            if (openingtimerint == 0)
            {
                openingtimerint++;
                filecreation();
            }
            else
            {
                openingtimer.Stop();
            }
        }
        /// <summary>
        /// Clicking any of these form areas closes the panel only while it is showing.
        /// </summary>
        private void noservicestomonitorpanel_Click(object sender, EventArgs e)
        {
            try
            {
                if (morefreetoolspanel.Visible)
                {
                    panelclosetimer.Start();
                }
            }
            catch { }
        }
        private void servicepanel_Click(object sender, EventArgs e)
        {
            try
            {
                if (morefreetoolspanel.Visible)
                {
                    panelclosetimer.Start();
                }
            }
            catch { }
        }
        /// <summary>
        /// Leave fires when focus moves out of the panel, which also closes it.
        /// </summary>
        private void morefreetoolspanel_Leave(object sender, EventArgs e)
        {
            try
            {
                if (morefreetoolspanel.Visible)
                {
                    panelclosetimer.Start();
                }
            }
            catch { }
        }
        private void configurationpanel_Click(object sender, EventArgs e)
        {
            try
            {
                if (morefreetoolspanel.Visible)
                {
                    panelclosetimer.Start();
                }
            }
            catch { }
        }
        private void downarrowpicturebox_Paint(object sender, PaintEventArgs e)
        {
            // The rectangle starts at y=-1 and spans the full height, so its top edge falls
            // outside the control and only the sides and bottom show.
            using (Pen pen = new Pen(Color.FromArgb(200, 200, 200))) e.Graphics.DrawRectangle(pen, 1, -1, downarrowpicturebox.Width - 2, downarrowpicturebox.Height);
        }
        private void downarrowpicturebox_Click(object sender, EventArgs e)
        {
            try
            {
                panelclosetimer.Start();
            }
            catch
            {
                // A failure to start the close timer leaves the panel open but marks the tools
                // uninitialized.
                toolsinitialized = false;
            }
        }
        private void communityPicBox_Click(object sender, EventArgs e)
        {
            try
            {
                // Only Win32Exception, raised when the browser cannot be launched, is turned into
                // a message; any other exception propagates.
                Process.Start("https://community.tools-vendor.example/?plink=ws-m");
            }
            catch (Win32Exception)
            {
                messagebox("\r\nError in launching the Internet");
            }
        }
        private void communityPicBox_MouseDown(object sender, MouseEventArgs e)
        {
            // MouseDown and MouseLeave restore the normal image, while MouseHover shows the hover
            // image once the pointer rests.
            communityPicBox.Image = global::ServiceManager.Properties.Resources.community;
        }
        private void communityPicBox_MouseHover(object sender, EventArgs e)
        {
            communityPicBox.Image = global::ServiceManager.Properties.Resources.Community_Hover;
        }
        private void communityPicBox_MouseLeave(object sender, EventArgs e)
        {
            communityPicBox.Image = global::ServiceManager.Properties.Resources.community;
        }
        protected override void Dispose(bool disposing)
        {
            try
            {
                // Releases designer-created components before the base form disposes, and swallows
                // any exception thrown during either step.
                if (disposing && components != null)
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
            catch (Exception) { }
        }
    }
}
