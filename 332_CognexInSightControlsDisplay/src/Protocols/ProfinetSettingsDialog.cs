using System.ComponentModel;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Edit;

namespace Cognex.InSight.Controls.Display.Protocols
{
    /// <summary>
    /// This class provides a dialog for users to see and update Profinet settings.
    /// </summary>
    public class ProfinetSettingsDialog : Form
    {
        /// <summary>
        /// Container for controls in this form.
        /// </summary>
        private IContainer components;
        private OkCancelPanel pnlOkCancel;
        private ProfinetSettingsControl ctrlProfinetSettings;

        #region "Construction"
        /// <summary>
        /// Default Constructor.
        /// </summary>
        public ProfinetSettingsDialog()
        {
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// Gets or sets the current InSight.
        /// </summary>
        public SolmetorInSight InSight
        {
            // The dialog stores nothing itself. Both properties forward to the embedded settings
            // control.
            get { return ctrlProfinetSettings.InSight; }
            set { ctrlProfinetSettings.InSight = value; }
        }

        /// <summary>
        /// Gets or sets the Profinet settings.
        /// </summary>
        public ProfinetSettings Settings
        {
            get { return ctrlProfinetSettings.Settings; }
            set { ctrlProfinetSettings.Settings = value; }
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Form.Closing"/> event.
        /// </summary>
        /// <param name="e">A <see cref="T:System.ComponentModel.CancelEventArgs"/> that contains the event data.</param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // Only an OK result commits the control's edits. Cancel or the close box skips OnOK.
            // OnOK runs before base.OnClosing raises Closing, so it has already run even if a
            // handler then cancels the close.
            if (DialogResult == DialogResult.OK)
            {
                ctrlProfinetSettings.OnOK();
            }

            base.OnClosing(e);
        }

        /// <summary>
        /// Updates the valid settings to enable or disable OK button
        /// </summary>
        /// <param name="enabled"></param>
        internal void UpdateOKEnabled(bool enabled)
        {
            // Lets the OK button follow the validity of the settings. The panel starts with OK
            // enabled.
            pnlOkCancel.OkEnabled = enabled;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfinetSettingsDialog));
            this.pnlOkCancel = new Cognex.InSight.Controls.Edit.OkCancelPanel();
            this.ctrlProfinetSettings = new Cognex.InSight.Controls.Display.Protocols.ProfinetSettingsControl();
            this.SuspendLayout();
            // 
            // pnlOkCancel
            // 
            this.pnlOkCancel.CancelEnabled = true;
            this.pnlOkCancel.CancelVisible = true;
            resources.ApplyResources(this.pnlOkCancel, "pnlOkCancel");
            this.pnlOkCancel.Name = "pnlOkCancel";
            this.pnlOkCancel.OkEnabled = true;
            this.pnlOkCancel.OkVisible = true;
            // 
            // ctrlProfinetSettings
            // 
            resources.ApplyResources(this.ctrlProfinetSettings, "ctrlProfinetSettings");
            this.ctrlProfinetSettings.Name = "ctrlProfinetSettings";
            this.ctrlProfinetSettings.StationName = "";
            this.ctrlProfinetSettings.StationNameEnabled = false;
            // 
            // ProfinetSettingsDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ctrlProfinetSettings);
            this.Controls.Add(this.pnlOkCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProfinetSettingsDialog";
            this.ResumeLayout(false);
        }
    }
}
