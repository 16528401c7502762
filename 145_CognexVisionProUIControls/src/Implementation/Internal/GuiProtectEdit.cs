/*
 * Asks for a password twice and enables the Protect button only when both boxes are non-empty and
 * equal. A click hands the stored subject and the password to GuiProtectUtils.Protect. SetSubject
 * should be called before the control is shown; otherwise the subject passed is null.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using Cognex.VisionProUI.Controls.Properties;

namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
    [ToolboxItem(true)]
    public class GuiProtectEdit : UserControl
    {
        public GuiProtectEdit()
        {
            InitializeComponent();
            // translations
            lblMessage.Text = Resources.RktbbProtect + Environment.NewLine + Environment.NewLine + Resources.RkProtectWarn;
            lblPassword.Text = Resources.RkEnterPassword;
            lblPassword2.Text = Resources.RkEnterPasswordAgain;
            btnOK.Text = Resources.RkProtect;
            btnCancel.Text = Resources.RkCancel;
        }

        /// <summary>
        /// Stays null until SetSubject is called.
        /// </summary>
        object _mSubject = null;

        public void SetSubject(object subject)
        {
            _mSubject = subject;
        }

        /// <summary>
        /// Because the button's DialogResult is OK, a click also sets the hosting form's
        /// DialogResult, which ends a modal dialog.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Only the first box is read, since the enabling rule guarantees the second box holds
            // the same text.
            GuiProtectUtils.Protect(_mSubject, txtPassword.Text);
        }

        private void txtPassword_TextChanged(object sender, EventArgs e)
        {
            // Both boxes run the same check, so typing in either one re-evaluates it. For example,
            // "abc" and "abc" enable the button, while "abc" and "abd", or two empty boxes,
            // disable it.
            btnOK.Enabled = txtPassword.Text.Length > 0 && txtPassword2.Text.Length > 0 && txtPassword.Text == txtPassword2.Text;
        }

        private void txtPassword2_TextChanged(object sender, EventArgs e)
        {
            btnOK.Enabled = txtPassword.Text.Length > 0 && txtPassword2.Text.Length > 0 && txtPassword.Text == txtPassword2.Text;
        }

        #region Component Designer generated code
        private IContainer components;
        private Label lblPassword;
        private Button btnCancel;
        private TextBox txtPassword;
        private Button btnOK;
        private PictureBox pictureBox1;
        private Label lblMessage;
        private Label lblPassword2;
        private TextBox txtPassword2;

        /// <summary>
        /// Releases the designer's component container only on an explicit dispose, not from a
        /// finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GuiProtectEdit));
            this.lblPassword = new Label();
            this.btnCancel = new Button();
            this.txtPassword = new TextBox();
            this.btnOK = new Button();
            this.pictureBox1 = new PictureBox();
            this.lblMessage = new Label();
            this.lblPassword2 = new Label();
            this.txtPassword2 = new TextBox();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(17, 110);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(91, 13);
            this.lblPassword.TabIndex = 8;
            this.lblPassword.Text = "~Enter Password:";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(297, 185);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "~Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // txtPassword
            // 
            this.txtPassword.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.txtPassword.Location = new System.Drawing.Point(141, 107);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(231, 20);
            this.txtPassword.TabIndex = 0;
            this.txtPassword.UseSystemPasswordChar = true;
            this.txtPassword.TextChanged += new EventHandler(this.txtPassword_TextChanged);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(214, 185);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(78, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "~Protect";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.InitialImage = null;
            this.pictureBox1.Location = new System.Drawing.Point(20, 16);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(48, 48);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 9;
            this.pictureBox1.TabStop = false;
            // 
            // lblMessage
            // 
            this.lblMessage.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblMessage.Location = new System.Drawing.Point(81, 16);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(299, 88);
            this.lblMessage.TabIndex = 10;
            this.lblMessage.Text = resources.GetString("lblMessage.Text");
            // 
            // lblPassword2
            // 
            this.lblPassword2.AutoSize = true;
            this.lblPassword2.Location = new System.Drawing.Point(17, 145);
            this.lblPassword2.Name = "lblPassword2";
            this.lblPassword2.Size = new System.Drawing.Size(121, 13);
            this.lblPassword2.TabIndex = 12;
            this.lblPassword2.Text = "~Enter Password Again:";
            // 
            // txtPassword2
            // 
            this.txtPassword2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.txtPassword2.Location = new System.Drawing.Point(141, 142);
            this.txtPassword2.Name = "txtPassword2";
            this.txtPassword2.Size = new System.Drawing.Size(231, 20);
            this.txtPassword2.TabIndex = 1;
            this.txtPassword2.UseSystemPasswordChar = true;
            this.txtPassword2.TextChanged += new EventHandler(this.txtPassword2_TextChanged);
            // 
            // GuiProtectEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.lblPassword2);
            this.Controls.Add(this.txtPassword2);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.btnOK);
            this.Name = "GuiProtectEdit";
            this.Size = new System.Drawing.Size(393, 225);
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
