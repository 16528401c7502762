/*
 * Shows a two-step prompt for changing the job size. A warning form with an error icon and
 * OK/Cancel opens first, and only if it is accepted does the job size dialog open for the same
 * camera and EasyBuilder system. Both forms open through the system's display.
 */
using Cognex.InSight.Controls.UI;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Reflection;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    internal static class EasyBuilderJobSizePrompt
    {
        public static DialogResult Show(EasyBuilderSystem easyBuilderSystem)
        {
            var insight = easyBuilderSystem.InSight;
            var display = easyBuilderSystem.Display;
            // Stays Cancel when the warning is declined, so callers get Cancel without the job
            // size dialog ever opening.
            var state = DialogResult.Cancel;

            var promptForm = new EasyBuilderJobSizePromptForm();
            display.OpenDialog(promptForm, true, true);
            // The result is read right after OpenDialog, so this relies on that call returning
            // only once the form has closed.
            if (promptForm.DialogResult == DialogResult.OK)
            {
                var dlg = new EasyBuilderJobSizeDialog();
                // InSight is set first because its setter queries the camera's ActiveCellLimit
                // config, and a network exception from that query escapes from Show.
                dlg.InSight = insight;
                dlg.EZSystem = easyBuilderSystem;
                display.OpenDialog(dlg, true, true);
                state = dlg.DialogResult;
            }
            return state;
        }
    }

    internal class EasyBuilderJobSizePromptForm : Cognex.InSight.Controls.UI.Dialog
    {
        public EasyBuilderJobSizePromptForm()
        {
            InitializeComponent();
            // The icon comes from the system error icon at run time, not from the form's
            // resources.
            picErrorImage.Image = SystemIcons.Error.ToBitmap();
        }

        private Stream GetEmbeddedStream(string name)
        {
            return Assembly.GetAssembly(GetType()).GetManifestResourceStream(name);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EasyBuilderJobSizePromptForm));
            this.picErrorImage = new System.Windows.Forms.PictureBox();
            this.lblMessage = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlOkCancel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
            ((System.ComponentModel.ISupportInitialize)(this.picErrorImage)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // picErrorImage
            // 
            resources.ApplyResources(this.picErrorImage, "picErrorImage");
            this.picErrorImage.Name = "picErrorImage";
            this.picErrorImage.TabStop = false;
            // 
            // lblMessage
            // 
            resources.ApplyResources(this.lblMessage, "lblMessage");
            this.lblMessage.Name = "lblMessage";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlOkCancel, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.BackColor = System.Drawing.SystemColors.Window;
            this.tableLayoutPanel3.Controls.Add(this.picErrorImage, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.lblMessage, 1, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // pnlOkCancel
            // 
            resources.ApplyResources(this.pnlOkCancel, "pnlOkCancel");
            this.pnlOkCancel.Name = "pnlOkCancel";
            this.pnlOkCancel.OkayErrorProviderMessage = "";
            this.pnlOkCancel.OkayWarningProviderMessage = "";
            this.pnlOkCancel.OkErrorProviderMessage = "";
            // 
            // EasyBuilderJobSizePromptForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EasyBuilderJobSizePromptForm";
            this.RootElement.ApplyShapeToControl = true;
            ((System.ComponentModel.ISupportInitialize)(this.picErrorImage)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox picErrorImage;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private OkayCancelPanel pnlOkCancel;
        private TableLayoutPanel tableLayoutPanel3;
    }
}
