using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Cognex.InSight.Controls;
using Cognex.InSight.EZBuilderView.Properties;
using Cognex.InSight.Controls.UI;
using Telerik.WinControls.UI;

namespace Cognex.InSight.EZBuilderView
{
    partial class ApplicationStepsPanel
    {
        private System.ComponentModel.IContainer components;
        private Telerik.WinControls.UI.RadPanel _applicationStepGroups;
        private System.Windows.Forms.TableLayoutPanel tblAppSteps;
        private Cognex.InSight.Controls.UI.GroupBox _runGroupContainer;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private Cognex.InSight.Controls.UI.ToggleButton _btnRunJob;
        private Cognex.InSight.Controls.UI.ToggleButton _btnFilmStrip;
        private Cognex.InSight.Controls.UI.ToggleButton _btnSaveJob;
        private Cognex.InSight.Controls.UI.GroupBox _configureGroupContainer;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private Cognex.InSight.Controls.UI.ToggleButton _btnSetupCommunication;
        private Cognex.InSight.Controls.UI.ToggleButton _btnSetupIO;
        private Cognex.InSight.Controls.UI.GroupBox _setupGroupContainer;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private Cognex.InSight.Controls.UI.ToggleButton _btnLocatePart;
        private Cognex.InSight.Controls.UI.ToggleButton _btnInspectPart;
        private Cognex.InSight.Controls.UI.GroupBox _startGroupContainer;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private Cognex.InSight.Controls.UI.ToggleButton _btnGetConnected;
        private Cognex.InSight.Controls.UI.ToggleButton _btnSetupImage;
        private Telerik.WinControls.UI.RadScrollablePanel radScrollablePanel1;
        private Cognex.InSight.Controls.UI.ButtonMinimizer buttonMinimizer;
        private Cognex.InSight.Controls.SolmetorActionObjectList mActionObjectList;

        #region Windows Designer generated code

