using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms;
namespace ServiceManager
{
   /// <summary>
   /// File-level remarks for ConfigureService
   /// This class is used configure command UI window and does the processing involved in 
   /// UI.
   /// </summary>
    public class ConfigureService : Form
    {
       /// <summary>
       /// Startup types offered in comboBox1, in display order; index 0 is the default.
       /// </summary>
       public string[] comboBox1String = new string[3];
       /// <summary>
       /// Replaced by the result of each StartServices or StopServices call, and timer2_Tick reads
       /// entries 0 and 1 of the last one.
       /// </summary>
       public string[] returnValueArray = new string[2];
       public delegate int statusLevel();
       public delegate string statusStringDelegate();
       private delegate void uiRepositioning();
       private delegate void uiRepositioningTimer();
       public event statusLevel status;
       public event statusStringDelegate statusStringEvent;
       /// <summary>
       /// Boolean data to determine whether the start and stop action is over
       /// </summary>
       private bool actionFinished;
       /// <summary>
       /// Integer value holds whether the timer has been called n number of times
       /// </summary>
       int timerForDisplayCount;
       /// <summary>
       /// Boolean data to determine whether the service is running or stopped
       /// </summary>
       public static bool serviceDependencyRunning;
       /// <summary>
       /// Linkedlist to store the dependent services
       /// </summary>
       LinkedList<string> dependentService = new LinkedList<string>();
       /// <summary>
       /// Linkedlist to store the dependent services that are left over after stop and start
       /// </summary>
       LinkedList<string> dependentServicename = new LinkedList<string>();
       custommessagebox dependencybox;
       startstopservice startstop;
       /// <summary>
       /// Mouse position used while moving the window
       /// </summary>
       private int mousex;
       private int mousey;
       /// <summary>
       /// Boolean data to determine whether the window is being moved
       /// </summary>
       private bool drag;
       /// <summary>
       /// placing the controls in the form
       /// </summary>
       public ConfigureService()
       {
           InitializeComponent();
           setdoublebuffered();
           // Turned off so the worker threads started in ConfigureService_Load and Apply_Click can
           // set Apply, Cancel, listBox1 and panel1 directly. Without it, WinForms throws
           // InvalidOperationException on those cross-thread calls while a debugger is attached.
           Control.CheckForIllegalCrossThreadCalls = false;
           comboBox1String[0] = "Automatic";
           comboBox1String[1] = "Manual";
           comboBox1String[2] = "Disabled";
       }

       /// <summary>
       /// Setting the UI as double buffered to remove flickers.
       /// </summary>
       private void setdoublebuffered()
       {
           try
           {
               //Remove flickers in the UI
               SetDoubleBuffered(panel1);
               SetDoubleBuffered(panel2);
               SetDoubleBuffered(panel3);
               SetDoubleBuffered(panel4);
           }
           catch 
           { 
           }
       }
       /// <summary>
       /// Cancel and close the window
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
       private void Cancel_Click(object sender, EventArgs e)
       {
           Close();
       }
       /// <summary>
       /// Loading the data in the opening of the window
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
       private void ConfigureService_Load(object sender, EventArgs e)
       {
           //Appending the ... and adjusting the length of the watermark.
           label3.Text = AppendingStatusString(label3.Text + " " + Form1.paramtersForConfigureService[4], label3);
           //Appending the ... and adjusting the length of the label.
           label1.Text = AppendingStatusString(Form1.paramtersForConfigureService[0], label1);
           //Adjusting the length of the help text for each of the box.
           label4.Size = new Size(156, Form1.paramtersForConfigureService[5].Length/28 * 13 + 13);
           //Writing the help text to the  box     
           label4.Text = Form1.paramtersForConfigureService[5];
           //Loading both the combo boxes so that it contains the options you can select.
           LoadComboBox1();
           // LoadComboBox2 must run first, because the action it preselects in comboBox2 decides
           // below whether the search collects running dependents to stop or stopped dependents to
           // start.
           LoadComboBox2( Form1.paramtersForConfigureService[1]);
           // Apply and Cancel stay disabled until SearchingDependentServiceThread has filled
           // listBox1 or dependentService, so StartStop cannot begin before the dependency lists
           // are built.
           Apply.Enabled = false;
           Cancel.Enabled = false;
           //checking whether start is to be done when configuring
           if (String.Compare(comboBox2.Text, "Start", true) == 0 || String.Compare(comboBox2.Text, "Restart", true) == 0)
           {
               serviceDependencyRunning = true;
           }
           else
           {
               serviceDependencyRunning = false;
           }
           // The remote dependency search runs off the UI thread and enables Apply and Cancel
           // itself once it is done.
           Thread th = new Thread(new ThreadStart(SearchingDependentServiceThread));
           th.Start();
          
       }
       /// <summary>
       /// Method appends ... to the given label by measuring the given string and adjusting it according 
       /// to the length of label width.
       /// </summary>
       /// <param name="s">
       /// String to be checked and adjusted according to the width of label
       /// </param>
       /// <param name="label">
       /// Label to determine the width of label
       /// </param>
       /// <returns></returns>
       private string AppendingStatusString(string s,Label label)
       {
           try
           {

               Graphics graphics = this.CreateGraphics();

               SizeF sizeF = graphics.MeasureString(s, label.Font);
               graphics.Dispose();
               
               if (Convert.ToInt32(sizeF.Width) > label.Width)
               {
                   // For example, text measured at 400 px in a 327 px label gives (73 + 30) / 6 =
                   // 17, so 16 characters are cut and "..." is added. The formula treats a
                   // character as about 6 px wide.
                   int remove = (((Convert.ToInt32(sizeF.Width) - label.Width) + 30) / 6);

                   for (int i = 0; i < remove - 1; i++)
                   {
                       s = s.Remove(s.Length - 1);
                   }
                   for (int i = 0; i < 3; i++)
                   {
                       s = s.Insert(s.Length, ".");
                   }
               }
               return s;
           }
           catch
           {
               // If the cut asks for more characters than the string holds, Remove throws and the
               // string trimmed so far is returned without dots.
               return s;
           }
          
           
       }

      
       /// <summary>
       /// Moving the window by capturing the position of the mouse
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
       private void ConfigureService_MouseDown(object sender, MouseEventArgs e)
       {
           // The form has no border, so label3 and the form body act as the title bar. The
           // cursor's offset from the window corner is stored here and kept while the mouse moves.
           drag = true;
           mousex = Cursor.Position.X - this.Left;
           mousey = Cursor.Position.Y - this.Top;
       }

