/*
 * A WinForms panel with an info label and a select-point button that raises BeginEdit when
 * clicked, so the host can start editing the attached tool. The button's enabled state is computed
 * once, in the two-argument constructor. It requires the tool to be enabled, the connected user to
 * hold modify permissions, the sensor to be in Edit state and live acquisition to be off.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.UserAccess;

namespace Cognex.InSight.EZBuilderView.Tools
{
    public class RobotBaseControl : UserControl, IEasyBuilderToolEditControl, IHaveLayoutConstraints
    {
        private IContainer components;
        private Cognex.InSight.Controls.UI.Button btnSelectPoint;
        private Cognex.Controls.GroupBox infoBox;
        private Cognex.Controls.Label infoLabel;
        private System.Windows.Forms.TableLayoutPanel infoPanel;

        public RobotBaseControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// easyBuilderSystem must not be null, since its InSight is read immediately; the enabled
        /// state set here is not recomputed anywhere else in this class.
        /// </summary>
        public RobotBaseControl(EasyBuilderSystem easyBuilderSystem, EasyBuilderTool tool) : this()
        {
            this.EzSystem = easyBuilderSystem;
            this.InSight = this.EzSystem.InSight;
            this.Tool = tool;
            this.UpdateSelectPointsEnabled();
        } 

        protected override void Dispose(bool disposing)
        {
            // References to the sensor and system are dropped on dispose; designer components are
            // disposed only when disposing is true.
            if (disposing)
            {
                this.InSight = null;
                EzSystem = null;
                this.components?.Dispose();
            }
            base.Dispose(disposing);
        }

        #region EasyBuilder support

        /// <summary>
        /// Gets the easy builder tool that this control is editing.
        /// </summary>
        public EasyBuilderTool Tool { get; private set; }


        /// <summary>
        /// Occurs when the control has begun editing its attached tool.
        /// </summary>
        public event EventHandler BeginEdit;

        private SolmetorInSight InSight { get; set; }
        private EasyBuilderSystem EzSystem { get; set; }

        #endregion EasyBuilder support
        #region Implementation of the IHaveLayoutConstraints interface
        public LayoutConstraints GetLayoutConstraints()
        {
            // Asks the host layout to let buttons size themselves.
            return new LayoutConstraints
            {
                ButtonsShouldAutosize = true
            };
        }
        #endregion Implementation of the IHaveLayoutConstraints interface
        private void UpdateSelectPointsEnabled()
        {
            this.btnSelectPoint.Enabled = Tool.EnabledStatus && HasPermission()
                                          && InSight.State == SolmetorInSightState.Edit && InSight.LiveAcquisition == false;
        }
        private bool HasPermission()
        {
            // With no sensor or no connected user, permission is denied.
            ISolmetorConnectedUser connectedUser = InSight?.ConnectedUser;
            if (connectedUser == null)
            {
                return false;
            }
            return connectedUser.HasAnyModifyPermissions;
        }

        #region event handling
        private void btnSelectPoint_Click(object sender, EventArgs e)
        {
            this.BeginEdit?.Invoke(this, EventArgs.Empty);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RobotBaseControl));
            this.btnSelectPoint = new Cognex.InSight.Controls.UI.Button();
            this.infoBox = new Cognex.Controls.GroupBox();
            this.infoLabel = new Cognex.Controls.Label();
            this.infoPanel = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectPoint)).BeginInit();
            this.infoBox.SuspendLayout();
            this.infoPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSelectPoint
            // 
            resources.ApplyResources(this.btnSelectPoint, "btnSelectPoint");
            this.btnSelectPoint.Name = "btnSelectPoint";
            ((Telerik.WinControls.RadElement)(this.btnSelectPoint.RootElement)).MinSize = new System.Drawing.Size(74, 24);
            this.btnSelectPoint.Click += new System.EventHandler(this.btnSelectPoint_Click);
            // 
            // infoBox
            // 
            resources.ApplyResources(this.infoBox, "infoBox");
            this.infoBox.Controls.Add(this.infoPanel);
            this.infoBox.Name = "infoBox";
            this.infoBox.TabStop = false;
            
            // 
            // infoLabel
            // 
            resources.ApplyResources(this.infoLabel, "infoLabel");
            this.infoLabel.BackColor = System.Drawing.Color.Transparent;
            this.infoLabel.Name = "infoLabel";
            // 
            // infoPanel
            // 
            resources.ApplyResources(this.infoPanel, "infoPanel");
            this.infoPanel.Controls.Add(this.infoLabel, 0, 0);
            this.infoPanel.Controls.Add(this.btnSelectPoint, 0, 1);
            this.infoPanel.Name = "infoPanel";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.infoBox);
            this.Name = "RobotBaseControl";
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectPoint)).EndInit();
            this.infoBox.ResumeLayout(false);
            this.infoBox.PerformLayout();
            this.infoPanel.ResumeLayout(false);
            this.infoPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
