/*
 * Shows a borderless dialog that collects a server name, domain, user name and password, checks
 * them, and on success stores them in the static system object and sets connection before closing.
 * The Connect image and the Enter key both run ConnectionFunction, which checks Form1's static
 * flags before it runs checking. Cancel and the close image only close the form, so connection
 * stays false. Mouse handlers on the caption drag the window, other handlers swap button images,
 * and paint handlers draw the field borders, a gradient and a four-ring outer frame.
 */
namespace ServiceManager
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    public class loadserver : Form
    {
        private IContainer components;
        private Panel mainpanel;
        private Label label5;
        private Panel panel1;
        private PictureBox cancel;
        private PictureBox connect;
        private Panel panel5;
        private TextBox password;
        private Panel panel4;
        private TextBox username;
        private Panel panel3;
        private TextBox domainname;
        private Panel panel2;
        private TextBox servername;
        private Label label4;
        private Label label3;
        private Label label2;
        private Label label1;
        private PictureBox close;
        /// <summary>
        /// Static, so one value is shared by every instance and outlives the form. It stays null
        /// until the first accepted connect, and each accepted connect replaces it with a new
        /// object.
        /// </summary>
        public static systemDetails system;
        /// <summary>
        /// Set to true only when ConnectionFunction accepts the input. Nothing in this class resets
        /// it to false.
        /// </summary>
        public bool connection;
        private bool drag;
        /// <summary>
        /// The cursor's offset from the form's top-left corner, captured on mouse down and used to
        /// keep that offset while dragging.
        /// </summary>
        private int mousex;
        private int mousey;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each text box is borderless at (2,2) inside a white panel whose Paint handler draws its
        /// frame. KeyPreview is set so the form's KeyDown sees Enter even while a text box has
        /// focus.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(loadserver));
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.servername = new TextBox();
            this.domainname = new TextBox();
            this.username = new TextBox();
            this.password = new TextBox();
            this.panel1 = new Panel();
            this.cancel = new PictureBox();
            this.connect = new PictureBox();
            this.panel5 = new Panel();
            this.panel4 = new Panel();
            this.panel3 = new Panel();
            this.panel2 = new Panel();
            this.mainpanel = new Panel();
            this.close = new PictureBox();
            this.label5 = new Label();
            this.panel1.SuspendLayout();
            ((ISupportInitialize) this.cancel).BeginInit();
            ((ISupportInitialize) this.connect).BeginInit();
            this.panel5.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.mainpanel.SuspendLayout();
            ((ISupportInitialize) this.close).BeginInit();
            base.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Font = new Font("Tahoma", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label1.ForeColor = Color.FromArgb(27, 27, 25);
            this.label1.Location = new Point(20, 17);
            this.label1.Name = "label1";
            this.label1.Size = new Size(104, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Server Name       :";
            this.label2.AutoSize = true;
            this.label2.BackColor = Color.Transparent;
            this.label2.Font = new Font("Tahoma", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label2.ForeColor = Color.FromArgb(27, 27, 25);
            this.label2.Location = new Point(20, 49);
            this.label2.Name = "label2";
            this.label2.Size = new Size(103, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Domain Name     :";
            this.label3.AutoSize = true;
            this.label3.BackColor = Color.Transparent;
            this.label3.Font = new Font("Tahoma", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label3.ForeColor = Color.FromArgb(27, 27, 25);
            this.label3.Location = new Point(20, 81);
            this.label3.Name = "label3";
            this.label3.Padding = new System.Windows.Forms.Padding(1);
            this.label3.Size = new Size(103, 15);
            this.label3.TabIndex = 2;
            this.label3.Text = "User Name          :";
            this.label4.AutoSize = true;
            this.label4.BackColor = Color.Transparent;
            this.label4.Font = new Font("Tahoma", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label4.ForeColor = Color.FromArgb(27, 27, 25);
            this.label4.Location = new Point(20, 113);
            this.label4.Name = "label4";
            this.label4.Padding = new System.Windows.Forms.Padding(1);
            this.label4.Size = new Size(102, 15);
            this.label4.TabIndex = 3;
            this.label4.Text = "Password            :";
            this.servername.AutoCompleteSource = AutoCompleteSource.CustomSource;
            this.servername.BorderStyle = BorderStyle.None;
            this.servername.Location = new Point(2, 2);
            this.servername.Name = "servername";
            this.servername.Size = new Size(160, 13);
            this.servername.TabIndex = 4;
            this.domainname.BorderStyle = BorderStyle.None;
            this.domainname.Location = new Point(2, 2);
            this.domainname.Name = "domainname";
            this.domainname.Size = new Size(160, 13);
            this.domainname.TabIndex = 5;
            this.username.BorderStyle = BorderStyle.None;
            this.username.Location = new Point(2, 2);
            this.username.Name = "username";
            this.username.Size = new Size(160, 13);
            this.username.TabIndex = 6;
            this.password.BorderStyle = BorderStyle.None;
            this.password.Location = new Point(2, 2);
            this.password.Name = "password";
            this.password.PasswordChar = '*';
            this.password.Size = new Size(160, 13);
            this.password.TabIndex = 7;
            this.panel1.BackColor = Color.FromArgb(231, 231, 231);
            this.panel1.Controls.Add(this.cancel);
            this.panel1.Controls.Add(this.connect);
            this.panel1.Controls.Add(this.panel5);
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Location = new Point(1, 24);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(325, 207);
            this.panel1.TabIndex = 10;
            this.panel1.Paint += new PaintEventHandler(this.panel1_Paint);
            this.cancel.BackColor = Color.Transparent;
            this.cancel.BackgroundImageLayout = ImageLayout.None;
            this.cancel.Image = Properties.Resources.cancelNormal;
            this.cancel.Location = new Point(166, 155);
            this.cancel.Name = "cancel";
            this.cancel.Size = new Size(77, 29);
            this.cancel.TabIndex = 15;
            this.cancel.TabStop = false;
            this.cancel.MouseLeave += new EventHandler(this.cancel_MouseLeave);
            this.cancel.Click += new EventHandler(this.cancel_Click);
            this.cancel.MouseDown += new MouseEventHandler(this.cancel_MouseDown);
            this.cancel.MouseHover += new EventHandler(this.cancel_MouseHover);
            this.connect.BackColor = Color.Transparent;
            this.connect.BackgroundImageLayout = ImageLayout.None;
            this.connect.Image = Properties.Resources.Connect_Normal;
            this.connect.Location = new Point(81, 155);
            this.connect.Name = "connect";
            this.connect.Size = new Size(77, 29);
            this.connect.TabIndex = 14;
            this.connect.TabStop = false;
            this.connect.MouseLeave += new EventHandler(this.connect_MouseLeave);
            this.connect.Click += new EventHandler(this.connect_click);
            this.connect.MouseDown += new MouseEventHandler(this.connect_MouseDown);
            this.connect.MouseHover += new EventHandler(this.connect_MouseHover);
            this.panel5.BackColor = Color.White;
            this.panel5.Controls.Add(this.password);
            this.panel5.Location = new Point(131, 111);
            this.panel5.Name = "panel5";
            this.panel5.Size = new Size(164, 17);
            this.panel5.TabIndex = 13;
            this.panel5.Paint += new PaintEventHandler(this.panel5_Paint);
            this.panel4.BackColor = Color.White;
            this.panel4.Controls.Add(this.username);
            this.panel4.Location = new Point(132, 80);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(164, 17);
            this.panel4.TabIndex = 12;
            this.panel4.Paint += new PaintEventHandler(this.panel4_Paint);
            this.panel3.BackColor = Color.White;
            this.panel3.Controls.Add(this.domainname);
            this.panel3.Location = new Point(132, 49);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(164, 17);
            this.panel3.TabIndex = 11;
            this.panel3.Paint += new PaintEventHandler(this.panel3_Paint);
            this.panel2.BackColor = Color.White;
            this.panel2.Controls.Add(this.servername);
            this.panel2.Location = new Point(132, 18);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(164, 17);
            this.panel2.TabIndex = 10;
            this.panel2.Paint += new PaintEventHandler(this.panel2_Paint);
            this.mainpanel.BackColor = Color.FromArgb(74, 88, 125);
            this.mainpanel.Controls.Add(this.close);
            this.mainpanel.Controls.Add(this.label5);
            this.mainpanel.Controls.Add(this.panel1);
            this.mainpanel.Location = new Point(4, 4);
            this.mainpanel.Margin = new System.Windows.Forms.Padding(0);
            this.mainpanel.Name = "mainpanel";
            this.mainpanel.Size = new Size(327, 232);
            this.mainpanel.TabIndex = 11;
            this.mainpanel.MouseMove += new MouseEventHandler(this.loadserver_MouseMove);
            this.mainpanel.MouseDown += new MouseEventHandler(this.loadserver_MouseDown);
            this.mainpanel.MouseUp += new MouseEventHandler(this.loadserver_MouseUp);
            this.close.Image = Properties.Resources.closedefault;
            this.close.Location = new Point(301, 3);
            this.close.Name = "close";
            this.close.Size = new Size(18, 18);
            this.close.TabIndex = 12;
            this.close.TabStop = false;
            this.close.MouseLeave += new EventHandler(this.close_MouseLeave);
            this.close.Click += new EventHandler(this.close_Click);
            this.close.MouseDown += new MouseEventHandler(this.close_MouseClick);
            this.close.MouseHover += new EventHandler(this.close_MouseHover);
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label5.ForeColor = Color.White;
            this.label5.Location = new Point(8, 3);
            this.label5.Name = "label5";
            this.label5.Size = new Size(73, 17);
            this.label5.TabIndex = 11;
            this.label5.Text = "Add Server";
            this.label5.MouseMove += new MouseEventHandler(this.loadserver_MouseMove);
            this.label5.MouseDown += new MouseEventHandler(this.loadserver_MouseDown);
            this.label5.MouseUp += new MouseEventHandler(this.loadserver_MouseUp);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            base.ClientSize = new Size(335, 240);
            base.Controls.Add(this.mainpanel);
            this.ForeColor = Color.Black;
            base.FormBorderStyle = FormBorderStyle.None;
            base.Icon = (Icon) resources.GetObject("$this.Icon");
            base.KeyPreview = true;
            base.Name = "loadserver";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Add Server";
            base.Paint += new PaintEventHandler(this.loadserver_Paint);
            base.KeyDown += new KeyEventHandler(this.loadserver_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((ISupportInitialize) this.cancel).EndInit();
            ((ISupportInitialize) this.connect).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.mainpanel.ResumeLayout(false);
            this.mainpanel.PerformLayout();
            ((ISupportInitialize) this.close).EndInit();
            base.ResumeLayout(false);
        }

        public loadserver()
        {
            this.InitializeComponent();
            // Must follow InitializeComponent, because it reads the height and controls that
            // method sets up.
            this.setsize();
        }

        /// <summary>
        /// Returns false after showing one message for the first missing field, checked in order.
        /// Credentials are skipped when the server name matches this machine's name or "localhost",
        /// ignoring case. For example, "LOCALHOST" with an empty user name passes, while any other
        /// name needs both fields. The domain is never checked.
        /// </summary>
        private bool checking()
        {
            if (this.servername.Text == "")
            {
                this.messagebox("Please enter the server name");
                return false;
            }
            if ((string.Compare(SystemInformation.ComputerName, this.servername.Text, true) != 0) && (string.Compare("localhost", this.servername.Text, true) != 0))
            {
                if (this.username.Text == "")
                {
                    this.messagebox("Please enter the username");
                    return false;
                }
                if (this.password.Text == "")
                {
                    this.messagebox("Please enter the password");
                    return false;
                }
            }
            return true;
        }

        private void ConnectionFunction()
        {
            // Refuse while the main window reports no successful connection, or while it has not
            // finished reading, whether or not its refresh flag is set.
            if (!Form1.connectionSuccess || !Form1.readFinished)
            {
                this.messagebox("A connection process is undergoing.Please wait and then reconnect");
            }
            else if (Form1.readFinished && this.checking())
            {
                // Copies the text as typed at this moment; later edits to the boxes do not reach
                // this object.
                system = new systemDetails();
                system.servername = this.servername.Text;
                system.domainname = this.domainname.Text;
                system.username = this.username.Text;
                system.password = this.password.Text;
                this.connection = true;
                // connection is set before Close, so it already holds true once the form has
                // closed.
                base.Close();
            }
        }

        private void connect_click(object sender, EventArgs e)
        {
            this.ConnectionFunction();
        }

        private void connect_MouseDown(object sender, MouseEventArgs e)
        {
            this.connect.Image = Properties.Resources.Connect_MClick;
        }

        private void connect_MouseHover(object sender, EventArgs e)
        {
            this.connect.Image = Properties.Resources.Connect_MOver;
        }

        private void connect_MouseLeave(object sender, EventArgs e)
        {
            this.connect.Image = Properties.Resources.Connect_Normal;
        }

        private void setsize()
        {
            // Runs once, from the constructor, and only when the height differs from the designed
            // 240. It resizes both images and then places connect 85 pixels left of cancel on the
            // same row. Cancel sits at (166,155), so connect lands at (81,155).
            if (base.Height != 240)
            {
                this.connect.Size = new Size(166, 155);
                this.cancel.Size = new Size(166, 155);
                this.connect.Location = new Point(this.cancel.Location.X - 85, this.cancel.Location.Y);
            }
        }

        private void loadserver_KeyDown(object sender, KeyEventArgs e)
        {
            // Because KeyPreview is on, Enter pressed in any field submits the same way a Connect
            // click does.
            if (e.KeyCode == Keys.Return)
            {
                this.ConnectionFunction();
            }
        }

        private void loadserver_MouseDown(object sender, MouseEventArgs e)
        {
            this.drag = true;
            // Example: with the cursor at (500,300) and the form at Left 400, Top 250, the offset
            // is (100,50). A later move to (520,310) then puts the form at (420,260).
            this.mousex = Cursor.Position.X - base.Left;
            this.mousey = Cursor.Position.Y - base.Top;
        }

        private void loadserver_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.drag)
            {
                // Turned off while dragging and turned back on in the MouseUp handler.
                base.CausesValidation = false;
                base.Left = Cursor.Position.X - this.mousex;
                base.Top = Cursor.Position.Y - this.mousey;
            }
        }

        private void loadserver_MouseUp(object sender, MouseEventArgs e)
        {
            this.drag = false;
            base.CausesValidation = true;
        }

        private void cancel_MouseHover(object sender, EventArgs e)
        {
            this.cancel.Image = Properties.Resources.cancelMOver;
        }

        private void cancel_MouseLeave(object sender, EventArgs e)
        {
            this.cancel.Image = Properties.Resources.cancelNormal;
        }

        private void cancel_MouseDown(object sender, MouseEventArgs e)
        {
            this.cancel.Image = Properties.Resources.cancelMClick;
        }

        /// <summary>
        /// Despite its name, it is wired to MouseDown and only shows the pressed image.
        /// </summary>
        private void close_MouseClick(object sender, MouseEventArgs e)
        {
            this.close.Image = Properties.Resources.close_click;
        }

        private void close_MouseHover(object sender, EventArgs e)
        {
            this.close.Image = Properties.Resources.close_rollover;
        }

        private void close_MouseLeave(object sender, EventArgs e)
        {
            this.close.Image = Properties.Resources.closedefault;
        }

        private void close_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Shows the text modally and disposes the box once it closes. The result is returned, but
        /// every caller here ignores it.
        /// </summary>
        private DialogResult messagebox(string s)
        {
            using (custommessagebox box = new custommessagebox())
            {
                box.label1.Text = s;
                return box.ShowDialog();
            }
        }

        private void panel2_Paint(object sender, PaintEventArgs e)
        {
            using (Pen pen = new Pen(Color.FromArgb(117, 139, 197)))
            {
                // DrawRectangle with a one-pixel pen covers width plus one pixels, so subtracting
                // 1 keeps the border on the panel's last row and column.
                e.Graphics.DrawRectangle(pen, 0, 0, this.panel2.Width - 1, this.panel2.Height - 1);
            }
        }

        private void panel3_Paint(object sender, PaintEventArgs e)
        {
            using (Pen pen = new Pen(Color.FromArgb(117, 139, 197)))
            {
                e.Graphics.DrawRectangle(pen, 0, 0, this.panel3.Width - 1, this.panel3.Height - 1);
            }
        }

        private void panel4_Paint(object sender, PaintEventArgs e)
        {
            using (Pen pen = new Pen(Color.FromArgb(117, 139, 197)))
            {
                e.Graphics.DrawRectangle(pen, 0, 0, this.panel4.Width - 1, this.panel4.Height - 1);
            }
        }

        private void panel5_Paint(object sender, PaintEventArgs e)
        {
            using (Pen pen = new Pen(Color.FromArgb(117, 139, 197)))
            {
                e.Graphics.DrawRectangle(pen, 0, 0, this.panel5.Width - 1, this.panel5.Height - 1);
            }
        }

        /// <summary>
        /// Closes without touching system or connection.
        /// </summary>
        private void cancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void loadserver_Paint(object sender, PaintEventArgs e)
        {
            // Each ring sits one pixel further out and two pixels larger than the last. With
            // mainpanel at (4,4) and size 327x232 in a 335x240 client, the outer ring starts at
            // (0,0) with width 334. It therefore covers pixels 0 to 334, exactly the client edge.
            Rectangle bounds = this.mainpanel.Bounds;
            using (Pen pen1 = new Pen(Color.FromArgb(143, 146, 155)))
            using (Pen pen2 = new Pen(Color.FromArgb(167, 170, 179)))
            using (Pen pen3 = new Pen(Color.FromArgb(186, 188, 200)))
            using (Pen pen4 = new Pen(Color.FromArgb(204, 208, 219)))
            {
                e.Graphics.DrawRectangle(pen1, bounds.Left - 1, bounds.Top - 1, this.mainpanel.Width + 1, this.mainpanel.Height + 1);
                e.Graphics.DrawRectangle(pen2, bounds.Left - 2, bounds.Top - 2, this.mainpanel.Width + 3, this.mainpanel.Height + 3);
                e.Graphics.DrawRectangle(pen3, bounds.Left - 3, bounds.Top - 3, this.mainpanel.Width + 5, this.mainpanel.Height + 5);
                e.Graphics.DrawRectangle(pen4, bounds.Left - 4, bounds.Top - 4, this.mainpanel.Width + 7, this.mainpanel.Height + 7);
            }
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            Rectangle area = new Rectangle(0, 0, this.panel1.Width, this.panel1.Height);
            // An angle of 0 makes the gradient run horizontally, from the first colour at the left
            // edge to the second at the right.
            using (LinearGradientBrush brush = new LinearGradientBrush(area, Color.FromArgb(236, 238, 244), Color.FromArgb(230, 233, 242), 0f))
            {
                e.Graphics.FillRectangle(brush, area);
            }
        }
    }
}