       /// <summary>
       /// Moving the window by moving the mouse
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
       private void ConfigureService_MouseMove(object sender, MouseEventArgs e)
       {
           if (drag==true)
           {
               //Prevent the window to take the updated position while moving
               CausesValidation = false; 
               this.Left = Cursor.Position.X - mousex;
               this.Top = Cursor.Position.Y - mousey;
           }
       }
       /// <summary>
       /// Stop moving the window
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
       private void ConfigureService_MouseUp(object sender, MouseEventArgs e)
       {
           drag = false;
           CausesValidation = true;
       }
       /// <summary>
       /// Painting the description box of the configure command window
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
       private void panel4_Paint(object sender, PaintEventArgs e)
       {
           // At load, label4's height is set to Length / 28 * 13 + 13 with integer division. So 83
           // characters give 2 * 13 + 13 = 39 and 84 give 52, which means the border appears from
           // 84 characters of description onward.
           if (label4.Size.Height >= 52)
           {
               //If the content is greater than the size of the control then draws a border 
               //around the control
               e.Graphics.DrawRectangle(new Pen(Color.FromArgb(255, 255, 255)), 1, 1, panel4.Width - 2, panel4.Height - 2);
           }
       }
       /// <summary>
       /// Painting the control which displays the help text for the combo box
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
       private void panel3_Paint(object sender, PaintEventArgs e)
       {
          
       }
       /// <summary>
       /// Thread for searching the dependent services on the given service in the configure service data.
       /// </summary>
       private void SearchingDependentServiceThread()
       {
           try
           {
               //Method instantiated for searching dependent service on the given service.
               Searchingfordependentservices Searchingfordependentservices = new Searchingfordependentservices();
               // Method searches for the dependent services on the given service before the start and stop operation
               int returnvalue = Searchingfordependentservices.RemoteConnection(((systemDetails)Form1.systemInformationHashTable[Form1.keySelectedServer]).servername, ((systemDetails)Form1.systemInformationHashTable[Form1.keySelectedServer]).domainname, ((systemDetails)Form1.systemInformationHashTable[Form1.keySelectedServer]).username, ((systemDetails)Form1.systemInformationHashTable[Form1.keySelectedServer]).password, Form1.paramtersForConfigureService[3]);
               // serviceDependencyRunning is static, so it holds the value set by the most
               // recently loaded ConfigureService. When it is false, running dependents go into
               // listBox1 to be shown and stopped first. When it is true, stopped dependents go
               // into dependentService to be started first.
               if (!serviceDependencyRunning)
               {
                   int i, j;
                   try
                   {
                       //Selecting Dependent services that are running and adding to the linkedlist
                       if (returnvalue != 0)
                       {
                           // returnvalue is the number of entries in svc. A dependent is kept only
                           // if the selected server's service table lists it with a status of
                           // exactly "Running", since the comparison is case-sensitive.
                           for (i = 0; i < returnvalue; i++)
                           {
                               for (j = 0; j < ((ServiceDetails)Form1.allServiceHashTable[Form1.keySelectedServer]).servicenumber; j++)
                               {
                                   if (((ServiceDetails)Form1.allServiceHashTable[Form1.keySelectedServer]).servicename[j] == Searchingfordependentservices.svc[i] && ((ServiceDetails)Form1.allServiceHashTable[Form1.keySelectedServer]).status[j] == "Running")
                                   {
                                       listBox1.Items.Add(Searchingfordependentservices.svc[i]);
                                   }
                               }
                           }
                       }
                   }
                   catch 
                   { 
                   }
                   Apply.Enabled = true;
                   Cancel.Enabled = true; 
                   //method to re-adjust the size and positioning of the UI
                   uiRepositioning uirf = new uiRepositioning(UiPositioning);
                   // Invoke runs UiPositioning on the UI thread and blocks this thread until it
                   // returns, since it resizes the form.
                   this.Invoke(uirf, null);
               }
               else
               {

                   try
                   {
                       // Only dependents that the cached table shows as "Stopped" are queued;
                       // StartStop starts them in queue order before the chosen service.
                       for (int i = 0; i < returnvalue; i++)
                       {

                           for (int j = 0; j < ((ServiceDetails)Form1.allServiceHashTable[Form1.keySelectedServer]).servicenumber; j++)
                           {
                               if (((ServiceDetails)Form1.allServiceHashTable[Form1.keySelectedServer]).servicename[j] == Searchingfordependentservices.svc[i] && ((ServiceDetails)Form1.allServiceHashTable[Form1.keySelectedServer]).status[j] == "Stopped")
                               {
                                   dependentService.AddLast(Searchingfordependentservices.svc[i]);
                               }
                           }
                       }
                   }
                   catch
                   {
                   }
                   Apply.Enabled = true;
                   Cancel.Enabled = true; 

               }
           }
           catch { }
       }
       /// <summary>
       /// Re-adjusting the size of the UI depending  on the listbox control size
       /// </summary>
       private void UiPositioning()
       {
           //Checking if a dependent exist
           if (listBox1.Items.Count != 0)
           {
               panel2.Controls.Add(label2);
               panel2.Controls.Add(listBox1);
               label2.Show();
               listBox1.Show();
               //Making space for the dependent service listbox by readjusting the position of other UI 
               //controls
               panel2.Height = panel2.Height + 160;

               if (listBox1.Items.Count == 1)
               {
                   //if there are only one service print this message
                   label2.Text = "If you want to stop the " + Form1.paramtersForConfigureService[0] + " Service the following service will also stop";
               }
               if (listBox1.Items.Count != 1)
               {
                   //if there are more than one service print this message
                   label2.Text = "If you want to stop the " + Form1.paramtersForConfigureService[0] + " Service the following services will also stop";
               }
               //Positioning the label and the listbox
               label2.Location = new Point(20, Apply.Location.Y + 8);
               // label2 is placed 8 px below the buttons' old position, and the buttons then move
               // 160 px down, below the list.
               listBox1.Location = new Point(ChooseStatus.Location.X, label2.Location.Y + 50);
               //Making space for the dependent service listbox by readjusting the position of other UI 
               //controls
               Height = Height + 160;
               Apply.Location = new Point(Apply.Location.X, Apply.Location.Y + 160);
               Cancel.Location = new Point(Cancel.Location.X, Cancel.Location.Y + 160);
           }
       }
       /// <summary>
       /// Load the combo box 1 with the values
       /// </summary>
       private void LoadComboBox1()
       {

           for (int i = 0; i < comboBox1String.Length; i++)
           {
               comboBox1.Items.Add(comboBox1String[i]);
           }
           // comboBox1's text is passed as the startup type to both StartServices and
           // StopServices, and it is reset to Automatic each time the form loads.
           comboBox1.Text = comboBox1String[0];
       }
       /// <summary>
       /// Load the combo box2 with the values depending upon the service has been selected
       /// </summary>
       /// <param name="s">
       /// Current status of the service viz. running,start pending,Stopped,Stop pending,pause pending,paused,
       /// pause pending,resume pending
       /// </param>
       private void LoadComboBox2(string s)
       {
           // Running or Start Pending offers only Stop, Stopped or Stop Pending offers Start and
           // Restart, and any other state offers all three. The first offer is preselected.
           if (string.Compare(s, "Running", true) == 0 || string.Compare(s, "Start Pending", true) == 0)
           {
               comboBox2.Items.Add("Stop");
               comboBox2.Text = "Stop";
           }
           else if (s == "Stopped" || string.Compare(s, "Stop Pending", true) == 0)
           {
               string[] comboBox2String = new string[2];
               comboBox2String[0] = "Start";
               comboBox2String[1] = "Restart";
               for (int i = 0; i < comboBox2String.Length; i++)
               {
                   comboBox2.Items.Add(comboBox2String[i]);
               }
               comboBox2.Text = "Start";
           }
           else
           {
               string[] comboBox2String = new string[3];
                comboBox2String[0] = "Start";
                comboBox2String[1] = "Restart";
                comboBox2String[2] = "Stop";
                for (int i = 0; i < comboBox2String.Length; i++)
                {
                    comboBox2.Items.Add(comboBox2String[i]);
                }
                comboBox2.Text = "Start";
            
           }
       }
       /// <summary>
       /// Handles the selection change in the list box
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
       private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
       {

       }
       /// <summary>
       /// Applying the action selected
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
       private void Apply_Click(object sender, EventArgs e)
       {
           Apply.Enabled = false;
           Cancel.Enabled = false;
           // panel1, the progress bar, and statuslabel move into panel2 below the buttons, and the
           // form grows by 60 px. timer2_Tick takes those 60 px away again when the display ends.
           panel2.Controls.Add(panel1);
           panel2.Controls.Add(statuslabel);
           panel1.Location = new Point(Apply.Location.X - 20, Apply.Location.Y + 45);
           statuslabel.Location = new Point(panel1.Location.X - 40, panel1.Location.Y + panel1.Height + 10);
           panel2.Height = panel2.Height + 60;
           Height = Height + 60;
           startstop = new startstopservice();
           // Each Apply replaces the handler pair, so progress and status text come from the
           // newest startstopservice and the previous one is released.
           statusStringEvent = new statusStringDelegate(startstop.statusstring);
           status = new statusLevel(startstop.status);
           // timer1 starts before the worker so progress repaints begin at once, and it hands over
           // to timer2 when actionFinished turns true.
           timer1.Start();
           Thread th = new Thread(new ThreadStart(StartStop));

           th.Start();
       }
       /// <summary>
       /// Method will get the linked list element from the given index
       /// </summary>
       /// <param name="j"></param>
       /// <param name="newlink"></param>
       /// <returns></returns>
       private string GetElementfromlinkedlist(int j, LinkedList<string> newlink)
       {
           // Walks from the head on every call, so calling it for each index in turn costs O(n²).
           // An index past the end gives null.
           int i = 0;
           LinkedList<string>.Enumerator enumeratorforlink = newlink.GetEnumerator();
           while (enumeratorforlink.MoveNext())
           {
               if (j == i)
               {
                   return enumeratorforlink.Current;
               }
               i++;
           }
           return null;
       }
       /// <summary>
       /// Method will start and stop the service
       /// </summary>
       private void StartStop()
       {
           // Reset so that a second Apply does not reuse the finished flag left by the previous
           // run.
           actionFinished = false;
           panel1.Show();
           statuslabel.Show();
           if (comboBox2.Text == "Restart" || comboBox2.Text == "Start")
           {
               // The stopped dependents found by the search are started before the chosen service.
               for (int i = 0; i < dependentService.Count; i++)
               {
                   returnValueArray = startstop.StartServices(((systemDetails)Form1.systemInformationHashTable[Form1.keySelectedServer]).username, ((systemDetails)Form1.systemInformationHashTable[Form1.keySelectedServer]).password, ((systemDetails)Form1.systemInformationHashTable[Form1.keySelectedServer]).servername, ((systemDetails)Form1.systemInformationHashTable[Form1.keySelectedServer]).domainname, GetElementfromlinkedlist(i, dependentService), comboBox1.Text);
                   // A non-null third entry in the result names a service that blocked the action.
                   // It is kept for the message box that timer2_Tick shows.
                   if (returnValueArray[2] != null)
                   {
                       dependentServicename.AddLast(returnValueArray[2]);
                   }
               } 
               // This call runs last, so returnValueArray ends up holding the chosen service's own
               // result: entry 0 for the startup-type change and entry 1 for the state change,
               // which is how timer2_Tick reads them.
               returnValueArray=startstop.StartServices(((systemDetails)Form1.systemInformationHashTable[Form1.keySelectedServer]).username, ((systemDetails)Form1.systemInformationHashTable[Form1.keySelectedServer]).password, ((systemDetails)Form1.systemInformationHashTable[Form1.keySelectedServer]).servername, ((systemDetails)Form1.systemInformationHashTable[Form1.keySelectedServer]).domainname, Form1.paramtersForConfigureService[0], comboBox1.Text);
           }
           if (comboBox2.Text == "Stop")
           {
               try
               {
                   // The running dependents listed in listBox1 are stopped before the chosen
                   // service.
                   for (int i = 0; i < listBox1.Items.Count; i++)
                   {
                       returnValueArray=startstop.StopServices(((systemDetails)Form1.systemInformationHashTable[Form1.keySelectedServer]).username, ((systemDetails)Form1.systemInformationHashTable[Form1.keySelectedServer]).password, ((systemDetails)Form1.systemInformationHashTable[Form1.keySelectedServer]).servername, ((systemDetails)Form1.systemInformationHashTable[Form1.keySelectedServer]).domainname, listBox1.Items[i].ToString(), comboBox1.Text);
                       if (returnValueArray[2] != null)
                       {
                           dependentServicename.AddLast(returnValueArray[2]);
                       }
                   }
                   returnValueArray=startstop.StopServices(((systemDetails)Form1.systemInformationHashTable[Form1.keySelectedServer]).username, ((systemDetails)Form1.systemInformationHashTable[Form1.keySelectedServer]).password, ((systemDetails)Form1.systemInformationHashTable[Form1.keySelectedServer]).servername, ((systemDetails)Form1.systemInformationHashTable[Form1.keySelectedServer]).domainname, Form1.paramtersForConfigureService[0], comboBox1.Text);
               }
               catch
               {

               }
           }
           // Set only after every call above has returned, and timer1_Tick polls it to switch over
           // to the result display.
           actionFinished = true;
       }

