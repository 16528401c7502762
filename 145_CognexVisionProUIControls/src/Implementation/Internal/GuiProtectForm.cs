/*
 * Shows a GuiProtectEdit as a dialog centred on its parent, filling the client area. Calling
 * SetSubject passes the object to be protected through to the embedded control.
 */
using System.Windows.Forms;
using Cognex.VisionProUI.Controls.Properties;

namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
    public class GuiProtectForm : Form
    {
        public GuiProtectForm()
        {
            InitializeComponent();
        }

        public void SetSubject(object subject)
        {
            // Call this before ShowDialog so that the Protect click acts on this object.
            cogGuiProtectEdit.SetSubject(subject);
        }

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components;
        private GuiProtectEdit cogGuiProtectEdit;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GuiProtectForm));
            this.cogGuiProtectEdit = new GuiProtectEdit();
            this.SuspendLayout();
            // 
            // cogGuiProtectEdit
            // 
            this.cogGuiProtectEdit.Dock = DockStyle.Fill;
            this.cogGuiProtectEdit.Location = new System.Drawing.Point(0, 0);
            this.cogGuiProtectEdit.Name = "cogGuiProtectEdit";
            this.cogGuiProtectEdit.Size = new System.Drawing.Size(397, 218);
            this.cogGuiProtectEdit.TabIndex = 0;
            // 
            // GuiProtectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(397, 218);
            this.Controls.Add(this.cogGuiProtectEdit);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "GuiProtectForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Protect";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
