using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.InSight.Controls;

namespace Cognex.InSight.Controls.Display.Protocols
{
    /// <summary>
    /// User control that holds a number of widgets used to enter Profinet setup parameters.
    /// </summary>
    /// <remarks>This control is designed to be embedded into a dialog box that also contains 
    /// OK and Cancel buttons. Note that it is the responsiblity of  the containing dialog box 
    /// to call the <see cref="OnOK"/> method when it is ok to apply the settings.</remarks>
    /// 
    [ToolboxItem(false)]
    public class ProfinetSettingsControl : System.Windows.Forms.UserControl, IProfinetSettingsView
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox chkStationNameEnabled;
        private System.Windows.Forms.Label lblStationName;
        private System.Windows.Forms.TextBox txtStationName;
        private System.Windows.Forms.GroupBox grpStationName;
        private System.Windows.Forms.ErrorProvider errStationName;

        private ProfinetSettingsController mController;
        /// <summary>
        /// These fields are the view state the controller reads and writes through
        /// IProfinetSettingsView. The check box and text box are copied from them only in
        /// UpdateControl.
        /// </summary>
        private bool mStationNameEnabled;
        private string mStationName=string.Empty;


        /// <summary>
        /// Constructs a new instance of <see cref="ProfinetSettingsControl"/>.
        /// </summary>
        public ProfinetSettingsControl()
        {
            InitializeComponent();
            // The controller is created after InitializeComponent and receives this control as its
            // view.
            mController = new ProfinetSettingsController(this);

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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfinetSettingsControl));
            this.chkStationNameEnabled = new System.Windows.Forms.CheckBox();
            this.lblStationName = new System.Windows.Forms.Label();
            this.txtStationName = new System.Windows.Forms.TextBox();
            this.grpStationName = new System.Windows.Forms.GroupBox();
            this.errStationName = new System.Windows.Forms.ErrorProvider(this.components);
            this.grpStationName.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errStationName)).BeginInit();
            this.SuspendLayout();
            // 
            // chkStationNameEnabled
            // 
            resources.ApplyResources(this.chkStationNameEnabled, "chkStationNameEnabled");
            this.chkStationNameEnabled.Name = "chkStationNameEnabled";
            this.chkStationNameEnabled.UseVisualStyleBackColor = true;
            this.chkStationNameEnabled.CheckedChanged += new System.EventHandler(this.chkStationNameEnabled_CheckedChanged);
            // 
            // lblStationName
            // 
            resources.ApplyResources(this.lblStationName, "lblStationName");
            this.lblStationName.Name = "lblStationName";
            // 
            // txtStationName
            // 
            resources.ApplyResources(this.txtStationName, "txtStationName");
            this.txtStationName.Name = "txtStationName";
            this.txtStationName.TextChanged += new System.EventHandler(this.txtStationName_TextChanged);
            // 
            // grpStationName
            // 
            this.grpStationName.Controls.Add(this.chkStationNameEnabled);
            this.grpStationName.Controls.Add(this.txtStationName);
            this.grpStationName.Controls.Add(this.lblStationName);
            resources.ApplyResources(this.grpStationName, "grpStationName");
            this.grpStationName.Name = "grpStationName";
            this.grpStationName.TabStop = false;
            // 
            // errStationName
            // 
            this.errStationName.ContainerControl = this;
            // 
            // ProfinetSettingsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpStationName);
            this.Name = "ProfinetSettingsControl";
            this.grpStationName.ResumeLayout(false);
            this.grpStationName.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errStationName)).EndInit();
            this.ResumeLayout(false);
        }

        #region IProfinetSettingsView Members

        /// <summary>
        /// The <see cref="SolmetorInSight"/> that represents the sensor being configured.
        /// </summary>
        internal SolmetorInSight InSight
        {

            get { return mController.InSight; }
            set { mController.InSight = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="ProfinetSettings"/> that hold the values from the sensor.
        /// </summary>
        internal ProfinetSettings Settings
        {

            get { return mController.Settings; }
            set { mController.Settings = value; }
        }

        /// <summary>
        /// Saves the values in the ProfinetSettingsController.
        /// </summary>
        /// <remarks>The containing dialog box that is responsible for applying the settings.</remarks>
        internal void OnOK()
        {
            mController.OnCommit();
        }


        #endregion

        #region IProfinetSettingsView Members


        /// <summary>
        /// enables/disables staion name.
        /// </summary>
        public bool StationNameEnabled
        {
            get
            {
                return mStationNameEnabled;
            }
            set
            {
                mStationNameEnabled = value;
            }
        }

        /// <summary>
        /// Holds the station name
        /// </summary>
        public string StationName
        {
            get { return mStationName; }
            set { mStationName = value; }
        }


        /// <summary>
        /// Updates the display to show the current operating mode.
        /// </summary>
        public void UpdateControl()
        {

            // Only differing values are written, so the change handlers below run only for a real
            // change. Each of those handlers re-validates and updates the OK button.
            if (this.chkStationNameEnabled.Checked != this.mStationNameEnabled)
                this.chkStationNameEnabled.Checked = this.mStationNameEnabled;

            if (this.txtStationName.Text != this.mStationName)
                this.txtStationName.Text = this.mStationName;

            this.txtStationName.Enabled = this.mStationNameEnabled;
        }


        #endregion

        /// <summary>
        /// Only valid text is stored, so mStationName keeps its last valid value while the box
        /// holds invalid text. The OK state reaches the parent only when it is a
        /// ProfinetSettingsDialog, and any failure of that cast or call is swallowed.
        /// </summary>
        private void txtStationName_TextChanged(object sender, EventArgs e)
        {
            //validate the string to have only allowed chars.
            string newName = this.txtStationName.Text;
            string errorText;
            bool validString = mController.ValidateStationName(newName, out errorText);
            if (!validString && !mStationNameEnabled)
            {
                // A disabled name is not used, so the error is cleared and OK is allowed.
                errStationName.Clear();
                try
                {
                    ((ProfinetSettingsDialog)this.Parent).UpdateOKEnabled(true);
                }
                catch {/*Ignore Exceptions*/ }
            }
            else if (!validString)
            {
                errStationName.SetError(this.txtStationName, errorText);
                //Disable Ok button
                try
                {
                    ((ProfinetSettingsDialog)this.Parent).UpdateOKEnabled(validString);
                }
                catch {/*Ignore Exceptions*/ }

            }
            else
            {
                errStationName.Clear();
                mStationName = this.txtStationName.Text;
                //Enable Ok button if everything is fine
                try
                {
                    ((ProfinetSettingsDialog)this.Parent).UpdateOKEnabled(validString);
                }
                catch {/*Ignore Exceptions*/ }
            }

        }

        /// <summary>
        /// Unchecking clears any error and enables OK whatever the text holds. Checking
        /// re-validates the current text and sets OK from the result.
        /// </summary>
        private void chkStationNameEnabled_CheckedChanged(object sender, EventArgs e)
        {
            mStationNameEnabled = this.chkStationNameEnabled.Checked;
            this.txtStationName.Enabled = mStationNameEnabled;
            if (txtStationName.Enabled)
            {
                string errorText;
                //validate the string to have only allowed chars.
                string newName = this.txtStationName.Text;
                bool validString = mController.ValidateStationName(newName, out errorText);
                if (!validString)
                    errStationName.SetError(this.txtStationName, errorText);

                try
                {
                    ((ProfinetSettingsDialog)this.Parent).UpdateOKEnabled(validString);
                }
                catch { /*Ignore Exceptions*/ }
            }
            else
            {
                errStationName.Clear();
                try
                {
                    ((ProfinetSettingsDialog)this.Parent).UpdateOKEnabled(true);
                }
                catch { /*Ignore Exceptions*/ }
            }
        }
    }
}
