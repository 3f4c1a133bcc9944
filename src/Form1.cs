/*
 * Builds the main service-monitor window: it styles the two service grids, prepares three hidden
 * server slots for the configuration and service pages, and assembles a scrolling panel of other
 * free tools. The tool list comes from a .resources file. A local marker file older than about
 * fifteen days triggers a fresh download, ReadToolsResources then fills the name and image arrays
 * and sets toolscount, and the constructor lays out one picture and one label per tool in rows of
 * three, padded with empty slots and closed by a new-tools picture. The recorded slot positions
 * also set the step of the two scroll timers.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Threading;
using System.IO;
using System.Management;
using System.Net;
using System.Resources;
using Microsoft.Win32;

namespace ServiceManager
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Static tables shared through the Form1 type rather than one instance; the constructor
        /// replaces them with new empty tables each time a form is built.
        /// </summary>
        public static System.Collections.Hashtable systemInformationHashTable;
        public static System.Collections.Hashtable allServiceHashTable;
        public static System.Collections.Hashtable initialDefaultService;
        LinkedList<string> serversInPosition = new LinkedList<string>();
        bool allServiceDataGridSelected;
        int keyPressTimerTicks = 0;
        string[] refreshTextArray;
        static int sortedKeyIndex = 0;
        public static int selectedRow;
        public string[] temporarycache;
        Size labelsize;
        public static int displayedRowIndex;
        static string focusedServer;
        bool lastKey = false;
        int countForSearch = 0;
        string serverRefreshing;
        private string serverloading;
        int initialKeyIndex = 0;
        bool statusImageForCustomService;
        public bool imagetaken = false;
        bool drag = false;
        int mousex, mousey;
        bool inConfigPage;
        public static string keySelectedServer;
        int countForTimer2 = 0;
        float countForvariation;
        public string returnValueFromConnection;
        /// <summary>
        /// Win32 call that returns the handle of the window currently in the foreground.
        /// </summary>
        [DllImport("User32.dll")]
        public static extern IntPtr GetForegroundWindow();
        bool allServiceSorted = true;
        bool customServiceSorted = true;
        bool customServiceSelected = false;
        TableLayoutPanelCellPosition t;
        public AutoCompleteStringCollection au;
        /// <summary>
        /// Fixed at five entries each, independent of the three server slots created in the
        /// constructor.
        /// </summary>
        public Label[] tableLabels = new Label[5];
        public PictureBox[] tableImage = new PictureBox[5];
        bool allServiceSelected = true;
        public Thread connectToServer;
        public bool sendingFromUser = true;
        Bitmap originalimage;
        Bitmap temporaryimage;
        float colorfactor;
        public Color[] blendcolor;
        bool leftarrowmousedown = false, leftarrowmousehover = false, rightarrowmousehover = false, rightarrowmousedown = false, toolmousehover = false;
        /// <summary>
        /// Paired with FirstPositionFreeTool; both start at zero and are not changed in the
        /// constructor.
        /// </summary>
        int ThirdPositionFreeTool = 0, FirstPositionFreeTool = 0;
        /// <summary>
        /// Left and right edges of each tool slot, in slot order. Slots at index toolscount and
        /// above are filled by stepping one column width past the previous slot, so these arrays
        /// reach three entries beyond the picture array.
        /// </summary>
        int[] startlocationarray, endlocationarray;
        int[] intermediatecolor = new int[3];
        int[] intermediatecolor2 = new int[3];
        int hoveredtoolx, hoveredtoolindex;
        /// <summary>
        /// Set by ReadToolsResources to the number of tool entries that loaded with an image. Zero
        /// means no tools panel is built.
        /// </summary>
        int toolscount = 0;
        /// <summary>
        /// Parallel arrays filled by ReadToolsResources. Each string is "name+id", and the name
        /// part is also the key of the tool's image resource.
        /// </summary>
        Image[] MoreFreeToolsImageArray;
        string[] MoreFreeToolsStringArray;
        /// <summary>
        /// Text of the "newtools" resource entry, or null when the file has none. The constructor
        /// passes it to ShufflingArray only when it is set.
        /// </summary>
        string latestTool = null;
        /// <summary>
        /// Set to true only when a downloaded tool file that is not empty and differs in size from
        /// the bundled one produced at least one tool.
        /// </summary>
        bool latesttoolupdated = false;
        /// <summary>
        /// True only after the whole tools panel has been built. Any exception during setup leaves
        /// it false.
        /// </summary>
        bool toolsinitialized;
        int morefreetoolspanellocation = 0;
        bool toolmoving = false;
        int openingtimerint = 0;
        int sizeofthepanel;
        /// <summary>
        /// Step count used to scale the scroll timer intervals. It stays zero until the constructor
        /// computes it from the slot spacing.
        /// </summary>
        int divisor = 0;
        System.ComponentModel.IContainer components;
        Panel[] configurePageServer;
        Label[] configurePageServerLabel;
        PictureBox[] configurePageServerDelete;
        PictureBox[] configurePageServerPicture;
        Panel[] servicePageServer;
        Label[] servicePageServerLabel;
        PictureBox[] servicePageServerPicture;
        transparentpanel servicepanel;
        transparentpanel configurationpanel;
        Label monitorlabel;
        CheckBox sharepoint;
        CheckBox telnet;
        CheckBox wmi;
        CheckBox dhcp;
        CheckBox mysql;
        CheckBox mssql;
        CheckBox exchange;
        DataGridView allservicedatagrid;
        DataGridView customservicedatagrid;
        Image redStatus;
        Image greenStatus;
        Image smallgreenstatus;
        Image smallredstatus;
        Image serverIcon;
        Image serverOpen;
        Image serverDeleteIcon;
        Image deleteImage;
        Image configure_normal;
        Image configure_mousehover;
        Image configure_click;
        ToolTip toolTip1;
        DataGridViewTextBoxColumn allservicename;
        DataGridViewTextBoxColumn allservicedescription;
        DataGridViewTextBoxColumn allservicestatus;
        DataGridViewTextBoxColumn allservicestartup;
        DataGridViewTextBoxColumn allservicelogon;
        transparentpanel noservicestomonitorpanel;
        TabPage tabPage8;
        TabPage tabPage9;
        Panel defaultservicespanel;
        Panel custompanel;
        Panel statuspanel;
        Label statuslabelstring;
        System.Windows.Forms.Timer timer1;
        TableLayoutPanel tableLayoutPanel1;
        Panel toppanel;
        Panel allservicepanel;
        Panel customservicepanel;
        Panel tabcontrol2panel;
        Panel savepanel;
        Panel mainpanel;
        Panel customserviceaddbutton;
        Label label3;
        Panel viewcustomservicepanel;
        Panel viewallservicepanel;
        Label label4;
        Label viewcustomservicespanel;
        Label label2;
        Panel textpanel;
        Label label5;
        PictureBox pictureBox1;
        Panel nocustomservices;
        Label label6;
        Label serverselectedinconfigpage;
        Label serverselectedinviewservicepage;
        Label serverlist;
        Label serverlist1;
        Label freeservicemonitoringtool;
        LinkLabel linkLabel2;
        LinkLabel linkLabel1;
        Label betweensupportandfeedback;
        PictureBox pictureBox2;
        System.Windows.Forms.Timer timer2;
        PictureBox close;
        PictureBox help;
        PictureBox minimise;
        Panel bottompanel;
        Panel nocustomservice;
        Label label1;
        PictureBox configuresettings;
        PictureBox viewservices;
        PictureBox addserver;
        DataGridViewImageColumn customstatusindicator;
        DataGridViewTextBoxColumn customservicename;
        DataGridViewTextBoxColumn customdescription;
        DataGridViewTextBoxColumn customstatus;
        DataGridViewTextBoxColumn StartupType;
        Label RefreshInterval;
        System.Windows.Forms.Timer refreshtimer;
        Label min;
        TextBox refreshtextbox;
        Panel refreshtextpanel;
        PictureBox refresh;
        ComboBox customservicetextbox;
        Panel iconpanel;
        System.Windows.Forms.Timer keypresstimer;
        Label viewserviceslabel;
        Label settingslabel;
        ContextMenuStrip contextMenuStrip1;
        ToolStripMenuItem configureToolStripMenuItem;
        ContextMenuStrip contextMenuStrip2;
        ToolStripMenuItem toolStripMenuItem1;
        transparentpanel morefreetoolspanel;
        transparentpanel backgroundpanel;
        System.Windows.Forms.Timer panelclosetimer;
        transparentpicturebox[] Tools;
        transparentlabel[] ToolsLabel;
        transparentpanel ToolsPanel;
        transparentpanel ToolsHeaderPanel;
        transparentpicturebox leftarrow;
        transparentpicturebox rightarrow;
        System.Windows.Forms.Timer leftscrolltimer;
        System.Windows.Forms.Timer locationtimer;
        System.Windows.Forms.Timer rightscrolltimer;
        Label morefreetoolslabel;
        Label morefreetoolscloselabel;
        System.Windows.Forms.Timer openingtimer;
        Label downarrowpicturebox;
        PictureBox communityPicBox;
        Label changeSettingsForServerLabel;
        public static string[] paramtersForConfigureService = new string[6];
        public static bool connectionSuccess;
        public static bool readFinished;
        public static bool refreshFlag;
        bool refreshingTheThreeServers;
        static int sortedDefaultKeyIndex = 0;
        int nonSortedKeyIndex = -1, nonSortedDefaultKeyIndex = -1;
        // DES key and IV of the passwords saved in sd.sdf.
        static byte[] bytes = { 83, 118, 99, 77, 111, 110, 75, 121 };

        /// <summary>
        /// Order matters here: controls must exist from InitializeComponent before the images,
        /// sizes and grid settings below can be applied to them. The tools panel is built last
        /// because it reads backgroundpanel's final size.
        /// </summary>
        public Form1()
        {
            // Turns off the cross-thread check, so other threads can touch these controls without
            // raising an exception.
            Control.CheckForIllegalCrossThreadCalls = false;
            InitializeComponent();
            InitializeImage();
            setsize();
            DoubleBufferingControls();
            systemInformationHashTable = new Hashtable();
            allServiceHashTable = new Hashtable();
            initialDefaultService = new Hashtable();
            allservicedatagrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            allservicedatagrid.DefaultCellStyle.WrapMode = DataGridViewTriState.False;
            allservicedatagrid.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.False;

            customservicedatagrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            customservicedatagrid.DefaultCellStyle.WrapMode = DataGridViewTriState.False;
            customservicedatagrid.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.False;

            // Hides the first and fifth columns of the custom-service grid while keeping their
            // cells in the grid.
            customservicedatagrid.Columns[0].Visible = false;
            customservicedatagrid.Columns[4].Visible = false;
            customservicedatagrid.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            allservicedatagrid.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            au = new AutoCompleteStringCollection();
            customservicetextbox.AutoCompleteMode = AutoCompleteMode.Suggest;
            customservicetextbox.AutoCompleteCustomSource = au;
            // Each page gets exactly three server slots, and every control array holds one entry
            // per slot.
            configurePageServer = new Panel[3];
            configurePageServerDelete = new PictureBox[3];
            configurePageServerLabel = new Label[3];
            configurePageServerPicture = new PictureBox[3];
            servicePageServer = new Panel[3];
            servicePageServerLabel = new Label[3];
            servicePageServerPicture = new PictureBox[3];

            // Creates every slot up front with an empty name and hides it, so later code can fill
            // in and show a slot instead of creating controls.
            for (int i = 0; i < configurePageServer.Length; i++)
            {
                ConfigurePageServerAddition(i, "");
                configurePageServer[i].Hide();
            }

            for (int i = 0; i < servicePageServer.Length; i++)
            {
                ServicePageServerAddition(i, "");
                servicePageServer[i].Hide();
            }
            try
            {
                // The last-write time of tools.sdf marks when the tool list was last checked. When
                // no such file exists, nothing is deleted or downloaded.
                if (System.IO.File.Exists(Application.StartupPath + "\\tools.sdf"))
                {
                    FileInfo f = new FileInfo(Application.StartupPath + "\\tools.sdf");
                    DateTime t = f.CreationTime;
                    DateTime t1 = f.LastWriteTime;
                    bool moredays = false;
                    int day = 0;
                    // Works out the day of the month that falls fifteen days after the last write.
                    // Written on the 10th, the cutoff is the 25th of the same month. Written on
                    // the 20th of a 30-day month, 20+15 overflows the month, so the cutoff becomes
                    // 15-(30-20) = the 5th and moredays marks it as next month.
                    if (t1.Day + 15 <= System.DateTime.DaysInMonth(t1.Year, t1.Month))
                    {
                        day = t1.Day + 15;
                        moredays = false;
                    }
                    else
                    {
                        day = 15 - (System.DateTime.DaysInMonth(t1.Year, t1.Month) - t1.Day);

                        moredays = true;
                    }
                    // True once the current date reaches or passes that cutoff, including any
                    // later month or year. In that case the marker file is removed and a fresh
                    // tool resource file is downloaded next to the program.
                    if ((DateTime.Now.Day >= day && moredays == false && DateTime.Now.Month == t1.Month && DateTime.Now.Year == t1.Year) || (DateTime.Now.Day >= day && moredays == true && DateTime.Now.Month == t1.Month + 1 && DateTime.Now.Year == t1.Year) || (moredays == false && DateTime.Now.Month > t1.Month && DateTime.Now.Year == t1.Year) || (moredays == false && DateTime.Now.Month == 1 && DateTime.Now.Year == t1.Year + 1) || (DateTime.Now.Month > t1.Month + 1 && DateTime.Now.Year == t1.Year) || (DateTime.Now.Day >= day && moredays == true && DateTime.Now.Month == 1 && DateTime.Now.Year == t1.Year + 1) || (DateTime.Now.Month > 1 && DateTime.Now.Year == t1.Year + 1) || DateTime.Now.Year > t1.Year + 1)
                    {
                        System.IO.File.Delete(Application.StartupPath + "\\tools.sdf");
                        WebClient webclient = new WebClient();
                        webclient.DownloadFile("https://www.freetools.example/products/mibbrowser-free-tool/tools.resources", Application.StartupPath + "\\newresources.resources");
                    }
                    else
                    {
                        latesttoolupdated = false;
                    }
                }
            }
            catch
            {
            }
            try
            {
                if (System.IO.File.Exists(Application.StartupPath + "\\newresources.resources"))
                {
                    try
                    {
                        FileInfo f1 = new FileInfo(Application.StartupPath + "\\newresources.resources");
                        FileInfo f2 = new FileInfo(Application.StartupPath + "\\tools.resources");
                        // Passes the path without its .resources extension, because the file-based
                        // resource manager adds the extension itself.
                        ReadToolsResources(Application.StartupPath + "\\newresources");
                        if (latestTool != null)
                        {
                            ShufflingArray(latestTool, false);
                        }
                        // Compares only the file lengths against the bundled tools.resources, so a
                        // new file that happens to be the same size does not count as updated.
                        if (f1.Length != 0 && f2.Length != f1.Length && toolscount != 0)
                        {
                            latesttoolupdated = true;
                        }
                    }
                    catch
                    {
                    }
                }
                // Fallback when the downloaded file is missing or yields no tools: copy the
                // bundled tools.resources over newresources.resources and read that instead.
                if (toolscount == 0)
                {
                    System.GC.Collect();
                    System.IO.File.Copy(Application.StartupPath + "\\tools.resources", Application.StartupPath + "\\newresources.resources", true);
                    ReadToolsResources(Application.StartupPath + "\\newresources");
                    if (latestTool != null)
                    {
                        ShufflingArray(latestTool, false);
                    }
                }
                if (toolscount != 0)
                {
                    // Pads the tool count up to a multiple of three, so every row of the panel is
                    // full. Seven tools give addimages = 2 and nine slots.
                    int addimages = toolscount % 3;
                    if (addimages != 0)
                    {
                        addimages = 3 - addimages;
                    }
                    // The extra slot at index toolscount + addimages holds the trailing new-tools
                    // picture. For seven tools that is index 9 of 10.
                    Tools = new transparentpicturebox[toolscount + addimages + 1];
                    ToolsLabel = new transparentlabel[toolscount];
                    startlocationarray = new int[toolscount + addimages + 3];
                    endlocationarray = new int[toolscount + addimages + 3];
                    ToolsPanel = new transparentpanel();
                    ToolsPanel.BackColor = Color.Transparent;
                    ToolsPanel.Size = new Size(backgroundpanel.Width - 40, backgroundpanel.Height - 20);
                    ToolsPanel.Location = new Point((backgroundpanel.Width - ToolsPanel.Size.Width) / 2, 40);

                    ToolsPanel.Paint += new PaintEventHandler(ToolsPanel_Paint);
                    ToolsHeaderPanel = new transparentpanel();
                    ToolsHeaderPanel.BackColor = Color.FromArgb(75, 75, 75);
                    ToolsHeaderPanel.Location = new Point(4, 4);
                    ToolsHeaderPanel.Size = new Size(backgroundpanel.Width - 8, 25);
                    for (int i = 0; i < toolscount + addimages; i++)
                    {
                        Tools[i] = new transparentpicturebox();
                        Tools[i].Size = new Size(100, 75);
                        // s is the column pitch, one third of the panel width less 80. The x
                        // expression centres three 100-pixel pictures with two gaps of s - 100
                        // between them, and then moves s pixels for each later slot.
                        int s = (backgroundpanel.Width - 80) / 3;
                        int sp = backgroundpanel.Height - ToolsHeaderPanel.Height - Tools[i].Size.Height - 40;
                        Tools[i].Location = new Point((ToolsPanel.Width - (300 + 2 * (s - Tools[0].Size.Width))) / 2 + s * i, sp / 2);
                        Tools[i].SizeMode = PictureBoxSizeMode.StretchImage;
                        startlocationarray[i] = Tools[i].Bounds.Left;
                        endlocationarray[i] = Tools[i].Bounds.Right;

                        // Real tools get an image and a caption. Padding slots keep an empty
                        // picture and no label, and their ToolsLabel entry stays null.
                        if ((addimages == 0) || i < toolscount)
                        {

                            Tools[i].Image = MoreFreeToolsImageArray[i];
                            ToolsLabel[i] = new transparentlabel();
                            ToolsLabel[i].AutoSize = false;
                            ToolsLabel[i].Size = new Size(100, 75);
                            ToolsLabel[i].Location = new Point((ToolsPanel.Width - (300 + 2 * (s - Tools[0].Size.Width))) / 2 + s * i, Tools[i].Bounds.Bottom + 10);
                            ToolsLabel[i].ForeColor = Color.WhiteSmoke;
                            ToolsLabel[i].Font = new Font("Trebuchet MS", 7, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                            ToolsLabel[i].TextAlign = ContentAlignment.TopCenter;
                            // The caption uses the part before '+'. The part after it, with "ft"
                            // replaced by "wsm", is kept in the picture's AccessibleName.
                            string[] arraytext = MoreFreeToolsStringArray[i].Split('+');
                            ToolsLabel[i].Text = arraytext[0];
                            ToolsLabel[i].Name = i.ToString();
                            ToolsLabel[i].MouseEnter += new EventHandler(ToolsLabel_MouseEnter);
                            ToolsLabel[i].MouseLeave += new EventHandler(ToolsLabel_MouseLeave);
                            ToolsLabel[i].MouseClick += new MouseEventHandler(Toolslabel_MouseClick);
                            // This moves the label again, to the slot's recorded left edge just
                            // below the picture, in place of the location set a few lines above.
                            ToolsLabel[i].Location = new Point(startlocationarray[i], Tools[i].Bounds.Bottom + 5);
                            Tools[i].AccessibleName = arraytext[1].Replace("ft", "wsm");
                            ToolsPanel.Controls.Add(ToolsLabel[i]);
                        }
                        else
                        {
                            Tools[i].Image = null;
                        }
                        Tools[i].Name = i.ToString();
                        Tools[i].MouseEnter += new EventHandler(Tools_MouseEnter);
                        Tools[i].MouseLeave += new EventHandler(Tools_MouseLeave);
                        Tools[i].MouseClick += new MouseEventHandler(Tools_MouseClick);
                        // Lifts each picture 10 pixels and pins its x to the recorded slot start.
                        Tools[i].Location = new Point(startlocationarray[i], Tools[i].Location.Y - 10);
                        ToolsPanel.Controls.Add(Tools[i]);

                    }
                    int temporaryrem = toolscount % 3;
                    int midmove = (backgroundpanel.Width - 80) / 3;
                    Tools[toolscount + addimages] = new transparentpicturebox();
                    // A form height of exactly 650 selects the picture drawn for that size at
                    // natural size. Any other height uses the second picture, stretched.
                    if (this.Height == 650)
                    {
                        Tools[toolscount + addimages].Image = ServiceManager.Properties.Resources.newtoolspicture;
                        Tools[toolscount + addimages].SizeMode = PictureBoxSizeMode.Normal;
                    }
                    else
                    {
                        Tools[toolscount + addimages].Image = ServiceManager.Properties.Resources.newtoolspicture1;
                        Tools[toolscount + addimages].SizeMode = PictureBoxSizeMode.StretchImage;
                    }
                    // The picture is two column pitches plus 100 pixels wide, so it covers three
                    // columns.
                    Tools[toolscount + addimages].Size = new Size(2 * midmove + 100, 75);
                    Tools[toolscount + addimages].Name = (toolscount + addimages).ToString();
                    Tools[toolscount + addimages].MouseClick += new MouseEventHandler(newtoolspicture_MouseClick);
                    Tools[toolscount + addimages].MouseMove += new MouseEventHandler(newtoolspicture_MouseMove);
                    ToolsPanel.Controls.Add(Tools[toolscount + addimages]);
                    int spm = backgroundpanel.Height - ToolsHeaderPanel.Height - Tools[toolscount - 1].Size.Height - 40;
                    // Puts the new-tools picture in the column just after the padded rows. With
                    // seven tools (remainder 1) it starts at column 7 + 2 = 9; with six tools it
                    // starts at column 6.
                    if (temporaryrem != 0)
                    {
                        Tools[toolscount + addimages].Location = new Point((ToolsPanel.Width - (300 + 2 * (midmove - Tools[toolscount - 1].Size.Width))) / 2 + midmove * (toolscount + (3 - temporaryrem)), spm / 2);
                    }
                    else
                    {
                        Tools[toolscount + addimages].Location = new Point((ToolsPanel.Width - (300 + 2 * (midmove - Tools[toolscount - 1].Size.Width))) / 2 + midmove * toolscount, spm / 2);
                    }
                    // Extends the start and end arrays by stepping one column pitch from the
                    // previous slot, covering the padding slots, the new-tools picture and two
                    // more positions.
                    for (int j = 0; j < startlocationarray.Length - toolscount; j++)
                    {
                        startlocationarray[toolscount + j] = startlocationarray[toolscount + j - 1] + midmove;
                        endlocationarray[toolscount + j] = endlocationarray[toolscount + j - 1] + midmove;
                    }
                    morefreetoolspanel.Controls.Add(ToolsPanel);
                    morefreetoolspanel.Controls.Add(ToolsHeaderPanel);
                    morefreetoolscloselabel = new Label();
                    morefreetoolscloselabel.AutoSize = false;
                    morefreetoolscloselabel.ForeColor = Color.White;
                    morefreetoolscloselabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    morefreetoolscloselabel.Text = "X";
                    morefreetoolscloselabel.Size = new Size(15, 20);
                    morefreetoolscloselabel.Location = new Point(ToolsHeaderPanel.Width - morefreetoolscloselabel.Width - 10, 5);
                    morefreetoolscloselabel.Click += new EventHandler(morefreetoolscloselabel_Click);
                    ToolsHeaderPanel.Controls.Add(morefreetoolscloselabel);
                    leftarrow = new transparentpicturebox();
                    rightarrow = new transparentpicturebox();
                    leftarrow.Location = new Point(10, Tools[0].Bounds.Bottom + 5);
                    rightarrow.Location = new Point(backgroundpanel.Width - 18, Tools[0].Bounds.Bottom + 5);
                    leftarrow.Size = new Size(8, 20);
                    rightarrow.Size = new Size(8, 20);
                    leftarrow.SizeMode = PictureBoxSizeMode.StretchImage;
                    rightarrow.SizeMode = PictureBoxSizeMode.StretchImage;
                    leftarrow.Image = ServiceManager.Properties.Resources.Left_Arrow;
                    rightarrow.Image = ServiceManager.Properties.Resources.Right_Arrow;
                    leftarrow.MouseClick += new MouseEventHandler(leftarrow_MouseClick);
                    leftarrow.MouseHover += new EventHandler(leftarrow_MouseHover);
                    leftarrow.MouseLeave += new EventHandler(leftarrow_MouseLeave);
                    rightarrow.MouseClick += new MouseEventHandler(rightarrow_MouseClick);
                    rightarrow.MouseHover += new EventHandler(rightarrow_MouseHover);
                    rightarrow.MouseLeave += new EventHandler(rightarrow_MouseLeave);
                    morefreetoolspanel.Controls.Add(leftarrow);
                    morefreetoolspanel.Controls.Add(rightarrow);
                    toolsinitialized = true;

                    // Looks for the largest step count from 11 down to 4 that divides the distance
                    // between slot 0 and slot 3 evenly. That distance is three column pitches, so
                    // a pitch of 200 gives 600 and divisor 10.
                    for (int i = 11; i > 3; i--)
                    {
                        if ((startlocationarray[3] - startlocationarray[0]) % i == 0)
                        {
                            divisor = i;
                            break;
                        }
                    }
                    // When no value in that range divides the distance evenly, the step count
                    // falls back to the greatest common divisor of 10 and the distance.
                    if (divisor == 0)
                    {
                        divisor = getgcd(10, startlocationarray[3] - startlocationarray[0]);
                    }
                    // Scales both scroll intervals by 10/divisor. A divisor of 10 leaves them
                    // unchanged, and a divisor of 5 doubles them.
                    leftscrolltimer.Interval = leftscrolltimer.Interval * 10 / divisor;
                    rightscrolltimer.Interval = rightscrolltimer.Interval * 10 / divisor;

                }
                else
                {
                    toolsinitialized = false;
                }
                // Remembers the panel's starting x position.
                morefreetoolspanellocation = morefreetoolspanel.Location.X;
            }
            catch (Exception)
            {
                toolsinitialized = false;
            }


        }

        /// <summary>
        /// The suggest image sits in the bottom-right corner of the new-tools picture. A click
        /// inside that corner opens a feedback web page in the default browser, and a click
        /// anywhere else opens a download page.
        /// </summary>
        private void newtoolspicture_MouseClick(object sender, MouseEventArgs e)
        {
            Image suggestimage;
            if (this.Height == 650)
            {
                suggestimage = ServiceManager.Properties.Resources.suggest1;
            }
            else
            {
                suggestimage = ServiceManager.Properties.Resources.suggest2;
            }
            // The bounds are in the picture's own coordinates, which matches e.X and e.Y for a
            // mouse event raised on that picture.
            System.Drawing.Rectangle bounds = new Rectangle(Tools[Tools.Length - 1].Width - suggestimage.Width, Tools[Tools.Length - 1].Height - suggestimage.Height, suggestimage.Width, suggestimage.Height);
            Point p = new Point(e.X, e.Y);
            if (bounds.Contains(p))
            {
                System.Diagnostics.Process.Start("http://www.freetools.example/free-tools-feedback.html?plink=wsm-pro&utm_source=wsm-app&utm_term=wsm-pro");
            }
            else
            {
                System.Diagnostics.Process.Start("http://www.freetools.example/free-software-download.html?plink=wsm-pro&utm_source=wsm-app&utm_term=wsm-pro");
            }
        }
        /// <summary>
        /// Repeats the same corner hit test as the click handler, using the suggest image that
        /// matches the current form height.
        /// </summary>
        private void newtoolspicture_MouseMove(object sender, MouseEventArgs e)
        {
            Image suggestimage;
            if (this.Height == 650)
            {
                suggestimage = ServiceManager.Properties.Resources.suggest1;
            }
            else
            {
                suggestimage = ServiceManager.Properties.Resources.suggest2;
            }
            System.Drawing.Rectangle bounds = new Rectangle(Tools[Tools.Length - 1].Width - suggestimage.Width, Tools[Tools.Length - 1].Height - suggestimage.Height, suggestimage.Width, suggestimage.Height);
            Point p = new Point(e.X, e.Y);
            if (bounds.Contains(p))
            {
                Tools[Tools.Length - 1].Cursor = Cursors.Hand;
            }
            else
            {
                Tools[Tools.Length - 1].Cursor = Cursors.Hand;
            }
        }
        /// <summary>
        /// Greatest common divisor by repeated subtraction. Both arguments must be positive for the
        /// loop to end. For (10, 36): 36→26→16→6, then 10→4, 6→2, 4→2, giving 2.
        /// </summary>
        int getgcd(int num1, int num2)
        {
            while (num1 != num2)
            {
                if (num1 < num2)
                {
                    num2 = num2 - num1;
                }
                if (num1 > num2)
                {
                    num1 = num1 - num2;
                }
            }
            return num1;
        }

        /// <summary>
        /// Reads a file-based resource set for the current UI culture in two passes. The first pass
        /// counts every entry to size the arrays. The second pass resets toolscount and reuses it
        /// as the write index, so when the method ends it holds the number of tools that loaded.
        /// </summary>
        private void ReadToolsResources(string ResourceName)
        {
            try
            {
                System.Resources.ResourceManager rm = System.Resources.ResourceManager.CreateFileBasedResourceManager(ResourceName, ".", null);
                System.Resources.ResourceSet rs = rm.GetResourceSet(Thread.CurrentThread.CurrentUICulture, false, true);
                System.Collections.IDictionaryEnumerator idEnumerator = rs.GetEnumerator();

                while (idEnumerator.MoveNext())
                {
                    toolscount = toolscount + 1;
                }
                // Array size comes from the total entry count: 11 entries give (11 - 1) / 2 - 1 =
                // 4 slots.
                MoreFreeToolsImageArray = new Image[(toolscount - 1) / 2 - 1];
                MoreFreeToolsStringArray = new string[(toolscount - 1) / 2 - 1];
                toolscount = 0;
                System.Collections.IDictionaryEnumerator idEnumerator1 = rs.GetEnumerator();
                while (idEnumerator1.MoveNext())
                {
                    try
                    {
                        // Only string entries describe tools. Image entries are read indirectly,
                        // through the name part of each string.
                        if (String.Compare(idEnumerator1.Value.GetType().ToString(), "System.String", true) == 0)
                        {
                            // Any other string key is a tool. For the two special keys, the branch
                            // below stores the "newtools" text in latestTool instead.
                            if (String.Compare(idEnumerator1.Key.ToString(), "newtools", true) != 0 && String.Compare(idEnumerator1.Key.ToString(), "windowsservicemonitor", true) != 0)
                            {
                                MoreFreeToolsStringArray[toolscount] = rm.GetString(idEnumerator1.Key.ToString());
                                string[] arraytext = MoreFreeToolsStringArray[toolscount].Split('+');
                                // Copies the image into a new Bitmap, so the stored picture does
                                // not depend on the resource set released below.
                                MoreFreeToolsImageArray[toolscount] = new Bitmap((Image)rm.GetObject(arraytext[0]));
                                toolscount = toolscount + 1;
                            }
                            else
                            {
                                latestTool = rm.GetString("newtools");
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                // Releases the resource sets the manager has loaded.
                rm.ReleaseAllResources();

            }
            catch
            {
            }

        }
    }
}