       /// <summary>
       /// Paint the items in the list box
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
       private void listBox1_DrawItem(object sender, DrawItemEventArgs e)
       {
           try
           {
               Brush brush = Brushes.Black;
               StringFormat stringFormat1 = new StringFormat();
               stringFormat1.LineAlignment = StringAlignment.Center;
               // Odd rows are filled grey and even rows white.
               if (e.Index % 2 != 0 && e.State!=DrawItemState.Selected)
               {
                   e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(242, 242,242)), e.Bounds);
                   e.Graphics.DrawString(listBox1.Items[e.Index].ToString(), e.Font, brush, e.Bounds, stringFormat1);

               }
               if (e.Index % 2 == 0 && e.State != DrawItemState.Selected)
               {
                   e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(255, 255, 255)), e.Bounds);
                   e.Graphics.DrawString(listBox1.Items[e.Index].ToString(), e.Font, brush, e.Bounds, stringFormat1);

               }

           }
           catch { }
       }
       /// <summary>
       /// Paint the status string panel
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
       private void panel1_Paint(object sender, PaintEventArgs e)
       {
           // status() is treated as a percentage, and the inner bar is (width - 9) * status / 100
           // px wide. For the 232 px panel1 at 50 that is 223 * 50 / 100 = 111 px. timer1_Tick
           // invalidates the whole panel, so ClipRectangle covers all of it. The status text is
           // refreshed on each repaint too.
           if (status() < 100)
           {
               statuslabel.Text = statusStringEvent();
               using (Pen pen = new Pen(Color.FromArgb(74, 88, 125)))
               using (SolidBrush brush = new SolidBrush(Color.FromArgb(74, 88, 125)))
               {
                   e.Graphics.DrawRectangle(pen, e.ClipRectangle.Left, e.ClipRectangle.Top, e.ClipRectangle.Width - 1, e.ClipRectangle.Height - 1);

                   e.Graphics.DrawRectangle(pen, e.ClipRectangle.Left + 4, e.ClipRectangle.Top + 4, e.ClipRectangle.Width - 9, e.ClipRectangle.Height - 9);
                   Rectangle bar = new Rectangle(e.ClipRectangle.Left + 4, e.ClipRectangle.Top + 4, ((e.ClipRectangle.Width - 9) * status()) / 100, e.ClipRectangle.Height - 9);
                   e.Graphics.FillRectangle(brush, bar);
               }
           }
       }
       /// <summary>
       /// Timer is used to check whether stop operation is over and to display the status
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
       private void timer1_Tick(object sender, EventArgs e)
       {
           try
           {

               // Repaints happen only below 100, so the last bar drawn stays on screen once the
               // work reports completion.
               if (status() < 100)
               {
                   panel1.Invalidate();
               }
               if (actionFinished)
               {
                   // The list box is removed before timer1 stops and timer2 starts, so it is
                   // already gone when the first result message appears.
                   uiRepositioningTimer uirt = new uiRepositioningTimer(UiPositioningTimer);
                   this.Invoke(uirt, null);
                   timer1.Stop();
                   // timer2 ticks every 1000 ms and counts from zero. Tick 1 shows the
                   // startup-type result, tick 2 shows the state result, and tick 3 or later
                   // collapses the status area.
                   timerForDisplayCount = 0;
                   timer2.Start();
               }
           }
           catch { }

       }
       /// <summary>
       /// Re-adjusting the size of the UI depending  on the listbox control size
       /// </summary>
       private void UiPositioningTimer()
       {
           //Checking if a dependent exist
           if (listBox1.Items.Count != 0 && listBox1.Visible)
           {
               //Removing space for the dependent service listbox by readjusting the position of other UI 
               //controls
               Apply.Location = new Point(Apply.Location.X, Apply.Location.Y - 160);
               Cancel.Location = new Point(Cancel.Location.X, Cancel.Location.Y - 160);
               statuslabel.Location = new Point(Apply.Location.X - 20, Apply.Location.Y + 45);
               //Hiding the listbox and its label title
               label2.Hide();
               listBox1.Hide();
               // This undoes the 160 px that UiPositioning added. Because listBox1 is hidden here,
               // the Visible test above stops a later Apply from shrinking the form a second time.
               Height = Height - 160;
               panel2.Height = panel2.Height - 160;
           }
           statuslabel.Font = new Font("Microsoft Sans Serif", 8.25f, ((FontStyle.Bold)), GraphicsUnit.Point, ((Byte)(134)));
       }
       /// <summary>
       /// Timer to display the status message depending on the action selected
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
       private void timer2_Tick(object sender, EventArgs e)
       {
           timerForDisplayCount++;
           statuslabel.Show();
           //If service is stopped
           if (actionFinished && string.Compare(Form1.paramtersForConfigureService[1], "Running", true) == 0)
           {
               // The branch follows the state recorded before the action, since
               // paramtersForConfigureService[1] is flipped only when the display ends. So
               // "Running" here means a stop was attempted, and "Stopped" below means a start or
               // restart. States other than these two match neither branch and show no result
               // text.
               if (returnValueArray[0] == "Success" && timerForDisplayCount < 2)
               {
                   statuslabel.Text = "Service Mode:Service Mode Changed Successfully...";
               }
               if (returnValueArray[0] != "Success" && timerForDisplayCount < 2)
               {
                   statuslabel.Text = "Service Mode" + returnValueArray[0];
               }
               if (returnValueArray[1] != "Success" && timerForDisplayCount == 2)
               {
                   statuslabel.Text = "Service State:"+returnValueArray[1];
                   if (dependentServicename.Count != 0)
                   {
                       dependencybox = new custommessagebox();
                       for (int i = 0; i < dependentServicename.Count; i++)
                       {
                           if (i == 0)
                           {
                               dependencybox.label1.Text = "This service depends on the services \n \n " + GettingDependentServiceName(i);
                           }
                           else
                           {
                               dependencybox.label1.Text = dependencybox.label1.Text + "," + GettingDependentServiceName(i);

                           }
                       }
                       dependencybox.label1.Text = dependencybox.label1.Text + "\n \n Please stop the above services if you wish to stop the service";
                       // ShowDialog blocks this tick, but the WinForms timer keeps firing inside
                       // the dialog's message loop, so timerForDisplayCount keeps rising. The
                       // !dependencybox.Visible test below makes the collapse wait until the box is
                       // closed.
                       dependencybox.ShowDialog();
                       dependencybox.Dispose();
                   }
               }
               if (returnValueArray[1] == "Success" && timerForDisplayCount == 2)
               {
                   statuslabel.Text = "Service State:Service Stopped Successfully...";
                   comboBox2.Items.Clear();
                   // The action succeeded, so only the actions valid for the new state are
                   // offered.
                   LoadComboBox2("Stopped");
               }
           }
           //If Service is running
           if (actionFinished && string.Compare(Form1.paramtersForConfigureService[1], "Stopped", true) == 0)
           {
               if (returnValueArray[0] == "Success" && timerForDisplayCount < 2)
               {
                   statuslabel.Text = "Service Mode:Service Mode Changed Successfully...";
               }
               if (returnValueArray[0] != "Success" && timerForDisplayCount < 2)
               {
                   statuslabel.Text = "Service Mode:" + returnValueArray[0];
               }
               if (returnValueArray[1] != "Success" && timerForDisplayCount == 2)
               {
                   statuslabel.Text = "Service Status:" + returnValueArray[1];
                   if (dependentServicename.Count != 0)
                   {
                       dependencybox = new custommessagebox();
                       for (int i = 0; i < dependentServicename.Count; i++)
                       {
                           if (i == 0)
                           {
                               if (GettingDependentServiceName(i)!=null)
                               {
                                   dependencybox.label1.Text = "This service depends on the following services \n \n" + GettingDependentServiceName(i);
                               }
                               
                           }
                           else 
                           {
                               if (GettingDependentServiceName(i) != null)
                               {
                                   dependencybox.label1.Text = dependencybox.label1.Text +"," + GettingDependentServiceName(i);
                               }
                               
                           }
                       }
                       dependencybox.label1.Text = dependencybox.label1.Text + "\n \n Please start the above services if you wish to start the service";
                       dependencybox.ShowDialog();
                       dependencybox.Dispose();
                   }
               }
               if (returnValueArray[1] == "Success" && timerForDisplayCount == 2)
               {
                   statuslabel.Text = "Service Status:Service Started Successfully...";
                   comboBox2.Items.Clear();
                   LoadComboBox2("Running");

               }
           }
           // When no message box was shown, the status area collapses on the third tick, about
           // three seconds after the work finished.
           if (timerForDisplayCount >= 3 && dependencybox==null)
           {
               dependentServicename.Clear();
               panel2.Height = panel2.Height - 60;
               panel1.Hide();
               statuslabel.Hide();
               Height = Height - 60;
               if (returnValueArray[1] == "Success" && Form1.paramtersForConfigureService[1] == "Running")
               {
                   // After a successful stop or start the stored state is flipped, so that the
                   // next Apply and the next timer2 run treat the service as being in the other
                   // state. A failed attempt leaves it as it was.
                   Form1.paramtersForConfigureService[1] = "Stopped";
                   
               }
               else if (returnValueArray[1] == "Success" && Form1.paramtersForConfigureService[1] == "Stopped")
               {
                   Form1.paramtersForConfigureService[1] = "Running";

               }
               Apply.Enabled = true;
               Cancel.Enabled = true;
               timer2.Stop();
           }
           // After a message box has been shown, the collapse waits until the user has closed it.
           if (timerForDisplayCount >= 3 && dependencybox != null && !dependencybox.Visible)
           {
               dependentServicename.Clear();
               panel2.Height = panel2.Height - 60;
               panel1.Hide();
               statuslabel.Hide();
               Height = Height - 60;
               if (returnValueArray[1] == "Success" && Form1.paramtersForConfigureService[1] == "Running")
               {
                   Form1.paramtersForConfigureService[1] = "Stopped";
               }
               else if (returnValueArray[1] == "Success" && Form1.paramtersForConfigureService[1] == "Stopped")
               {
                   Form1.paramtersForConfigureService[1] = "Running";
               }
               Apply.Enabled = true;
               Cancel.Enabled = true;
               timer2.Stop();
           }
       }
       /// <summary>
       /// Method to get a linkedlist element based on the index
       /// </summary>
       /// <param name="i"></param>
       /// <returns>
       /// Linkedlist element
       /// </returns>
       private string GettingDependentServiceName(int i)
       {
           // This is the same linear walk as GetElementfromlinkedlist, over dependentServicename,
           // and an index past the end gives null.
           int j = 0;
           LinkedList<string>.Enumerator  enumeratorforlink1 = dependentServicename.GetEnumerator();
           while (enumeratorforlink1.MoveNext())
           {
               if (j == i)
               {
                   return enumeratorforlink1.Current;
               }
               j++;
           }
           return null;
       } 
       /// <summary>
       /// Closing the form when clicking close
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
       private void pictureBox1_Click(object sender, EventArgs e)
       {
           Close();
       }
       /// <summary>
       /// Setting the UI as double buffered to remove flickers.
       /// </summary>
       /// <param name="control"></param>
       public static void SetDoubleBuffered(Control control)
       {
           // DoubleBuffered is a protected property of Control, so it can only be set through
           // reflection with NonPublic. Any failure is ignored, and the control then paints
           // without buffering.
           try
           {
               //Remove flickers in the UI
               control.GetType().InvokeMember("DoubleBuffered",System.Reflection.BindingFlags.SetProperty | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic,null, control,new object[] { true });
           }
           catch (Exception)
           {
           }

       }
       /// <summary>
       /// Paint the body of the configure command UI window
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
       private void panel2_Paint(object sender, PaintEventArgs e)
       {
           //Background color
           using (LinearGradientBrush lb = new LinearGradientBrush(new Rectangle(0, 0, panel2.Width, panel2.Height), Color.FromArgb(236, 238, 244 ), Color.FromArgb(230 ,233, 242 ), 0F))
           {
               e.Graphics.FillRectangle(lb, new Rectangle(0, 0, panel2.Width, panel2.Height));
           }
           // The separator is drawn only while the dependency list is shown, and it sits 8 px
           // above label2.
           if (listBox1.Items.Count != 0 && listBox1.Visible)
           {
               //Line separation between the listbox and action buttons
               using (Pen pen = new Pen(Color.FromArgb(227, 232, 242)))
               {
                   e.Graphics.DrawLine(pen, new Point(20, label2.Bounds.Top - 8), new Point(panel2.Width - 20, label2.Bounds.Top - 8));
               }
           }
       }

       private void close_MouseClick(object sender, MouseEventArgs e)
       {
           close.Image = ServiceManager.Properties.Resources.close_click;
       }

       private void close_Click(object sender, EventArgs e)
       {
           this.Close();
       }
       /// <summary>
       /// Mouse getting into the control
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
       private void close_MouseHover(object sender, EventArgs e)
       {
           close.Image = ServiceManager.Properties.Resources.close_rollover;
       }
       /// <summary>
       ///Mouse leaving the control
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
       private void close_MouseLeave(object sender, EventArgs e)
       {
           close.Image = ServiceManager.Properties.Resources.closedefault;
       }
       /// <summary>
       /// Apply button mouse leaving the control
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
       private void Apply_MouseLeave(object sender, EventArgs e)
       {
           Apply.Image = ServiceManager.Properties.Resources.Apply_Default;
       }
       /// <summary>
       /// Apply button mouse pressed on the control
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
       private void Apply_MouseDown(object sender, MouseEventArgs e)
       {
           Apply.Image = ServiceManager.Properties.Resources.Apply_Click;
       }
       /// <summary>
       ///Apply button mouse getting into the control
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
       private void Apply_MouseHover(object sender, EventArgs e)
       {
           Apply.Image = ServiceManager.Properties.Resources.Apply_Rover;
       }
       /// <summary>
       /// Cancel button mouse leaving the control
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
       private void Cancel_MouseLeave(object sender, EventArgs e)
       {
           Cancel.Image = ServiceManager.Properties.Resources.Cancel1_Default;
       }
       /// <summary>
       ///Cancel button mouse pressed on the control
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
       private void Cancel_MouseDown(object sender, MouseEventArgs e)
       {
           Cancel.Image = ServiceManager.Properties.Resources.Cancel1_Click;
       }

       private void Cancel_MouseHover(object sender, EventArgs e)
       {
           Cancel.Image = ServiceManager.Properties.Resources.Cancel1_Rover;
       }

       #region Windows Form Designer generated code

       private IContainer components = null;
       private Label ServiceChosen;
       private Label StartupType;
       private Label ChooseStatus;
       private Label label1;
       private ComboBox comboBox1;
       private ComboBox comboBox2;
       private ListBox listBox1;
       private Label label2;
       private Panel panel1;
       private Label statuslabel;
       private System.Windows.Forms.Timer timer1;
       private System.Windows.Forms.Timer timer2;
       private Panel panel2;
       private PictureBox close;
       private Label label3;
       private Label Description;
       private Label label4;
       private Panel panel3;
       private Panel panel4;
       private ToolTip toolTip1;
       private PictureBox Cancel;
       private PictureBox Apply;

       /// <summary>
       /// Clean up any resources being used.
       /// </summary>
       /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
       protected override void Dispose(bool disposing)
       {
           if (disposing && (components != null))
           {
               components.Dispose();
           }
           base.Dispose(disposing);
       }

       private void InitializeComponent()
       {
           this.components = new Container();
           ComponentResourceManager resources = new ComponentResourceManager(typeof(ConfigureService));
           this.ServiceChosen = new Label();
           this.StartupType = new Label();
           this.ChooseStatus = new Label();
           this.label1 = new Label();
           this.comboBox1 = new ComboBox();
           this.comboBox2 = new ComboBox();
           this.listBox1 = new ListBox();
           this.label2 = new Label();
           this.panel1 = new Panel();
           this.statuslabel = new Label();
           this.timer1 = new System.Windows.Forms.Timer(this.components);
           this.timer2 = new System.Windows.Forms.Timer(this.components);
           this.panel2 = new Panel();
           this.Cancel = new PictureBox();
           this.Apply = new PictureBox();
           this.panel4 = new Panel();
           this.panel3 = new Panel();
           this.label4 = new Label();
           this.Description = new Label();
           this.label3 = new Label();
           this.toolTip1 = new ToolTip(this.components);
           this.close = new PictureBox();
           this.panel2.SuspendLayout();
           ((ISupportInitialize)(this.Cancel)).BeginInit();
           ((ISupportInitialize)(this.Apply)).BeginInit();
           this.panel4.SuspendLayout();
           this.panel3.SuspendLayout();
           ((ISupportInitialize)(this.close)).BeginInit();
           this.SuspendLayout();
           // 
           // ServiceChosen
           // 
           this.ServiceChosen.AutoSize = true;
           this.ServiceChosen.BackColor = Color.Transparent;
           this.ServiceChosen.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
           this.ServiceChosen.Location = new Point(20, 16);
           this.ServiceChosen.Name = "ServiceChosen";
           this.ServiceChosen.Size = new Size(86, 13);
           this.ServiceChosen.TabIndex = 0;
           this.ServiceChosen.Text = "Service Name";
           // 
           // StartupType
           // 
           this.StartupType.AutoSize = true;
           this.StartupType.BackColor = Color.Transparent;
           this.StartupType.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
           this.StartupType.Location = new Point(20, 112);
           this.StartupType.Name = "StartupType";
           this.StartupType.Size = new Size(126, 13);
           this.StartupType.TabIndex = 1;
           this.StartupType.Text = "Choose Startup Type";
           // 
           // ChooseStatus
           // 
           this.ChooseStatus.AutoSize = true;
           this.ChooseStatus.BackColor = Color.Transparent;
           this.ChooseStatus.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
           this.ChooseStatus.Location = new Point(20, 143);
           this.ChooseStatus.Name = "ChooseStatus";
           this.ChooseStatus.Size = new Size(89, 13);
           this.ChooseStatus.TabIndex = 2;
           this.ChooseStatus.Text = "Choose Status";
           // 
           // label1
           // 
           this.label1.BackColor = Color.Transparent;
           this.label1.Location = new Point(156, 18);
           this.label1.Name = "label1";
           this.label1.Size = new Size(177, 13);
           this.label1.TabIndex = 5;
           this.label1.Text = "  ";
           // 
           // comboBox1
           // 
           this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
           this.comboBox1.FormattingEnabled = true;
           this.comboBox1.Location = new Point(156, 112);
           this.comboBox1.Name = "comboBox1";
           this.comboBox1.Size = new Size(177, 21);
           this.comboBox1.TabIndex = 6;
           // 
           // comboBox2
           // 
           this.comboBox2.DropDownStyle = ComboBoxStyle.DropDownList;
           this.comboBox2.FormattingEnabled = true;
           this.comboBox2.Location = new Point(156, 143);
           this.comboBox2.Name = "comboBox2";
           this.comboBox2.Size = new Size(177, 21);
           this.comboBox2.TabIndex = 7;
           // 
           // listBox1
           // 
           this.listBox1.BackColor = Color.White;
           this.listBox1.DrawMode = DrawMode.OwnerDrawFixed;
           this.listBox1.FormattingEnabled = true;
           this.listBox1.ItemHeight = 22;
           this.listBox1.Location = new Point(399, 38);
           this.listBox1.Name = "listBox1";
           this.listBox1.Size = new Size(308, 92);
           this.listBox1.TabIndex = 8;
           this.listBox1.DrawItem += new DrawItemEventHandler(this.listBox1_DrawItem);
           this.listBox1.SelectedIndexChanged += new EventHandler(this.listBox1_SelectedIndexChanged);
           // 
           // label2
           // 
           this.label2.BackColor = Color.Transparent;
           this.label2.Location = new Point(438, 150);
           this.label2.Name = "label2";
           this.label2.Size = new Size(330, 40);
           this.label2.TabIndex = 9;
           // 
           // panel1
           // 
           this.panel1.BackColor = Color.Transparent;
           this.panel1.Location = new Point(424, 193);
           this.panel1.Name = "panel1";
           this.panel1.Size = new Size(232, 17);
           this.panel1.TabIndex = 10;
           this.panel1.Paint += new PaintEventHandler(this.panel1_Paint);
           // 
           // statuslabel
           // 
           this.statuslabel.BackColor = Color.Transparent;
           this.statuslabel.Location = new Point(424, 226);
           this.statuslabel.Name = "statuslabel";
           this.statuslabel.Size = new Size(300, 14);
           this.statuslabel.TabIndex = 11;
           // 
           // timer1
           // 
           this.timer1.Interval = 1;
           this.timer1.Tick += new EventHandler(this.timer1_Tick);
           // 
           // timer2
           // 
           this.timer2.Interval = 1000;
           this.timer2.Tick += new EventHandler(this.timer2_Tick);
           // 
           // panel2
           // 
           this.panel2.BackColor = Color.FromArgb(231, 231, 231);
           this.panel2.Controls.Add(this.Cancel);
           this.panel2.Controls.Add(this.Apply);
           this.panel2.Controls.Add(this.panel4);
           this.panel2.Controls.Add(this.Description);
           this.panel2.Controls.Add(this.ServiceChosen);
           this.panel2.Controls.Add(this.StartupType);
           this.panel2.Controls.Add(this.ChooseStatus);
           this.panel2.Controls.Add(this.comboBox1);
           this.panel2.Controls.Add(this.comboBox2);
           this.panel2.Controls.Add(this.label1);
           this.panel2.Location = new Point(2, 30);
           this.panel2.Name = "panel2";
           this.panel2.Size = new Size(366, 218);
           this.panel2.TabIndex = 12;
           this.panel2.Paint += new PaintEventHandler(this.panel2_Paint);
           // 
           // Cancel
           // 
           this.Cancel.Image = ServiceManager.Properties.Resources.Cancel1_Default;
           this.Cancel.Location = new Point(186, 176);
           this.Cancel.Name = "Cancel";
           this.Cancel.Size = new Size(75, 23);
           this.Cancel.TabIndex = 13;
           this.Cancel.TabStop = false;
           this.Cancel.MouseLeave += new EventHandler(this.Cancel_MouseLeave);
           this.Cancel.Click += new EventHandler(this.Cancel_Click);
           this.Cancel.MouseDown += new MouseEventHandler(this.Cancel_MouseDown);
           this.Cancel.MouseHover += new EventHandler(this.Cancel_MouseHover);
           // 
           // Apply
           // 
           this.Apply.Image = ServiceManager.Properties.Resources.Apply_Default;
           this.Apply.Location = new Point(101, 176);
           this.Apply.Name = "Apply";
           this.Apply.Size = new Size(75, 23);
           this.Apply.TabIndex = 12;
           this.Apply.TabStop = false;
           this.Apply.MouseLeave += new EventHandler(this.Apply_MouseLeave);
           this.Apply.Click += new EventHandler(this.Apply_Click);
           this.Apply.MouseDown += new MouseEventHandler(this.Apply_MouseDown);
           this.Apply.MouseHover += new EventHandler(this.Apply_MouseHover);
           // 
           // panel4
           // 
           this.panel4.BackColor = Color.Transparent;
           this.panel4.Controls.Add(this.panel3);
           this.panel4.Location = new Point(155, 45);
           this.panel4.Name = "panel4";
           this.panel4.Size = new Size(179, 55);
           this.panel4.TabIndex = 11;
           this.panel4.Paint += new PaintEventHandler(this.panel4_Paint);
           // 
           // panel3
           // 
           this.panel3.AutoScroll = true;
           this.panel3.Controls.Add(this.label4);
           this.panel3.Location = new Point(2, 2);
           this.panel3.Name = "panel3";
           this.panel3.Size = new Size(177, 53);
           this.panel3.TabIndex = 10;
           this.panel3.Paint += new PaintEventHandler(this.panel3_Paint);
           // 
           // label4
           // 
           this.label4.Location = new Point(2, 2);
           this.label4.Name = "label4";
           this.label4.Size = new Size(155, 98);
           this.label4.TabIndex = 9;
           // 
           // Description
           // 
           this.Description.AutoSize = true;
           this.Description.BackColor = Color.Transparent;
           this.Description.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
           this.Description.Location = new Point(20, 47);
           this.Description.Name = "Description";
           this.Description.Size = new Size(71, 13);
           this.Description.TabIndex = 8;
           this.Description.Text = "Description";
           // 
           // label3
           // 
           this.label3.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
           this.label3.ForeColor = Color.White;
           this.label3.Location = new Point(8, 6);
           this.label3.Name = "label3";
           this.label3.Size = new Size(327, 14);
           this.label3.TabIndex = 14;
           this.label3.Text = "Server Selected:";
           this.label3.MouseMove += new MouseEventHandler(this.ConfigureService_MouseMove);
           this.label3.MouseDown += new MouseEventHandler(this.ConfigureService_MouseDown);
           this.label3.MouseUp += new MouseEventHandler(this.ConfigureService_MouseUp);
           // 
           // close
           // 
           this.close.Image = ServiceManager.Properties.Resources.closedefault;
           this.close.Location = new Point(344, 7);
           this.close.Name = "close";
           this.close.Size = new Size(18, 18);
           this.close.TabIndex = 13;
           this.close.TabStop = false;
           this.toolTip1.SetToolTip(this.close, "Close");
           this.close.MouseLeave += new EventHandler(this.close_MouseLeave);
           this.close.Click += new EventHandler(this.close_Click);
           this.close.MouseDown += new MouseEventHandler(this.close_MouseClick);
           this.close.MouseHover += new EventHandler(this.close_MouseHover);
           // 
           // ConfigureService
           // 
           this.AutoScaleDimensions = new SizeF(6F, 13F);
           this.AutoScaleMode = AutoScaleMode.Font;
           this.BackColor = Color.FromArgb(74, 88, 125);
           this.ClientSize = new Size(370, 250);
           this.Controls.Add(this.label3);
           this.Controls.Add(this.close);
           this.Controls.Add(this.panel2);
           this.Controls.Add(this.statuslabel);
           this.Controls.Add(this.panel1);
           this.Controls.Add(this.label2);
           this.Controls.Add(this.listBox1);
           this.FormBorderStyle = FormBorderStyle.None;
           this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
           this.Name = "ConfigureService";
           this.StartPosition = FormStartPosition.CenterParent;
           this.Text = "Configure the Service";
           this.Load += new EventHandler(this.ConfigureService_Load);
           this.MouseUp += new MouseEventHandler(this.ConfigureService_MouseUp);
           this.MouseDown += new MouseEventHandler(this.ConfigureService_MouseDown);
           this.MouseMove += new MouseEventHandler(this.ConfigureService_MouseMove);
           this.panel2.ResumeLayout(false);
           this.panel2.PerformLayout();
           ((ISupportInitialize)(this.Cancel)).EndInit();
           ((ISupportInitialize)(this.Apply)).EndInit();
           this.panel4.ResumeLayout(false);
           this.panel3.ResumeLayout(false);
           ((ISupportInitialize)(this.close)).EndInit();
           this.ResumeLayout(false);
       }

       #endregion

    }
}