        /// <summary>
        /// Designer method for initializing the ApplicationStepsPanel.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ApplicationStepsPanel));
            this.radScrollablePanel1 = new Telerik.WinControls.UI.RadScrollablePanel();
            this.tblAppSteps = new System.Windows.Forms.TableLayoutPanel();
            this._runGroupContainer = new Cognex.InSight.Controls.UI.GroupBox();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this._configureGroupContainer = new Cognex.InSight.Controls.UI.GroupBox();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this._btnSetupIO = new Cognex.InSight.Controls.UI.ToggleButton();
            this._setupGroupContainer = new Cognex.InSight.Controls.UI.GroupBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this._startGroupContainer = new Cognex.InSight.Controls.UI.GroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this._applicationStepGroups = new Telerik.WinControls.UI.RadPanel();
            this.buttonMinimizer = new Cognex.InSight.Controls.UI.ButtonMinimizer(this.components);
            this.mActionObjectList = new Cognex.InSight.Controls.SolmetorActionObjectList(this.components);
            this._btnRunJob = new Cognex.InSight.Controls.UI.ToggleButton();
            this._btnFilmStrip = new Cognex.InSight.Controls.UI.ToggleButton();
            this._btnSaveJob = new Cognex.InSight.Controls.UI.ToggleButton();
            this._btnSetupCommunication = new Cognex.InSight.Controls.UI.ToggleButton();
            this._btnLocatePart = new Cognex.InSight.Controls.UI.ToggleButton();
            this._btnInspectPart = new Cognex.InSight.Controls.UI.ToggleButton();
            this._btnGetConnected = new Cognex.InSight.Controls.UI.ToggleButton();
            this._btnSetupImage = new Cognex.InSight.Controls.UI.ToggleButton();
            ((System.ComponentModel.ISupportInitialize)(this.radScrollablePanel1)).BeginInit();
            this.radScrollablePanel1.PanelContainer.SuspendLayout();
            this.radScrollablePanel1.SuspendLayout();
            this.tblAppSteps.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._runGroupContainer)).BeginInit();
            this._runGroupContainer.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._configureGroupContainer)).BeginInit();
            this._configureGroupContainer.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._btnSetupIO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._setupGroupContainer)).BeginInit();
            this._setupGroupContainer.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._startGroupContainer)).BeginInit();
            this._startGroupContainer.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._applicationStepGroups)).BeginInit();
            this._applicationStepGroups.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._btnRunJob)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._btnFilmStrip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._btnSaveJob)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._btnSetupCommunication)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._btnLocatePart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._btnInspectPart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._btnGetConnected)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._btnSetupImage)).BeginInit();
            this.SuspendLayout();
            // 
            // radScrollablePanel1
            // 
            resources.ApplyResources(this.radScrollablePanel1, "radScrollablePanel1");
            this.radScrollablePanel1.Name = "radScrollablePanel1";
            // 
            // radScrollablePanel1.PanelContainer
            // 
            this.radScrollablePanel1.PanelContainer.Controls.Add(this.tblAppSteps);
            resources.ApplyResources(this.radScrollablePanel1.PanelContainer, "radScrollablePanel1.PanelContainer");
            // 
            // 
            // 
            this.radScrollablePanel1.RootElement.AccessibleDescription = resources.GetString("radScrollablePanel1.RootElement.AccessibleDescription");
            this.radScrollablePanel1.RootElement.AccessibleName = resources.GetString("radScrollablePanel1.RootElement.AccessibleName");
            this.radScrollablePanel1.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("radScrollablePanel1.RootElement.Alignment")));
            this.radScrollablePanel1.RootElement.AngleTransform = ((float)(resources.GetObject("radScrollablePanel1.RootElement.AngleTransform")));
            this.radScrollablePanel1.RootElement.FlipText = ((bool)(resources.GetObject("radScrollablePanel1.RootElement.FlipText")));
            this.radScrollablePanel1.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("radScrollablePanel1.RootElement.Margin")));
            this.radScrollablePanel1.RootElement.Text = resources.GetString("radScrollablePanel1.RootElement.Text");
            this.radScrollablePanel1.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("radScrollablePanel1.RootElement.TextOrientation")));
            // 
            // tblAppSteps
            // 
            resources.ApplyResources(this.tblAppSteps, "tblAppSteps");
            this.tblAppSteps.Controls.Add(this._runGroupContainer, 0, 3);
            this.tblAppSteps.Controls.Add(this._configureGroupContainer, 0, 2);
            this.tblAppSteps.Controls.Add(this._setupGroupContainer, 0, 1);
            this.tblAppSteps.Controls.Add(this._startGroupContainer, 0, 0);
            this.tblAppSteps.Name = "tblAppSteps";
            // 
            // _runGroupContainer
            // 
            this._runGroupContainer.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._runGroupContainer.Controls.Add(this.tableLayoutPanel6);
            resources.ApplyResources(this._runGroupContainer, "_runGroupContainer");
            this._runGroupContainer.GroupBoxStyle = Telerik.WinControls.UI.RadGroupBoxStyle.Office;
            this._runGroupContainer.Name = "_runGroupContainer";
            // 
            // 
            // 
            this._runGroupContainer.RootElement.AccessibleDescription = resources.GetString("_runGroupContainer.RootElement.AccessibleDescription");
            this._runGroupContainer.RootElement.AccessibleName = resources.GetString("_runGroupContainer.RootElement.AccessibleName");
            this._runGroupContainer.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("_runGroupContainer.RootElement.Alignment")));
            this._runGroupContainer.RootElement.AngleTransform = ((float)(resources.GetObject("_runGroupContainer.RootElement.AngleTransform")));
            this._runGroupContainer.RootElement.FlipText = ((bool)(resources.GetObject("_runGroupContainer.RootElement.FlipText")));
            this._runGroupContainer.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("_runGroupContainer.RootElement.Margin")));
            this._runGroupContainer.RootElement.Text = resources.GetString("_runGroupContainer.RootElement.Text");
            this._runGroupContainer.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("_runGroupContainer.RootElement.TextOrientation")));
            // 
            // tableLayoutPanel6
            // 
            resources.ApplyResources(this.tableLayoutPanel6, "tableLayoutPanel6");
            this.tableLayoutPanel6.Controls.Add(this._btnRunJob, 0, 2);
            this.tableLayoutPanel6.Controls.Add(this._btnFilmStrip, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this._btnSaveJob, 0, 1);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            // 
            // _configureGroupContainer
            // 
            this._configureGroupContainer.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._configureGroupContainer.Controls.Add(this.tableLayoutPanel5);
            resources.ApplyResources(this._configureGroupContainer, "_configureGroupContainer");
            this._configureGroupContainer.GroupBoxStyle = Telerik.WinControls.UI.RadGroupBoxStyle.Office;
            this._configureGroupContainer.Name = "_configureGroupContainer";
            // 
            // 
            // 
            this._configureGroupContainer.RootElement.AccessibleDescription = resources.GetString("_configureGroupContainer.RootElement.AccessibleDescription");
            this._configureGroupContainer.RootElement.AccessibleName = resources.GetString("_configureGroupContainer.RootElement.AccessibleName");
            this._configureGroupContainer.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("_configureGroupContainer.RootElement.Alignment")));
            this._configureGroupContainer.RootElement.AngleTransform = ((float)(resources.GetObject("_configureGroupContainer.RootElement.AngleTransform")));
            this._configureGroupContainer.RootElement.FlipText = ((bool)(resources.GetObject("_configureGroupContainer.RootElement.FlipText")));
            this._configureGroupContainer.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("_configureGroupContainer.RootElement.Margin")));
            this._configureGroupContainer.RootElement.Text = resources.GetString("_configureGroupContainer.RootElement.Text");
            this._configureGroupContainer.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("_configureGroupContainer.RootElement.TextOrientation")));
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Controls.Add(this._btnSetupCommunication, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this._btnSetupIO, 0, 0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // _btnSetupIO
            // 
            this.buttonMinimizer.SetCollapseToIconWhenNeeded(this._btnSetupIO, true);
            resources.ApplyResources(this._btnSetupIO, "_btnSetupIO");
            this._btnSetupIO.Image = global::Cognex.InSight.EZBuilderView.Properties.Resources.InputsOutputs;
            this._btnSetupIO.Name = "_btnSetupIO";
            this._btnSetupIO.RootElement.AccessibleDescription = resources.GetString("_btnSetupOutputs.RootElement.AccessibleDescription");
            this._btnSetupIO.RootElement.AccessibleName = resources.GetString("_btnSetupOutputs.RootElement.AccessibleName");
            this._btnSetupIO.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("_btnSetupOutputs.RootElement.Alignment")));
            this._btnSetupIO.RootElement.AngleTransform = ((float)(resources.GetObject("_btnSetupOutputs.RootElement.AngleTransform")));
            this._btnSetupIO.RootElement.FlipText = ((bool)(resources.GetObject("_btnSetupOutputs.RootElement.FlipText")));
            this._btnSetupIO.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("_btnSetupOutputs.RootElement.Margin")));
            this._btnSetupIO.RootElement.Text = resources.GetString("_btnSetupOutputs.RootElement.Text");
            this._btnSetupIO.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("_btnSetupOutputs.RootElement.TextOrientation")));
            this._btnSetupIO.ToolTipTextNeeded += new Telerik.WinControls.ToolTipTextNeededEventHandler(this.ButtonToolToolTipTextNeeded);
            // 
            // _setupGroupContainer
            // 
            this._setupGroupContainer.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._setupGroupContainer.Controls.Add(this.tableLayoutPanel4);
            resources.ApplyResources(this._setupGroupContainer, "_setupGroupContainer");
            this._setupGroupContainer.GroupBoxStyle = Telerik.WinControls.UI.RadGroupBoxStyle.Office;
            this._setupGroupContainer.Name = "_setupGroupContainer";
            // 
            // 
            // 
            this._setupGroupContainer.RootElement.AccessibleDescription = resources.GetString("_setupGroupContainer.RootElement.AccessibleDescription");
            this._setupGroupContainer.RootElement.AccessibleName = resources.GetString("_setupGroupContainer.RootElement.AccessibleName");
            this._setupGroupContainer.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("_setupGroupContainer.RootElement.Alignment")));
            this._setupGroupContainer.RootElement.AngleTransform = ((float)(resources.GetObject("_setupGroupContainer.RootElement.AngleTransform")));
            this._setupGroupContainer.RootElement.FlipText = ((bool)(resources.GetObject("_setupGroupContainer.RootElement.FlipText")));
            this._setupGroupContainer.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("_setupGroupContainer.RootElement.Margin")));
            this._setupGroupContainer.RootElement.Text = resources.GetString("_setupGroupContainer.RootElement.Text");
            this._setupGroupContainer.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("_setupGroupContainer.RootElement.TextOrientation")));
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this._btnLocatePart, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this._btnInspectPart, 0, 1);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // _startGroupContainer
            // 
            this._startGroupContainer.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._startGroupContainer.Controls.Add(this.tableLayoutPanel3);
            resources.ApplyResources(this._startGroupContainer, "_startGroupContainer");
            this._startGroupContainer.GroupBoxStyle = Telerik.WinControls.UI.RadGroupBoxStyle.Office;
            this._startGroupContainer.Name = "_startGroupContainer";
            // 
            // 
            // 
            this._startGroupContainer.RootElement.AccessibleDescription = resources.GetString("_startGroupContainer.RootElement.AccessibleDescription");
            this._startGroupContainer.RootElement.AccessibleName = resources.GetString("_startGroupContainer.RootElement.AccessibleName");
            this._startGroupContainer.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("_startGroupContainer.RootElement.Alignment")));
            this._startGroupContainer.RootElement.AngleTransform = ((float)(resources.GetObject("_startGroupContainer.RootElement.AngleTransform")));
            this._startGroupContainer.RootElement.FlipText = ((bool)(resources.GetObject("_startGroupContainer.RootElement.FlipText")));
            this._startGroupContainer.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("_startGroupContainer.RootElement.Margin")));
            this._startGroupContainer.RootElement.Text = resources.GetString("_startGroupContainer.RootElement.Text");
            this._startGroupContainer.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("_startGroupContainer.RootElement.TextOrientation")));
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this._btnGetConnected, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this._btnSetupImage, 0, 1);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // _applicationStepGroups
            // 
            this._applicationStepGroups.Controls.Add(this.radScrollablePanel1);
            resources.ApplyResources(this._applicationStepGroups, "_applicationStepGroups");
            this._applicationStepGroups.Name = "_applicationStepGroups";
            // 
            // 
            // 
            this._applicationStepGroups.RootElement.AccessibleDescription = resources.GetString("_applicationStepGroups.RootElement.AccessibleDescription");
            this._applicationStepGroups.RootElement.AccessibleName = resources.GetString("_applicationStepGroups.RootElement.AccessibleName");
            this._applicationStepGroups.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("_applicationStepGroups.RootElement.Alignment")));
            this._applicationStepGroups.RootElement.AngleTransform = ((float)(resources.GetObject("_applicationStepGroups.RootElement.AngleTransform")));
            this._applicationStepGroups.RootElement.FlipText = ((bool)(resources.GetObject("_applicationStepGroups.RootElement.FlipText")));
            this._applicationStepGroups.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("_applicationStepGroups.RootElement.Margin")));
            this._applicationStepGroups.RootElement.Text = resources.GetString("_applicationStepGroups.RootElement.Text");
            this._applicationStepGroups.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("_applicationStepGroups.RootElement.TextOrientation")));
            // 
            // resource
            // 
            ((Telerik.WinControls.UI.RadPanelElement)(this._applicationStepGroups.GetChildAt(0))).Text = resources.GetString("resource.Text");
            ((Telerik.WinControls.UI.RadPanelElement)(this._applicationStepGroups.GetChildAt(0))).Padding = ((System.Windows.Forms.Padding)(resources.GetObject("resource.Padding")));
            // 
            // buttonMinimizer
            // 
            this.buttonMinimizer.CollapseMode = Cognex.InSight.Controls.UI.ButtonMinimizer.CollapseType.ExceedsOwner;
            this.buttonMinimizer.OwnerControl = this.tblAppSteps;
            // 
            // _btnRunJob
            // 
            this.buttonMinimizer.SetCollapseToIconWhenNeeded(this._btnRunJob, true);
            resources.ApplyResources(this._btnRunJob, "_btnRunJob");
            this._btnRunJob.Image = global::Cognex.InSight.EZBuilderView.Properties.Resources.RunJob;
            this._btnRunJob.Name = "_btnRunJob";
            this._btnRunJob.RootElement.AccessibleDescription = resources.GetString("_btnRunJob.RootElement.AccessibleDescription");
            this._btnRunJob.RootElement.AccessibleName = resources.GetString("_btnRunJob.RootElement.AccessibleName");
            this._btnRunJob.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("_btnRunJob.RootElement.Alignment")));
            this._btnRunJob.RootElement.AngleTransform = ((float)(resources.GetObject("_btnRunJob.RootElement.AngleTransform")));
            this._btnRunJob.RootElement.FlipText = ((bool)(resources.GetObject("_btnRunJob.RootElement.FlipText")));
            this._btnRunJob.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("_btnRunJob.RootElement.Margin")));
            this._btnRunJob.RootElement.Text = resources.GetString("_btnRunJob.RootElement.Text");
            this._btnRunJob.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("_btnRunJob.RootElement.TextOrientation")));
            this._btnRunJob.ToolTipTextNeeded += new Telerik.WinControls.ToolTipTextNeededEventHandler(this.ButtonToolToolTipTextNeeded);
            // 
            // _btnFilmStrip
            // 
            this.buttonMinimizer.SetCollapseToIconWhenNeeded(this._btnFilmStrip, true);
            resources.ApplyResources(this._btnFilmStrip, "_btnFilmStrip");
            this._btnFilmStrip.Image = global::Cognex.InSight.EZBuilderView.Properties.Resources.Filmstrip;
            this._btnFilmStrip.Name = "_btnFilmStrip";
            this._btnFilmStrip.RootElement.AccessibleDescription = resources.GetString("_btnFilmStrip.RootElement.AccessibleDescription");
            this._btnFilmStrip.RootElement.AccessibleName = resources.GetString("_btnFilmStrip.RootElement.AccessibleName");
            this._btnFilmStrip.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("_btnFilmStrip.RootElement.Alignment")));
            this._btnFilmStrip.RootElement.AngleTransform = ((float)(resources.GetObject("_btnFilmStrip.RootElement.AngleTransform")));
            this._btnFilmStrip.RootElement.FlipText = ((bool)(resources.GetObject("_btnFilmStrip.RootElement.FlipText")));
            this._btnFilmStrip.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("_btnFilmStrip.RootElement.Margin")));
            this._btnFilmStrip.RootElement.Text = resources.GetString("_btnFilmStrip.RootElement.Text");
            this._btnFilmStrip.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("_btnFilmStrip.RootElement.TextOrientation")));
            this._btnFilmStrip.ToolTipTextNeeded += new Telerik.WinControls.ToolTipTextNeededEventHandler(this.ButtonToolToolTipTextNeeded);
            // 
            // _btnSaveJob
            // 
            this.buttonMinimizer.SetCollapseToIconWhenNeeded(this._btnSaveJob, true);
            resources.ApplyResources(this._btnSaveJob, "_btnSaveJob");
            this._btnSaveJob.Image = global::Cognex.InSight.EZBuilderView.Properties.Resources.SaveJob;
            this._btnSaveJob.Name = "_btnSaveJob";
            this._btnSaveJob.RootElement.AccessibleDescription = resources.GetString("_btnSaveJob.RootElement.AccessibleDescription");
            this._btnSaveJob.RootElement.AccessibleName = resources.GetString("_btnSaveJob.RootElement.AccessibleName");
            this._btnSaveJob.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("_btnSaveJob.RootElement.Alignment")));
            this._btnSaveJob.RootElement.AngleTransform = ((float)(resources.GetObject("_btnSaveJob.RootElement.AngleTransform")));
            this._btnSaveJob.RootElement.FlipText = ((bool)(resources.GetObject("_btnSaveJob.RootElement.FlipText")));
            this._btnSaveJob.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("_btnSaveJob.RootElement.Margin")));
            this._btnSaveJob.RootElement.Text = resources.GetString("_btnSaveJob.RootElement.Text");
            this._btnSaveJob.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("_btnSaveJob.RootElement.TextOrientation")));
            this._btnSaveJob.ToolTipTextNeeded += new Telerik.WinControls.ToolTipTextNeededEventHandler(this.ButtonToolToolTipTextNeeded);
            // 
            // _btnSetupCommunication
            // 
            this.buttonMinimizer.SetCollapseToIconWhenNeeded(this._btnSetupCommunication, true);
            resources.ApplyResources(this._btnSetupCommunication, "_btnSetupCommunication");
            this._btnSetupCommunication.Image = global::Cognex.InSight.EZBuilderView.Properties.Resources.Communication;
            this._btnSetupCommunication.Name = "_btnSetupCommunication";
            this._btnSetupCommunication.RootElement.AccessibleDescription = resources.GetString("_btnSetupCommunication.RootElement.AccessibleDescription");
            this._btnSetupCommunication.RootElement.AccessibleName = resources.GetString("_btnSetupCommunication.RootElement.AccessibleName");
            this._btnSetupCommunication.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("_btnSetupCommunication.RootElement.Alignment")));
            this._btnSetupCommunication.RootElement.AngleTransform = ((float)(resources.GetObject("_btnSetupCommunication.RootElement.AngleTransform")));
            this._btnSetupCommunication.RootElement.FlipText = ((bool)(resources.GetObject("_btnSetupCommunication.RootElement.FlipText")));
            this._btnSetupCommunication.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("_btnSetupCommunication.RootElement.Margin")));
            this._btnSetupCommunication.RootElement.Text = resources.GetString("_btnSetupCommunication.RootElement.Text");
            this._btnSetupCommunication.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("_btnSetupCommunication.RootElement.TextOrientation")));
            this._btnSetupCommunication.ToolTipTextNeeded += new Telerik.WinControls.ToolTipTextNeededEventHandler(this.ButtonToolToolTipTextNeeded);
            // 
            // _btnLocatePart
            // 
            this.buttonMinimizer.SetCollapseToIconWhenNeeded(this._btnLocatePart, true);
            resources.ApplyResources(this._btnLocatePart, "_btnLocatePart");
            this._btnLocatePart.Image = global::Cognex.InSight.EZBuilderView.Properties.Resources.LocatePart;
            this._btnLocatePart.Name = "_btnLocatePart";
            this._btnLocatePart.RootElement.AccessibleDescription = resources.GetString("_btnLocatePart.RootElement.AccessibleDescription");
            this._btnLocatePart.RootElement.AccessibleName = resources.GetString("_btnLocatePart.RootElement.AccessibleName");
            this._btnLocatePart.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("_btnLocatePart.RootElement.Alignment")));
            this._btnLocatePart.RootElement.AngleTransform = ((float)(resources.GetObject("_btnLocatePart.RootElement.AngleTransform")));
            this._btnLocatePart.RootElement.FlipText = ((bool)(resources.GetObject("_btnLocatePart.RootElement.FlipText")));
            this._btnLocatePart.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("_btnLocatePart.RootElement.Margin")));
            this._btnLocatePart.RootElement.Text = resources.GetString("_btnLocatePart.RootElement.Text");
            this._btnLocatePart.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("_btnLocatePart.RootElement.TextOrientation")));
            this._btnLocatePart.ToolTipTextNeeded += new Telerik.WinControls.ToolTipTextNeededEventHandler(this.ButtonToolToolTipTextNeeded);
            // 
            // _btnInspectPart
            // 
            this.buttonMinimizer.SetCollapseToIconWhenNeeded(this._btnInspectPart, true);
            resources.ApplyResources(this._btnInspectPart, "_btnInspectPart");
            this._btnInspectPart.Image = global::Cognex.InSight.EZBuilderView.Properties.Resources.InspectPart;
            this._btnInspectPart.Name = "_btnInspectPart";
            this._btnInspectPart.RootElement.AccessibleDescription = resources.GetString("_btnInspectPart.RootElement.AccessibleDescription");
            this._btnInspectPart.RootElement.AccessibleName = resources.GetString("_btnInspectPart.RootElement.AccessibleName");
            this._btnInspectPart.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("_btnInspectPart.RootElement.Alignment")));
            this._btnInspectPart.RootElement.AngleTransform = ((float)(resources.GetObject("_btnInspectPart.RootElement.AngleTransform")));
            this._btnInspectPart.RootElement.FlipText = ((bool)(resources.GetObject("_btnInspectPart.RootElement.FlipText")));
            this._btnInspectPart.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("_btnInspectPart.RootElement.Margin")));
            this._btnInspectPart.RootElement.Text = resources.GetString("_btnInspectPart.RootElement.Text");
            this._btnInspectPart.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("_btnInspectPart.RootElement.TextOrientation")));
            this._btnInspectPart.ToolTipTextNeeded += new Telerik.WinControls.ToolTipTextNeededEventHandler(this.ButtonToolToolTipTextNeeded);
            // 
            // _btnGetConnected
            // 
            this.buttonMinimizer.SetCollapseToIconWhenNeeded(this._btnGetConnected, true);
            resources.ApplyResources(this._btnGetConnected, "_btnGetConnected");
            this._btnGetConnected.Image = global::Cognex.InSight.EZBuilderView.Properties.Resources.GetConnected;
            this._btnGetConnected.Name = "_btnGetConnected";
            this._btnGetConnected.RootElement.AccessibleDescription = resources.GetString("_btnGetConnected.RootElement.AccessibleDescription");
            this._btnGetConnected.RootElement.AccessibleName = resources.GetString("_btnGetConnected.RootElement.AccessibleName");
            this._btnGetConnected.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("_btnGetConnected.RootElement.Alignment")));
            this._btnGetConnected.RootElement.AngleTransform = ((float)(resources.GetObject("_btnGetConnected.RootElement.AngleTransform")));
            this._btnGetConnected.RootElement.FlipText = ((bool)(resources.GetObject("_btnGetConnected.RootElement.FlipText")));
            this._btnGetConnected.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("_btnGetConnected.RootElement.Margin")));
            this._btnGetConnected.RootElement.Text = resources.GetString("_btnGetConnected.RootElement.Text");
            this._btnGetConnected.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("_btnGetConnected.RootElement.TextOrientation")));
            this._btnGetConnected.ToolTipTextNeeded += new Telerik.WinControls.ToolTipTextNeededEventHandler(this.ButtonToolToolTipTextNeeded);
            // 
            // _btnSetupImage
            // 
            this.buttonMinimizer.SetCollapseToIconWhenNeeded(this._btnSetupImage, true);
            resources.ApplyResources(this._btnSetupImage, "_btnSetupImage");
            this._btnSetupImage.Image = global::Cognex.InSight.EZBuilderView.Properties.Resources.SetUpImage;
            this._btnSetupImage.Name = "_btnSetupImage";
            this._btnSetupImage.RootElement.AccessibleDescription = resources.GetString("_btnSetupImage.RootElement.AccessibleDescription");
            this._btnSetupImage.RootElement.AccessibleName = resources.GetString("_btnSetupImage.RootElement.AccessibleName");
            this._btnSetupImage.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("_btnSetupImage.RootElement.Alignment")));
            this._btnSetupImage.RootElement.AngleTransform = ((float)(resources.GetObject("_btnSetupImage.RootElement.AngleTransform")));
            this._btnSetupImage.RootElement.FlipText = ((bool)(resources.GetObject("_btnSetupImage.RootElement.FlipText")));
            this._btnSetupImage.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("_btnSetupImage.RootElement.Margin")));
            this._btnSetupImage.RootElement.Text = resources.GetString("_btnSetupImage.RootElement.Text");
            this._btnSetupImage.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("_btnSetupImage.RootElement.TextOrientation")));
            this._btnSetupImage.ToolTipTextNeeded += new Telerik.WinControls.ToolTipTextNeededEventHandler(this.ButtonToolToolTipTextNeeded);
            // 
            // ApplicationStepsPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this._applicationStepGroups);
            this.DoubleBuffered = true;
            this.Name = "ApplicationStepsPanel";
            resources.ApplyResources(this, "$this");
            this.radScrollablePanel1.PanelContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radScrollablePanel1)).EndInit();
            this.radScrollablePanel1.ResumeLayout(false);
            this.tblAppSteps.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._runGroupContainer)).EndInit();
            this._runGroupContainer.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._configureGroupContainer)).EndInit();
            this._configureGroupContainer.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._btnSetupIO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._setupGroupContainer)).EndInit();
            this._setupGroupContainer.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._startGroupContainer)).EndInit();
            this._startGroupContainer.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._applicationStepGroups)).EndInit();
            this._applicationStepGroups.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._btnRunJob)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._btnFilmStrip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._btnSaveJob)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._btnSetupCommunication)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._btnLocatePart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._btnInspectPart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._btnGetConnected)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._btnSetupImage)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion Windows Designer generated code
    }
}
