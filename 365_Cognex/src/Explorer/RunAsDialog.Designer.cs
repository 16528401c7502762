using System;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.Explorer
{
    public class RunAsDialog : Telerik.WinControls.UI.RadForm
    {
        private System.ComponentModel.IContainer components = null;

        private Label lblMessage;
        private Panel panel1;
        private Telerik.WinControls.UI.RadButton btnOK;
        private Telerik.WinControls.UI.RadButton btnCancel;
        private Label lblDomain;
        private TextBox txtDomain;
        private Label lblUsername;
        private TextBox txtUsername;
        private Label lblPassword;
        private TextBox txtPassword;
        private Label label1;
        private PictureBox pictureBox1;
        private Label lblErrorMessage;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;

        public String Domain
        {
            get { return this.txtDomain.Text; }
        }

        public String Username
        {
            get { return this.txtUsername.Text; }
        }

        public String Password
        {
            get { return this.txtPassword.Text; }
        }

        public String Error
        {
            get { return this.lblErrorMessage.Text; }
            set
            {
                var visible = ! String.IsNullOrEmpty(value);

                this.lblErrorMessage.Text = value;
                this.lblErrorMessage.Visible = visible;
            }
        }

        public RunAsDialog()
        {
            InitializeComponent();

            // NOTE: Prevent window resizing.

            this.MinimumSize = this.MaximumSize = this.Size;
            this.Error       = String.Empty;
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RunAsDialog));

            this.lblMessage                     = new System.Windows.Forms.Label();
            this.panel1                         = new System.Windows.Forms.Panel();
            this.btnOK                          = new Telerik.WinControls.UI.RadButton();
            this.btnCancel                      = new Telerik.WinControls.UI.RadButton();
            this.lblDomain                      = new System.Windows.Forms.Label();
            this.txtDomain                      = new System.Windows.Forms.TextBox();
            this.lblUsername                    = new System.Windows.Forms.Label();
            this.txtUsername                    = new System.Windows.Forms.TextBox();
            this.lblPassword                    = new System.Windows.Forms.Label();
            this.txtPassword                    = new System.Windows.Forms.TextBox();
            this.lblErrorMessage                = new System.Windows.Forms.Label();
            this.pictureBox1                    = new System.Windows.Forms.PictureBox();
            this.label1                         = new System.Windows.Forms.Label();
            this.tableLayoutPanel1              = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2              = new System.Windows.Forms.TableLayoutPanel();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();

            // 
            // lblMessage
            // 
            resources.ApplyResources(this.lblMessage, "lblMessage");
            this.lblMessage.Name = "lblMessage";

            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.btnCancel);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";

            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult    = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name            = "btnOK";

            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name         = "btnCancel";

            // 
            // lblDomain
            // 
            resources.ApplyResources(this.lblDomain, "lblDomain");
            this.lblDomain.Name = "lblDomain";

            // 
            // txtDomain
            // 
            resources.ApplyResources(this.txtDomain, "txtDomain");
            this.txtDomain.Name = "txtDomain";

            // 
            // lblUsername
            // 
            resources.ApplyResources(this.lblUsername, "lblUsername");
            this.lblUsername.Name = "lblUsername";

            // 
            // txtUsername
            // 
            resources.ApplyResources(this.txtUsername, "txtUsername");
            this.txtUsername.Name = "txtUsername";

            // 
            // lblPassword
            // 
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.Name = "lblPassword";

            // 
            // txtPassword
            // 
            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.UseSystemPasswordChar = true;

            // 
            // lblErrorMessage
            // 
            resources.ApplyResources(this.lblErrorMessage, "lblErrorMessage");
            this.lblErrorMessage.ForeColor = System.Drawing.Color.Red;
            this.lblErrorMessage.Name = "lblErrorMessage";

            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;

            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label1.Name = "label1";

            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lblErrorMessage, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.pictureBox1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblMessage, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";

            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.txtPassword, 2, 2);
            this.tableLayoutPanel2.Controls.Add(this.lblDomain, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblPassword, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.txtDomain, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblUsername, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.txtUsername, 2, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";

            // 
            // RunAsDialog
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RunAsDialog";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
