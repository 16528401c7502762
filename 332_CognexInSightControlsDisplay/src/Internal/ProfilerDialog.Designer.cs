using System;
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Controls.UI;

namespace Cognex.InSight.Controls.Display.Internal
{
	/// <summary>
	/// The Cognex profiler dialog class.  This dialog is used to control profiling for the current job.
	/// </summary>
	public class ProfilerDialog : Dialog
	{
		private System.ComponentModel.Container components = null;
		private Cognex.InSight.Controls.Display.Internal.ProfilerControl ctlProfilerControl;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfilerDialog));
            this.ctlProfilerControl = new Cognex.InSight.Controls.Display.Internal.ProfilerControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // ctlProfilerControl
            // 
            resources.ApplyResources(this.ctlProfilerControl, "ctlProfilerControl");
            this.ctlProfilerControl.Name = "ctlProfilerControl";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.ctlProfilerControl, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // ProfilerDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProfilerDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ProfilerDialog_HelpRequested);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion
        private ProfilerDialog()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="ProfilerDialog"/> class.
        /// </summary>
        /// <param name="display">The display control for which this dialog manages profiling.</param>
        public ProfilerDialog(IJobViewDisplay display) : this()
        {
            if (display != null && display.InSightInternal != null)
            {
                display.InSightInternal.StateChanged += new SolmetorStateChangedEventHandler(InSight_StateChanged);
                // Set the caption.
                try
                {
                    string sHostName = display.InSightInternal.Sensor.HostName;
                    Text = string.Format(Resources.InSightDisplay.ProfilerDialogTitle, sHostName, Text);
                }
                catch (Exception)
                { }
                
                // Pass the display to the profiler control.
                ctlProfilerControl.Display = display;
            }
        }
        /// <summary>
        /// Notification of the dialog closing event.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            if (ctlProfilerControl.Display != null && ctlProfilerControl.Display.InSightInternal != null)
            {
                ctlProfilerControl.Display.InSightInternal.StateChanged -= new SolmetorStateChangedEventHandler(InSight_StateChanged);
            }

            base.OnClosing(e);
        }
        /// <summary>
        /// Processes any shortcut keys sent to the profiler dialog.
        /// </summary>
        /// <param name="keyData">The <see cref="Keys"/> that represent the shortcut keys.</param>
        /// <returns></returns>
        protected override bool ProcessDialogKey(System.Windows.Forms.Keys keyData)
        {
            Keys keyCode = keyData & Keys.KeyCode;
            if (keyCode == Keys.F11 &&
                ctlProfilerControl.Display != null &&
                ctlProfilerControl.Display.Edit.ProcessShortcutKey(keyData))
            {
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }
        /// <summary>
        /// Handles closing the profiler dialog when requested to by the profiler control.
        /// </summary>
        public void OnCloseProfiler()
        {
            Close();
        }
        /// <summary>
        /// Event handler to respond to changes in the system.
        /// </summary>
        /// <param name="sender">The event source.</param>
        /// <param name="e">A <see cref="SolmetorStateChangedEventArgs"/> that contains event data.</param>
        private void InSight_StateChanged(object sender, SolmetorStateChangedEventArgs e)
        {
            if (e.State == SolmetorInSightState.Disconnected)
            {
                Close();
            }
        }

        private void ProfilerDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            SolmetorHelpProvider.ShowHelp(hlpevent, Resources.InSightDisplay.ProfilerDialogHelpTopic);
        }
  }
}
