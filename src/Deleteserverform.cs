namespace ServiceManager
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Asks whether to delete a server. The caller appends " server?" to label2.Text; OK gives
    /// DialogResult.OK and Cancel or Escape gives DialogResult.Cancel.
    /// </summary>
    public class Deleteserverform : Form
    {
        private IContainer components = null;
        private Label label1;
        private Panel panel1;
        public Label label2;
        private Button ok;
        private Button cancel;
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
            this.label1 = new Label();
            this.panel1 = new Panel();
            this.label2 = new Label();
            this.ok = new Button();
            this.cancel = new Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(8, 6);
            this.label1.Name = "label1";
            this.label1.Size = new Size(310, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Delete Server";
            this.label1.MouseMove += new MouseEventHandler(this.Deleteserverform_MouseMove);
            this.label1.MouseDown += new MouseEventHandler(this.Deleteserverform_MouseDown);
            this.label1.MouseUp += new MouseEventHandler(this.Deleteserverform_MouseUp);
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.FromArgb(231, 231, 231);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.ok);
            this.panel1.Controls.Add(this.cancel);
            this.panel1.Location = new Point(2, 28);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(326, 120);
            this.panel1.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.BackColor = Color.Transparent;
            this.label2.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = Color.FromArgb(27, 27, 25);
            this.label2.Location = new Point(15, 12);
            this.label2.Name = "label2";
            this.label2.Size = new Size(296, 60);
            this.label2.TabIndex = 0;
            this.label2.Text = "Are you sure you want to delete the server";
            this.label2.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // ok
            // 
            this.ok.BackColor = Color.FromArgb(74, 88, 125);
            this.ok.DialogResult = DialogResult.OK;
            this.ok.FlatStyle = FlatStyle.Flat;
            this.ok.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.ok.ForeColor = Color.White;
            this.ok.Location = new Point(81, 82);
            this.ok.Name = "ok";
            this.ok.Size = new Size(77, 29);
            this.ok.TabIndex = 1;
            this.ok.Text = "OK";
            this.ok.UseVisualStyleBackColor = false;
            // 
            // cancel
            // 
            this.cancel.BackColor = Color.FromArgb(74, 88, 125);
            this.cancel.DialogResult = DialogResult.Cancel;
            this.cancel.FlatStyle = FlatStyle.Flat;
            this.cancel.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.cancel.ForeColor = Color.White;
            this.cancel.Location = new Point(168, 82);
            this.cancel.Name = "cancel";
            this.cancel.Size = new Size(77, 29);
            this.cancel.TabIndex = 2;
            this.cancel.Text = "Cancel";
            this.cancel.UseVisualStyleBackColor = false;
            // 
            // Deleteserverform
            // 
            this.AcceptButton = this.ok;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(74, 88, 125);
            this.CancelButton = this.cancel;
            this.ClientSize = new Size(330, 150);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "Deleteserverform";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Delete Server";
            this.MouseMove += new MouseEventHandler(this.Deleteserverform_MouseMove);
            this.MouseDown += new MouseEventHandler(this.Deleteserverform_MouseDown);
            this.MouseUp += new MouseEventHandler(this.Deleteserverform_MouseUp);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public Deleteserverform()
        {
            this.InitializeComponent();
        }

        private void Deleteserverform_MouseDown(object sender, MouseEventArgs e)
        {
            this.drag = true;
            this.mousex = Cursor.Position.X - base.Left;
            this.mousey = Cursor.Position.Y - base.Top;
        }

        private void Deleteserverform_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.drag)
            {
                base.Left = Cursor.Position.X - this.mousex;
                base.Top = Cursor.Position.Y - this.mousey;
            }
        }

        private void Deleteserverform_MouseUp(object sender, MouseEventArgs e)
        {
            this.drag = false;
        }
    }
}
