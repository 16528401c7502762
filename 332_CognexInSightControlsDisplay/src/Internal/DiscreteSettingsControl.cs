/*
 * Builds a discrete I/O settings panel with a DiscreteSettingsGridControl, an I/O module display
 * and a de-energize-while-offline check box, and keeps the state in a DiscreteSettingsModel built
 * over it. Settings and InSight set here go to both the model and the module display. The model
 * calls back through IDiscreteSettingsModelView, and its Initialize call binds the grid to the
 * model.
 */
using System.ComponentModel;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.UserAccess;
using Cognex.InSight.UserAccess.Internal;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.Controls.Display.Internal
{
    public class DiscreteSettingsControl : System.Windows.Forms.UserControl, IFenvavelPermissionBased, IDiscreteSettingsModelView
    {
        private DiscreteSettingsModel mModel;
        private IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Cognex.InSight.Controls.UI.CheckBox chkDeEnergizeOutputsWhileOffline;
        private SolmetorIoModuleDisplayControl ctrlIoModuleDisplay;
        private DiscreteSettingsGridControl gridLines;

        public DiscreteSettingsControl()
        {
            this.InitializeComponent();
            // Created after InitializeComponent, so gridLines and the check box already exist when
            // the model calls back into this view.
            this.mModel = new DiscreteSettingsModel(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorSettings Settings
        {
            get => this.mModel.Settings;
            set
            {
                this.mModel.Settings = value;
                this.ctrlIoModuleDisplay.Settings = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorInSight InSight
        {
            get => this.mModel.InSight;
            set
            {
                this.mModel.InSight = value;
                this.ctrlIoModuleDisplay.InSight = value;
                this.UpdatePermissionsFromInSight(value);
            }
        }

        public void OnOK()
        {
            this.mModel.OnOK();
        }

        void IFenvavelPermissionBased.UpdatePermissions(ISolmetorConnectedUser inSightUser, ISolmetorConnectedUser explorerUser)
        {
            // Editing depends only on the InSight user's IS.CFG modify permission. The check box
            // is set to the same value, which replaces any state from
            // DeEnergizeOutputsWhileOfflineEnabled.
            this.Enabled = inSightUser.HasModifyPermission("IS.CFG");
            this.chkDeEnergizeOutputsWhileOffline.Enabled = this.Enabled;
        }

        bool IDiscreteSettingsModelView.DeEnergizeOutputsWhileOffline
        {
            get => this.chkDeEnergizeOutputsWhileOffline.Checked;
            set => this.chkDeEnergizeOutputsWhileOffline.Checked = value;
        }

        bool IDiscreteSettingsModelView.DeEnergizeOutputsWhileOfflineEnabled
        {
            set => this.chkDeEnergizeOutputsWhileOffline.Enabled = value;
        }

        void IDiscreteSettingsModelView.Initialize()
        {
            // Binding happens when the model asks for it, not when the control is built.
            this.gridLines.BindModel(this.mModel);
        }

        private void ctrlIoModuleDisplay_ConfigureModuleClicked(object sender, SolmetorIoConfigureModuleEventArgs e)
        {
            // A null Subject keeps the current settings. A non-null one goes through the Settings
            // setter, so the model and the module display both take it.
            if (e.Subject != null)
            {
                this.Settings = e.Subject;
            }
        }

        /// <summary>
        /// Places gridLines, the module display and the check box in rows 0, 1 and 2, and loads the
        /// check box's RootElement properties from localized resources.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(DiscreteSettingsControl));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.chkDeEnergizeOutputsWhileOffline = new Cognex.InSight.Controls.UI.CheckBox();
            this.ctrlIoModuleDisplay = new SolmetorIoModuleDisplayControl();
            this.gridLines = new DiscreteSettingsGridControl();
            this.tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)this.chkDeEnergizeOutputsWhileOffline).BeginInit();
            this.SuspendLayout();

            // tableLayoutPanel1
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.chkDeEnergizeOutputsWhileOffline, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.ctrlIoModuleDisplay, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.gridLines, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";

            // chkDeEnergizeOutputsWhileOffline
            resources.ApplyResources(this.chkDeEnergizeOutputsWhileOffline, "chkDeEnergizeOutputsWhileOffline");
            this.chkDeEnergizeOutputsWhileOffline.Name = "chkDeEnergizeOutputsWhileOffline";
            this.chkDeEnergizeOutputsWhileOffline.RootElement.AccessibleDescription = resources.GetString("chkDeEnergizeOutputsWhileOffline.RootElement.AccessibleDescription");
            this.chkDeEnergizeOutputsWhileOffline.RootElement.AccessibleName = resources.GetString("chkDeEnergizeOutputsWhileOffline.RootElement.AccessibleName");
            this.chkDeEnergizeOutputsWhileOffline.RootElement.Alignment = (System.Drawing.ContentAlignment)resources.GetObject("chkDeEnergizeOutputsWhileOffline.RootElement.Alignment");
            this.chkDeEnergizeOutputsWhileOffline.RootElement.AngleTransform = (float)resources.GetObject("chkDeEnergizeOutputsWhileOffline.RootElement.AngleTransform");
            this.chkDeEnergizeOutputsWhileOffline.RootElement.FlipText = (bool)resources.GetObject("chkDeEnergizeOutputsWhileOffline.RootElement.FlipText");
            this.chkDeEnergizeOutputsWhileOffline.RootElement.Margin = (System.Windows.Forms.Padding)resources.GetObject("chkDeEnergizeOutputsWhileOffline.RootElement.Margin");
            this.chkDeEnergizeOutputsWhileOffline.RootElement.Text = resources.GetString("chkDeEnergizeOutputsWhileOffline.RootElement.Text");
            this.chkDeEnergizeOutputsWhileOffline.RootElement.TextOrientation = (System.Windows.Forms.Orientation)resources.GetObject("chkDeEnergizeOutputsWhileOffline.RootElement.TextOrientation");

            // ctrlIoModuleDisplay
            resources.ApplyResources(this.ctrlIoModuleDisplay, "ctrlIoModuleDisplay");
            this.ctrlIoModuleDisplay.Name = "ctrlIoModuleDisplay";
            this.ctrlIoModuleDisplay.ConfigureModuleClicked += this.ctrlIoModuleDisplay_ConfigureModuleClicked;

            // gridLines
            resources.ApplyResources(this.gridLines, "gridLines");
            this.gridLines.Name = "gridLines";

            // DiscreteSettingsControl
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "DiscreteSettingsControl";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((ISupportInitialize)this.chkDeEnergizeOutputsWhileOffline).EndInit();
            this.ResumeLayout(false);
        }
    }
}
