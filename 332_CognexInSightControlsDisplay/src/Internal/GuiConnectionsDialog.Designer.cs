namespace Cognex.InSight.Controls.Display.Internal
{
    partial class GuiConnectionsDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GuiConnectionsDialog));
            this.pnlLayout = new System.Windows.Forms.TableLayoutPanel();
            this.okayCancelPanel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
            this.groupServer = new Cognex.Controls.GroupBox();
            this.pnlHmiServer = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxAllowLocalStorage = new Cognex.InSight.Controls.UI.CheckBox();
            this.labelAllowLocalStorage = new Cognex.Controls.Label();
            this.checkAllowAdjustImage = new Cognex.InSight.Controls.UI.CheckBox();
            this.checkAllowSwitchView = new Cognex.InSight.Controls.UI.CheckBox();
            this.labelAllowAdjustImage = new Cognex.Controls.Label();
            this.checkSoftOnline = new Cognex.InSight.Controls.UI.CheckBox();
            this.checkTrigger = new Cognex.InSight.Controls.UI.CheckBox();
            this.numericEditInactivityTimeout = new Cognex.InSight.Controls.UI.NumericEdit();
            this.labelAllowTrigger = new Cognex.Controls.Label();
            this.labelInactivityTimeout = new Cognex.Controls.Label();
            this.checkAllowFocus = new Cognex.InSight.Controls.UI.CheckBox();
            this.labelEnabled = new Cognex.Controls.Label();
            this.labelAllowFocus = new Cognex.Controls.Label();
            this.labelAllowSwitchView = new Cognex.Controls.Label();
            this.numericEditPort = new Cognex.InSight.Controls.UI.NumericEdit();
            this.checkBoxServerEnabled = new Cognex.InSight.Controls.UI.CheckBox();
            this.labelAllowSoftOnline = new Cognex.Controls.Label();
            this.labelPort = new Cognex.Controls.Label();
            this.labelMinutes = new Cognex.Controls.Label();
            this.labelImageResolution = new Cognex.Controls.Label();
            this.cboImageResolution = new Cognex.InSight.Controls.UI.DropDownList();
            this.pnlMaxConnections = new System.Windows.Forms.TableLayoutPanel();
            this.labelMaxConnections = new Cognex.Controls.Label();
            this.numericEditMaxConnections = new Cognex.InSight.Controls.UI.NumericEdit();
            this.pnlLayout.SuspendLayout();
            this.groupServer.SuspendLayout();
            this.pnlHmiServer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxAllowLocalStorage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkAllowAdjustImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkAllowSwitchView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkSoftOnline)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkTrigger)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditInactivityTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkAllowFocus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxServerEnabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboImageResolution)).BeginInit();
            this.pnlMaxConnections.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditMaxConnections)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlLayout
            // 
            resources.ApplyResources(this.pnlLayout, "pnlLayout");
            this.pnlLayout.Controls.Add(this.okayCancelPanel, 0, 7);
            this.pnlLayout.Controls.Add(this.groupServer, 0, 1);
            this.pnlLayout.Controls.Add(this.pnlMaxConnections, 0, 0);
            this.pnlLayout.Name = "pnlLayout";
            // 
            // okayCancelPanel
            // 
            resources.ApplyResources(this.okayCancelPanel, "okayCancelPanel");
            this.okayCancelPanel.Name = "okayCancelPanel";
            this.okayCancelPanel.OkayErrorProviderMessage = "";
            this.okayCancelPanel.OkayWarningProviderMessage = "";
            this.okayCancelPanel.OkErrorProviderMessage = "";
            // 
            // groupServer
            // 
            resources.ApplyResources(this.groupServer, "groupServer");
            this.groupServer.Controls.Add(this.pnlHmiServer);
            this.groupServer.Name = "groupServer";
            this.groupServer.TabStop = false;
            // 
            // pnlHmiServer
            // 
            resources.ApplyResources(this.pnlHmiServer, "pnlHmiServer");
            this.pnlHmiServer.Controls.Add(this.checkBoxAllowLocalStorage, 1, 4);
            this.pnlHmiServer.Controls.Add(this.labelAllowLocalStorage, 0, 4);
            this.pnlHmiServer.Controls.Add(this.checkAllowAdjustImage, 1, 9);
            this.pnlHmiServer.Controls.Add(this.checkAllowSwitchView, 1, 5);
            this.pnlHmiServer.Controls.Add(this.labelAllowAdjustImage, 0, 9);
            this.pnlHmiServer.Controls.Add(this.checkSoftOnline, 1, 6);
            this.pnlHmiServer.Controls.Add(this.checkTrigger, 1, 8);
            this.pnlHmiServer.Controls.Add(this.numericEditInactivityTimeout, 1, 2);
            this.pnlHmiServer.Controls.Add(this.labelAllowTrigger, 0, 8);
            this.pnlHmiServer.Controls.Add(this.labelInactivityTimeout, 0, 2);
            this.pnlHmiServer.Controls.Add(this.checkAllowFocus, 1, 7);
            this.pnlHmiServer.Controls.Add(this.labelEnabled, 0, 0);
            this.pnlHmiServer.Controls.Add(this.labelAllowFocus, 0, 7);
            this.pnlHmiServer.Controls.Add(this.labelAllowSwitchView, 0, 5);
            this.pnlHmiServer.Controls.Add(this.numericEditPort, 1, 1);
            this.pnlHmiServer.Controls.Add(this.checkBoxServerEnabled, 1, 0);
            this.pnlHmiServer.Controls.Add(this.labelAllowSoftOnline, 0, 6);
            this.pnlHmiServer.Controls.Add(this.labelPort, 0, 1);
            this.pnlHmiServer.Controls.Add(this.labelMinutes, 2, 2);
            this.pnlHmiServer.Controls.Add(this.labelImageResolution, 0, 3);
            this.pnlHmiServer.Controls.Add(this.cboImageResolution, 1, 3);
            this.pnlHmiServer.Name = "pnlHmiServer";
            // 
            // checkBoxAllowLocalStorage
            // 
            resources.ApplyResources(this.checkBoxAllowLocalStorage, "checkBoxAllowLocalStorage");
            this.checkBoxAllowLocalStorage.Name = "checkBoxAllowLocalStorage";
            // 
            // labelAllowLocalStorage
            // 
            resources.ApplyResources(this.labelAllowLocalStorage, "labelAllowLocalStorage");
            this.labelAllowLocalStorage.BackColor = System.Drawing.Color.Transparent;
            this.labelAllowLocalStorage.Name = "labelAllowLocalStorage";
            // 
            // checkAllowAdjustImage
            // 
            resources.ApplyResources(this.checkAllowAdjustImage, "checkAllowAdjustImage");
            this.checkAllowAdjustImage.Name = "checkAllowAdjustImage";
            // 
            // checkAllowSwitchView
            // 
            resources.ApplyResources(this.checkAllowSwitchView, "checkAllowSwitchView");
            this.checkAllowSwitchView.Name = "checkAllowSwitchView";
            // 
            // labelAllowAdjustImage
            // 
            resources.ApplyResources(this.labelAllowAdjustImage, "labelAllowAdjustImage");
            this.labelAllowAdjustImage.BackColor = System.Drawing.Color.Transparent;
            this.labelAllowAdjustImage.Name = "labelAllowAdjustImage";
            // 
            // checkSoftOnline
            // 
            resources.ApplyResources(this.checkSoftOnline, "checkSoftOnline");
            this.checkSoftOnline.Name = "checkSoftOnline";
            // 
            // checkTrigger
            // 
            resources.ApplyResources(this.checkTrigger, "checkTrigger");
            this.checkTrigger.Name = "checkTrigger";
            // 
            // numericEditInactivityTimeout
            // 
            resources.ApplyResources(this.numericEditInactivityTimeout, "numericEditInactivityTimeout");
            this.numericEditInactivityTimeout.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericEditInactivityTimeout.Name = "numericEditInactivityTimeout";
            this.numericEditInactivityTimeout.RootElement.MaxSize = new System.Drawing.Size(70, 0);
            this.numericEditInactivityTimeout.RootElement.MinSize = new System.Drawing.Size(0, 20);
            this.numericEditInactivityTimeout.TabStop = false;
            this.numericEditInactivityTimeout.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.numericEditInactivityTimeout.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // labelAllowTrigger
            // 
            resources.ApplyResources(this.labelAllowTrigger, "labelAllowTrigger");
            this.labelAllowTrigger.BackColor = System.Drawing.Color.Transparent;
            this.labelAllowTrigger.Name = "labelAllowTrigger";
            // 
            // labelInactivityTimeout
            // 
            resources.ApplyResources(this.labelInactivityTimeout, "labelInactivityTimeout");
            this.labelInactivityTimeout.BackColor = System.Drawing.Color.Transparent;
            this.labelInactivityTimeout.Name = "labelInactivityTimeout";
            // 
            // checkAllowFocus
            // 
            resources.ApplyResources(this.checkAllowFocus, "checkAllowFocus");
            this.checkAllowFocus.Name = "checkAllowFocus";
            // 
            // labelEnabled
            // 
            resources.ApplyResources(this.labelEnabled, "labelEnabled");
            this.labelEnabled.BackColor = System.Drawing.Color.Transparent;
            this.labelEnabled.Name = "labelEnabled";
            // 
            // labelAllowFocus
            // 
            resources.ApplyResources(this.labelAllowFocus, "labelAllowFocus");
            this.labelAllowFocus.BackColor = System.Drawing.Color.Transparent;
            this.labelAllowFocus.Name = "labelAllowFocus";
            // 
            // labelAllowSwitchView
            // 
            resources.ApplyResources(this.labelAllowSwitchView, "labelAllowSwitchView");
            this.labelAllowSwitchView.BackColor = System.Drawing.Color.Transparent;
            this.labelAllowSwitchView.Name = "labelAllowSwitchView";
            // 
            // numericEditPort
            // 
            resources.ApplyResources(this.numericEditPort, "numericEditPort");
            this.numericEditPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericEditPort.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericEditPort.Name = "numericEditPort";
            this.numericEditPort.RootElement.MaxSize = new System.Drawing.Size(70, 0);
            this.numericEditPort.RootElement.MinSize = new System.Drawing.Size(0, 20);
            this.numericEditPort.TabStop = false;
            this.numericEditPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.numericEditPort.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // checkBoxServerEnabled
            // 
            resources.ApplyResources(this.checkBoxServerEnabled, "checkBoxServerEnabled");
            this.checkBoxServerEnabled.Name = "checkBoxServerEnabled";
            // 
            // labelAllowSoftOnline
            // 
            resources.ApplyResources(this.labelAllowSoftOnline, "labelAllowSoftOnline");
            this.labelAllowSoftOnline.BackColor = System.Drawing.Color.Transparent;
            this.labelAllowSoftOnline.Name = "labelAllowSoftOnline";
            // 
            // labelPort
            // 
            resources.ApplyResources(this.labelPort, "labelPort");
            this.labelPort.BackColor = System.Drawing.Color.Transparent;
            this.labelPort.Name = "labelPort";
            // 
            // labelMinutes
            // 
            resources.ApplyResources(this.labelMinutes, "labelMinutes");
            this.labelMinutes.BackColor = System.Drawing.Color.Transparent;
            this.labelMinutes.Name = "labelMinutes";
            // 
            // labelImageResolution
            // 
            resources.ApplyResources(this.labelImageResolution, "labelImageResolution");
            this.labelImageResolution.BackColor = System.Drawing.Color.Transparent;
            this.labelImageResolution.Name = "labelImageResolution";
            // 
            // cboImageResolution
            // 
            resources.ApplyResources(this.cboImageResolution, "cboImageResolution");
            this.cboImageResolution.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboImageResolution.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboImageResolution.Name = "cboImageResolution";
            this.cboImageResolution.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboImageResolution.SelectedTextValue = null;
            this.cboImageResolution.SuspendSelectionEvents = false;
            // 
            // pnlMaxConnections
            // 
            resources.ApplyResources(this.pnlMaxConnections, "pnlMaxConnections");
            this.pnlMaxConnections.Controls.Add(this.labelMaxConnections, 0, 0);
            this.pnlMaxConnections.Controls.Add(this.numericEditMaxConnections, 1, 0);
            this.pnlMaxConnections.Name = "pnlMaxConnections";
            // 
            // labelMaxConnections
            // 
            this.labelMaxConnections.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelMaxConnections, "labelMaxConnections");
            this.labelMaxConnections.Name = "labelMaxConnections";
            // 
            // numericEditMaxConnections
            // 
            resources.ApplyResources(this.numericEditMaxConnections, "numericEditMaxConnections");
            this.numericEditMaxConnections.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericEditMaxConnections.Name = "numericEditMaxConnections";
            this.numericEditMaxConnections.RootElement.MaxSize = new System.Drawing.Size(70, 0);
            this.numericEditMaxConnections.RootElement.MinSize = new System.Drawing.Size(0, 20);
            this.numericEditMaxConnections.TabStop = false;
            this.numericEditMaxConnections.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.numericEditMaxConnections.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // GuiConnectionsDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlLayout);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GuiConnectionsDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.pnlLayout.ResumeLayout(false);
            this.pnlLayout.PerformLayout();
            this.groupServer.ResumeLayout(false);
            this.groupServer.PerformLayout();
            this.pnlHmiServer.ResumeLayout(false);
            this.pnlHmiServer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxAllowLocalStorage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkAllowAdjustImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkAllowSwitchView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkSoftOnline)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkTrigger)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditInactivityTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkAllowFocus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxServerEnabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboImageResolution)).EndInit();
            this.pnlMaxConnections.ResumeLayout(false);
            this.pnlMaxConnections.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditMaxConnections)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Controls.UI.OkayCancelPanel okayCancelPanel;
        private Cognex.Controls.DataBinding.ControlCommandBinding<System.Windows.Forms.Control> mAcceptButtonBinding;
        private Controls.UI.CheckBox checkBoxServerEnabled;
        private System.Windows.Forms.TableLayoutPanel pnlLayout;
        private Controls.UI.NumericEdit numericEditPort;
        private Controls.UI.NumericEdit numericEditMaxConnections;
        private Cognex.Controls.Label labelPort;
        private Cognex.Controls.Label labelAllowFocus;
        private Cognex.Controls.Label labelMaxConnections;
        private Controls.UI.CheckBox checkAllowFocus;
        private Cognex.Controls.Label labelAllowSwitchView;
        private Cognex.Controls.Label labelAllowAdjustImage;
        private Cognex.Controls.Label labelAllowSoftOnline;
        private Cognex.Controls.Label labelAllowTrigger;
        private Cognex.Controls.GroupBox groupServer;
        private System.Windows.Forms.TableLayoutPanel pnlHmiServer;
        private Cognex.Controls.Label labelEnabled;
        private Controls.UI.CheckBox checkAllowSwitchView;
        private Controls.UI.CheckBox checkTrigger;
        private Controls.UI.CheckBox checkSoftOnline;
        private Controls.UI.CheckBox checkAllowAdjustImage;
        private Controls.UI.NumericEdit numericEditInactivityTimeout;
        private Cognex.Controls.Label labelInactivityTimeout;
        private Cognex.Controls.Label labelMinutes;
        private System.Windows.Forms.TableLayoutPanel pnlMaxConnections;
        private Controls.UI.CheckBox checkBoxAllowLocalStorage;
        private Cognex.Controls.Label labelAllowLocalStorage;
        private Cognex.Controls.Label labelImageResolution;
        private Controls.UI.DropDownList cboImageResolution;

        private readonly Cognex.Controls.DataBinding.ObjectBinder<HmiSettingsViewModel> mBinder;
        private readonly HmiSettingsViewModel mViewModel;
    }
}
