namespace Cognex.InSight.EZBuilderView.ContextPane
{
    partial class BaseInspectMyPartControl
    {

        private AddToolControl ctlDirections;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Telerik.WinControls.UI.RadSplitContainer radSplitStandardSettingsContainer;
        private Telerik.WinControls.UI.SplitPanel splitPanel1;
        private Telerik.WinControls.UI.RadPanel pnlSettingsWorkaround;
        private Telerik.WinControls.UI.SplitPanel splitPanel2;
        private Telerik.WinControls.UI.RadPanel pnlToolEditControls;
        private Cognex.InSight.Controls.UI.ErrorProvider errorProvider;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseInspectMyPartControl));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ctlDirections = new Cognex.InSight.EZBuilderView.ContextPane.AddToolControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.radSplitStandardSettingsContainer = new Telerik.WinControls.UI.RadSplitContainer();
            this.splitPanel1 = new Telerik.WinControls.UI.SplitPanel();
            this.pnlSettingsWorkaround = new Telerik.WinControls.UI.RadPanel();
            this.splitPanel2 = new Telerik.WinControls.UI.SplitPanel();
            this.pnlToolEditControls = new Telerik.WinControls.UI.RadPanel();
            this.errorProvider = new Cognex.InSight.Controls.UI.ErrorProvider(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radSplitStandardSettingsContainer)).BeginInit();
            this.radSplitStandardSettingsContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel1)).BeginInit();
            this.splitPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSettingsWorkaround)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel2)).BeginInit();
            this.splitPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlToolEditControls)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // ctlDirections
            // 
            resources.ApplyResources(this.ctlDirections, "ctlDirections");
            this.ctlDirections.Name = "ctlDirections";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.ctlDirections, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.radSplitStandardSettingsContainer, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // radSplitStandardSettingsContainer
            // 
            this.radSplitStandardSettingsContainer.Controls.Add(this.splitPanel1);
            this.radSplitStandardSettingsContainer.Controls.Add(this.splitPanel2);
            resources.ApplyResources(this.radSplitStandardSettingsContainer, "radSplitStandardSettingsContainer");
            this.radSplitStandardSettingsContainer.Name = "radSplitStandardSettingsContainer";
            // 
            // 
            // 
            this.radSplitStandardSettingsContainer.RootElement.MinSize = new System.Drawing.Size(25, 25);
            this.radSplitStandardSettingsContainer.SplitterWidth = 4;
            this.radSplitStandardSettingsContainer.TabStop = false;
            // 
            // splitPanel1
            // 
            this.splitPanel1.Controls.Add(this.pnlSettingsWorkaround);
            resources.ApplyResources(this.splitPanel1, "splitPanel1");
            this.splitPanel1.Name = "splitPanel1";
            // 
            // 
            // 
            this.splitPanel1.RootElement.MinSize = new System.Drawing.Size(25, 25);
            this.splitPanel1.TabStop = false;
            // 
            // pnlSettingsWorkaround
            // 
            resources.ApplyResources(this.pnlSettingsWorkaround, "pnlSettingsWorkaround");
            this.pnlSettingsWorkaround.Name = "pnlSettingsWorkaround";
            // 
            // splitPanel2
            // 
            this.splitPanel2.Controls.Add(this.pnlToolEditControls);
            resources.ApplyResources(this.splitPanel2, "splitPanel2");
            this.splitPanel2.Name = "splitPanel2";
            // 
            // 
            // 
            this.splitPanel2.RootElement.MinSize = new System.Drawing.Size(25, 25);
            this.splitPanel2.TabStop = false;
            // 
            // pnlToolEditControls
            // 
            resources.ApplyResources(this.pnlToolEditControls, "pnlToolEditControls");
            this.pnlToolEditControls.Name = "pnlToolEditControls";
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // BaseInspectMyPartControl
            // 
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "BaseInspectMyPartControl";
            resources.ApplyResources(this, "$this");
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radSplitStandardSettingsContainer)).EndInit();
            this.radSplitStandardSettingsContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel1)).EndInit();
            this.splitPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlSettingsWorkaround)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel2)).EndInit();
            this.splitPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlToolEditControls)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
