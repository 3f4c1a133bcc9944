/*
 * Shows a borderless dialog whose message label sits in a light panel under a title strip. With no
 * system title bar, the form and its title label share three mouse handlers and their drag fields
 * to move the window, and on load the height grows to fit the message.
 */
namespace ServiceManager
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Modal message box in the look of the other dialogs. The caller sets label1.Text and calls
    /// ShowDialog; OK, Enter or Escape closes it with DialogResult.OK.
    /// </summary>
    public class custommessagebox : Form
    {
        private IContainer components = null;
        private Label label2;
        private Panel panel1;
        public Label label1;
        private Button ok;
        /// <summary>
        /// True only between a press and release on the form or title label, so moves without a
        /// press do nothing.
        /// </summary>
        private bool drag;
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

        private void InitializeComponent()
        {
            this.label2 = new Label();
            this.panel1 = new Panel();
            this.label1 = new Label();
            this.ok = new Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = Color.White;
            this.label2.Location = new Point(8, 6);
            this.label2.Name = "label2";
            this.label2.Size = new Size(310, 17);
            this.label2.TabIndex = 0;
            this.label2.Text = "Service Manager";
            this.label2.MouseMove += new MouseEventHandler(this.custommessagebox_MouseMove);
            this.label2.MouseDown += new MouseEventHandler(this.custommessagebox_MouseDown);
            this.label2.MouseUp += new MouseEventHandler(this.custommessagebox_MouseUp);
            // 
            // panel1
            // 
            this.panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panel1.BackColor = Color.FromArgb(231, 231, 231);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.ok);
            this.panel1.Location = new Point(2, 28);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(326, 120);
            this.panel1.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.label1.BackColor = Color.Transparent;
            this.label1.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = Color.FromArgb(27, 27, 25);
            this.label1.Location = new Point(15, 12);
            this.label1.Name = "label1";
            this.label1.Size = new Size(296, 60);
            this.label1.TabIndex = 0;
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // ok
            // 
            this.ok.Anchor = AnchorStyles.Bottom;
            this.ok.BackColor = Color.FromArgb(74, 88, 125);
            this.ok.DialogResult = DialogResult.OK;
            this.ok.FlatStyle = FlatStyle.Flat;
            this.ok.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.ok.ForeColor = Color.White;
            this.ok.Location = new Point(124, 82);
            this.ok.Name = "ok";
            this.ok.Size = new Size(77, 29);
            this.ok.TabIndex = 1;
            this.ok.Text = "OK";
            this.ok.UseVisualStyleBackColor = false;
            // 
            // custommessagebox
            // 
            this.AcceptButton = this.ok;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(74, 88, 125);
            this.CancelButton = this.ok;
            this.ClientSize = new Size(330, 150);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "custommessagebox";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Service Manager";
            this.Load += new EventHandler(this.custommessagebox_Load);
            this.MouseMove += new MouseEventHandler(this.custommessagebox_MouseMove);
            this.MouseDown += new MouseEventHandler(this.custommessagebox_MouseDown);
            this.MouseUp += new MouseEventHandler(this.custommessagebox_MouseUp);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public custommessagebox()
        {
            this.InitializeComponent();
        }

        private void custommessagebox_Load(object sender, EventArgs e)
        {
            // The box grows downwards when the text needs more lines than label1 shows; the
            // anchors stretch the panel and label and keep OK at the bottom.
            int grow = this.label1.GetPreferredSize(new Size(this.label1.Width, 0)).Height - this.label1.Height;
            if (grow > 0)
            {
                base.Height += grow;
            }
        }

        private void custommessagebox_MouseDown(object sender, MouseEventArgs e)
        {
            this.drag = true;
            // Stores the cursor's offset from the form's corner, e.g. cursor X 500 with Left 420
            // gives 80.
            this.mousex = Cursor.Position.X - base.Left;
            this.mousey = Cursor.Position.Y - base.Top;
        }

        private void custommessagebox_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.drag)
            {
                // Keeps that offset: cursor X 530 minus 80 moves Left to 450.
                base.Left = Cursor.Position.X - this.mousex;
                base.Top = Cursor.Position.Y - this.mousey;
            }
        }

        private void custommessagebox_MouseUp(object sender, MouseEventArgs e)
        {
            this.drag = false;
        }
    }
}
