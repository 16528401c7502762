/*
 * Hosts the editing controls for a CogImageConvertTool: a run-mode page whose Bayer weight or
 * scale panel is shown to match the tool's RunMode, and a region page that builds the tool's
 * Region. Values move between controls and the tool's RunParams through cogToolPropertyProvider1
 * via the paths set in InitializeComponent. The form itself only reacts to change events.
 * Tool_Changed and OnSubjectChanged re-subscribe to the current RunParams and resync the region
 * selector, and the RunParams Changed event refreshes panel visibility. Tooltip text and the
 * toolbar's tooltip toggle are pushed down the control tree at load time and whenever the region
 * selector adds or removes child controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Reflection;

using Cognex.VisionPro;
using Cognex.VisionPro.ImageProcessing;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Controls;
using Cognex.VisionPro.ImageProcessing.Implementation.Resources;

namespace Cognex.VisionPro.ImageProcessing
{
	/// <summary>
	/// Control and support control for the <c>CogImageConvertTool</c>
	/// </summary>
	[ToolboxItem(true), DesignTimeVisible(true), ToolboxBitmap(typeof(Cognex.VisionPro.ImageProcessing.CogImageConvertEdit), "CogImageConvertEdit.bmp"), System.Obsolete("This class is obsolete.  Please use CogImageConvertEditV2 instead.")]
	public class CogImageConvertEdit : Cognex.VisionPro.CogToolEditControlBase
	{
		/// <summary>
		/// The RunParams object this control is subscribed to, kept so that the handler can be
		/// detached once the tool or its RunParams is replaced.
		/// </summary>
		private CogImageConvertRunParams _oldRunParams;
		private Label runModeLabel;
		private ComboBox runModeComboBox;
		private CheckBox sharePelsIfPossibleCheckBox;
		private Panel intensityFromBayerPanel;
		private Label intensityFromBayerRedWeightLabel;
		private NumericUpDown intensityFromBayerRedWeightNumericUpDown;
		private NumericUpDown intensityFromBayerGreenWeightNumericUpDown;
		private NumericUpDown intensityFromBayerBlueWeightNumericUpDown;
		private Label intensityFromBayerGreenWeightLabel;
		private Label intensityFromBayerBlueWeightLabel;
		private Button intensityFromBayerWeightsResetButton;
		private Panel colorFromBayerPanel;
		private Label colorFromBayerRedScaleLabel;
		private Label colorFromBayerBlueScaleLabel;
		private Label colorFromBayerGreenScaleLabel;
		private NumericUpDown colorFromBayerBlueScaleNumericUpDown;
		private NumericUpDown colorFromBayerGreenScaleNumericUpDown;
		private NumericUpDown colorFromBayerRedScaleNumericUpDown;
		private Button colorFromBayerScalesResetButton;
		private TabPage tabRegion;
		private Label regionShapeLabel;
		private CogClassSelector _regionShape;
		private System.Windows.Forms.ToolTip toolTipProvider;
		private CogToolPropertyProvider cogToolPropertyProvider1;
		private ErrorProvider errorProvider;
		/// <summary>
		/// Owns the tooltip and error providers created in InitializeComponent; Dispose releases
		/// them.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Create a new instance of this control
		/// </summary>
		public CogImageConvertEdit()
		{
			// InitializeComponent must run first, because localizeGUI then overwrites the
			// designer's English texts and tooltips with localized strings.
			InitializeComponent();
			localizeGUI();
			// Starts the tooltips in the same on/off state as the toolbar's tooltip button.
			this.ShowToolTips(this.tbbToolTips.Pushed);
			this._regionShape.ControlAdded += new ControlEventHandler(this._regionShape_ControlAdded);
			this._regionShape.ControlRemoved += new ControlEventHandler(this._regionShape_ControlRemoved);
			// The designer sets both providers to null, so they are wired up here, after
			// InitializeComponent.
			cogToolPropertyProvider1.ElectricProvider = this.electricProvider;
			cogToolPropertyProvider1.ErrorProvider = this.errorProvider;
		}

		/// <summary>
		/// Get or set the subject of the control
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CogImageConvertTool Subject
		{
			get {return (CogImageConvertTool)GetSubject();}
			set 
			{
				this.SetSubject(value);
			}
		}

		/// <summary>
		/// Hands the new tool to the property provider and enables the region selector only when
		/// there is a tool. It then rebuilds the RunParams subscription and the region view, so a
		/// null tool leaves both panels hidden and the selector empty.
		/// </summary>
		protected override void OnSubjectChanged(EventArgs e)
		{
			base.OnSubjectChanged (e);
			cogToolPropertyProvider1.Subject = Subject;
			this._regionShape.Enabled = (this.Subject != null);
			ToolRunParamsHaveChanged();
			ToolRegionHasChanged();
		}

		private void OnRunParamsChanged(object sender, CogChangedEventArgs e)
		{
			RunParamsTabFill();
		}

		/// <summary>
		/// Detaches from the previous RunParams before attaching to the current one; without that
		/// step a replaced RunParams would keep calling back into this control. If the object has
		/// not changed, the -= and += leave exactly one subscription.
		/// </summary>
		private void ToolRunParamsHaveChanged()
		{
			if (_oldRunParams != null)
			{
				_oldRunParams.Changed -= new CogChangedEventHandler(this.OnRunParamsChanged);
			}

			if (CurrentRunParams != null)
			{
				CurrentRunParams.Changed += new CogChangedEventHandler(this.OnRunParamsChanged);
			}

			RunParamsTabFill();

			_oldRunParams = CurrentRunParams;
		}

		private void ToolRegionHasChanged()
		{
			// Setting the selector's Subject raises its SubjectChanged event, and the equality
			// check in _regionShape_SubjectChanged keeps that from being written back to the tool.
			this._regionShape.Subject = Subject != null ? Subject.Region : null;
		}

		/// <summary>
		/// Applies the new tooltip state to this control's own tree before the base class handles
		/// the click.
		/// </summary>
		protected override void OnToolTipsClick(bool pressed)
		{
			ShowToolTips(pressed);
			base.OnToolTipsClick (pressed);
		}

		protected override void OnHelpClick()
		{
			ShowHelp("ControlReference.chm", "CognexImageProcessing.ImageConvert.html");
		}

		protected override void Tool_Changed (object sender, CogChangedEventArgs e)
		{
			base.Tool_Changed (sender, e);

			// A Changed event with the 1024 bit set means the tool's RunParams must be
			// re-subscribed; the 512 bit triggers a region resync. Both can be set in one event.
			if ((e.StateFlags & 1024L) != 0)
			{
				ToolRunParamsHaveChanged();
			}

			if ((e.StateFlags & 512L) != 0)
			{
				ToolRegionHasChanged();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Null whenever there is no tool, so every caller checks it before touching run
		/// parameters.
		/// </summary>
		private CogImageConvertRunParams CurrentRunParams
		{
			get
			{
				if (Subject == null)
					return null;
				return Subject.RunParams;
			}
		}

		private void ShowToolTips(bool show)
		{
			this.toolTipProvider.Active = show;
			PropagateShowToolTips(this.Controls, show); 
		}

		/// <summary>
		/// Walks every control in the collection; together with the single-control overload this is
		/// a depth-first traversal.
		/// </summary>
		private void PropagateShowToolTips(ControlCollection controls, bool show)
		{
			foreach (Control control in controls)
			{
				PropagateShowToolTips(control, show);
			}
		}

		/// <summary>
		/// Only ActiveX-hosted controls get their ShowToolTips property set, found through
		/// reflection and only if it is a bool. Their children are not visited, while every other
		/// control is descended into.
		/// </summary>
		private void PropagateShowToolTips(Control control, bool show)
		{
			PropertyInfo toolTipProperty = control.GetType().GetProperty("ShowToolTips");
			if (toolTipProperty != null && toolTipProperty.PropertyType == typeof(bool) && control is AxHost)
				toolTipProperty.SetValue(control, show, null);

			if (!(control is AxHost))
			{
                //Propagate this function to all controls in this control.. depth first
                if (control.Controls.Count > 0)
                {
                    PropagateShowToolTips(control.Controls, show);
                }           
			}

		}

		/// <summary>
		/// Shows the intensity panel for IntensityFromBayer and the color panel for either
		/// ColorFromBayer mode. Because RunMode holds one value, at most one panel is visible. With
		/// no tool, both are hidden.
		/// </summary>
		private void RunParamsTabFill()
		{
			using (ControlUpdate())
			{
				if (CurrentRunParams != null)
				{
					CogImageConvertRunModeConstants convertRunMode = CurrentRunParams.RunMode;
					this.intensityFromBayerPanel.Visible = convertRunMode == CogImageConvertRunModeConstants.IntensityFromBayer;
					this.colorFromBayerPanel.Visible = convertRunMode == CogImageConvertRunModeConstants.ColorFromBayerAverage || convertRunMode == CogImageConvertRunModeConstants.ColorFromBayerExtrapolate;
				}
				else
				{
					this.intensityFromBayerPanel.Visible = false;
					this.colorFromBayerPanel.Visible = false;
				}
			}
		}

		private void intensityFromBayerWeightsResetButton_Click(object sender, System.EventArgs e)
		{
			// Ignores clicks while the control is being filled from the tool, and clicks when no
			// tool is loaded.
			if (UpdatingControl || CurrentRunParams == null)
				return;

			// Restores the three intensity weights, which sum to 1.0 (0.299 + 0.587 + 0.114).
			CurrentRunParams.IntensityFromBayerRedWeight = .299;
			CurrentRunParams.IntensityFromBayerGreenWeight = .587;
			CurrentRunParams.IntensityFromBayerBlueWeight = .114;

			// The weights were set directly on RunParams rather than through the numeric boxes, so
			// those boxes are refreshed explicitly to show the new values.
			cogToolPropertyProvider1.RefreshControls(new Control[] {this.intensityFromBayerRedWeightNumericUpDown, this.intensityFromBayerGreenWeightNumericUpDown, this.intensityFromBayerBlueWeightNumericUpDown});

			// Re-runs the tool right away only when electric (live) mode is on.
			if (this.electricProvider.Active && Subject != null)
				Subject.Run();
		}

		private void colorFromBayerScalesResetButton_Click(object sender, System.EventArgs e)
		{
			if (UpdatingControl || CurrentRunParams == null)
				return;

			// Each color scale returns to 1.0, so a nominal channel value passes through unscaled.
			CurrentRunParams.ColorFromBayerRedScale = 1.0;
			CurrentRunParams.ColorFromBayerGreenScale = 1.0;
			CurrentRunParams.ColorFromBayerBlueScale = 1.0;

			// Same refresh step as the weight reset, here for the three scale boxes.
			cogToolPropertyProvider1.RefreshControls(new Control[] {this.colorFromBayerRedScaleNumericUpDown, this.colorFromBayerGreenScaleNumericUpDown, this.colorFromBayerBlueScaleNumericUpDown});

			if (this.electricProvider.Active && Subject != null)
				Subject.Run();
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogImageConvertEdit));
			this.tabRegion = new System.Windows.Forms.TabPage();
			this._regionShape = new Cognex.VisionPro.CogClassSelector();
			this.regionShapeLabel = new System.Windows.Forms.Label();
			this.runModeLabel = new System.Windows.Forms.Label();
			this.runModeComboBox = new System.Windows.Forms.ComboBox();
			this.intensityFromBayerPanel = new System.Windows.Forms.Panel();
			this.intensityFromBayerWeightsResetButton = new System.Windows.Forms.Button();
			this.intensityFromBayerBlueWeightLabel = new System.Windows.Forms.Label();
			this.intensityFromBayerGreenWeightLabel = new System.Windows.Forms.Label();
			this.intensityFromBayerBlueWeightNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.intensityFromBayerGreenWeightNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.intensityFromBayerRedWeightNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.intensityFromBayerRedWeightLabel = new System.Windows.Forms.Label();
			this.colorFromBayerPanel = new System.Windows.Forms.Panel();
			this.colorFromBayerScalesResetButton = new System.Windows.Forms.Button();
			this.colorFromBayerBlueScaleLabel = new System.Windows.Forms.Label();
			this.colorFromBayerGreenScaleLabel = new System.Windows.Forms.Label();
			this.colorFromBayerBlueScaleNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.colorFromBayerGreenScaleNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.colorFromBayerRedScaleNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.colorFromBayerRedScaleLabel = new System.Windows.Forms.Label();
			this.sharePelsIfPossibleCheckBox = new System.Windows.Forms.CheckBox();
			this.toolTipProvider = new System.Windows.Forms.ToolTip(this.components);
			this.cogToolPropertyProvider1 = new Cognex.VisionPro.CogToolPropertyProvider();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.tabControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.sbPanelIcon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbPanelStatusCode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbPanelStatusMessage)).BeginInit();
			this.tabPageSettings.SuspendLayout();
			this.panelForTabControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.sbPanelProcessingTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbPanelTotalTime)).BeginInit();
			this.tabRegion.SuspendLayout();
			this.intensityFromBayerPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.intensityFromBayerBlueWeightNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.intensityFromBayerGreenWeightNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.intensityFromBayerRedWeightNumericUpDown)).BeginInit();
			this.colorFromBayerPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.colorFromBayerBlueScaleNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.colorFromBayerGreenScaleNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.colorFromBayerRedScaleNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// toolBar1
			// 
			this.toolBar1.Size = new System.Drawing.Size(748, 28);
			// 
			// cogToolDisplay1
			// 
			this.cogToolDisplay1.Location = new System.Drawing.Point(489, 28);
			this.cogToolDisplay1.Size = new System.Drawing.Size(259, 307);
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabRegion);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Size = new System.Drawing.Size(489, 307);
			this.tabControl1.Controls.SetChildIndex(this.tabRegion, 0);
			this.tabControl1.Controls.SetChildIndex(this.tabPageSettings, 0);
			// 
			// sbPanelStatusMessage
			// 
			this.sbPanelStatusMessage.Width = 501;
			// 
			// imlButtons
			// 
			this.imlButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlButtons.ImageStream")));
			this.imlButtons.Images.SetKeyName(0, "");
			this.imlButtons.Images.SetKeyName(1, "");
			this.imlButtons.Images.SetKeyName(2, "");
			this.imlButtons.Images.SetKeyName(3, "");
			this.imlButtons.Images.SetKeyName(4, "");
			this.imlButtons.Images.SetKeyName(5, "");
			this.imlButtons.Images.SetKeyName(6, "");
			this.imlButtons.Images.SetKeyName(7, "");
			this.imlButtons.Images.SetKeyName(8, "");
			this.imlButtons.Images.SetKeyName(9, "");
			this.imlButtons.Images.SetKeyName(10, "");
			// 
			// tbbSave
			// 
			this.tbbSave.Enabled = true;
			// 
			// tbbSaveAs
			// 
			this.tbbSaveAs.Enabled = true;
			// 
			// tbbFloatingResults
			// 
			this.tbbFloatingResults.Visible = false;
			// 
			// tbbSep3
			// 
			this.tbbSep3.Visible = false;
			// 
			// tabPageSettings
			// 
			this.tabPageSettings.Controls.Add(this.sharePelsIfPossibleCheckBox);
			this.tabPageSettings.Controls.Add(this.colorFromBayerPanel);
			this.tabPageSettings.Controls.Add(this.intensityFromBayerPanel);
			this.tabPageSettings.Controls.Add(this.runModeComboBox);
			this.tabPageSettings.Controls.Add(this.runModeLabel);
			this.tabPageSettings.Size = new System.Drawing.Size(481, 281);
			this.tabPageSettings.Text = "Run Params";
			// 
			// sbPanelProcessingTime
			// 
			this.sbPanelProcessingTime.Text = "";
			// 
			// sbPanelTotalTime
			// 
			this.sbPanelTotalTime.Text = "";
			// 
			// _toolTips
			// 
			this._toolTips.Active = false;
			// 
			// tabRegion
			// 
			this.tabRegion.Controls.Add(this._regionShape);
			this.tabRegion.Controls.Add(this.regionShapeLabel);
			this.tabRegion.Location = new System.Drawing.Point(4, 22);
			this.tabRegion.Name = "tabRegion";
			this.tabRegion.Size = new System.Drawing.Size(481, 270);
			this.tabRegion.TabIndex = 1;
			this.tabRegion.Text = "Region";
			// 
			// _regionShape
			// 
			this._regionShape.Location = new System.Drawing.Point(16, 24);
			this._regionShape.Name = "_regionShape";
			this._regionShape.Size = new System.Drawing.Size(224, 216);
			this._regionShape.Subject = null;
			this._regionShape.TabIndex = 3;
			this.toolTipProvider.SetToolTip(this._regionShape, "Region of the input image used to produce the output image");
			this._regionShape.SubjectChanged += new System.EventHandler(this._regionShape_SubjectChanged);
			// 
			// regionShapeLabel
			// 
			this.regionShapeLabel.Location = new System.Drawing.Point(16, 8);
			this.regionShapeLabel.Name = "regionShapeLabel";
			this.regionShapeLabel.Size = new System.Drawing.Size(80, 16);
			this.regionShapeLabel.TabIndex = 0;
			this.regionShapeLabel.Text = "Region Shape:";
			this.toolTipProvider.SetToolTip(this.regionShapeLabel, "Region of the input image used to produce the output image");
			// 
			// runModeLabel
			// 
			this.runModeLabel.AutoSize = true;
			this.runModeLabel.Location = new System.Drawing.Point(16, 16);
			this.runModeLabel.MaximumSize = new System.Drawing.Size(200, 21);
			this.runModeLabel.Name = "runModeLabel";
			this.runModeLabel.Size = new System.Drawing.Size(60, 13);
			this.runModeLabel.TabIndex = 0;
			this.runModeLabel.Text = "Run Mode:";
			this.toolTipProvider.SetToolTip(this.runModeLabel, "Image conversion mode");
			// 
			// runModeComboBox
			// 
			this.runModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.electricProvider.SetElectric(this.runModeComboBox, true);
			this.runModeComboBox.Location = new System.Drawing.Point(16, 32);
			this.runModeComboBox.Name = "runModeComboBox";
			this.cogToolPropertyProvider1.SetPath(this.runModeComboBox, "RunParams.RunMode");
			this.runModeComboBox.Size = new System.Drawing.Size(200, 21);
			this.runModeComboBox.TabIndex = 1;
			this.toolTipProvider.SetToolTip(this.runModeComboBox, "Image conversion mode");
			// 
			// intensityFromBayerPanel
			// 
			this.intensityFromBayerPanel.Controls.Add(this.intensityFromBayerWeightsResetButton);
			this.intensityFromBayerPanel.Controls.Add(this.intensityFromBayerBlueWeightLabel);
			this.intensityFromBayerPanel.Controls.Add(this.intensityFromBayerGreenWeightLabel);
			this.intensityFromBayerPanel.Controls.Add(this.intensityFromBayerBlueWeightNumericUpDown);
			this.intensityFromBayerPanel.Controls.Add(this.intensityFromBayerGreenWeightNumericUpDown);
			this.intensityFromBayerPanel.Controls.Add(this.intensityFromBayerRedWeightNumericUpDown);
			this.intensityFromBayerPanel.Controls.Add(this.intensityFromBayerRedWeightLabel);
			this.intensityFromBayerPanel.Location = new System.Drawing.Point(8, 68);
			this.intensityFromBayerPanel.Name = "intensityFromBayerPanel";
			this.intensityFromBayerPanel.Size = new System.Drawing.Size(224, 120);
			this.intensityFromBayerPanel.TabIndex = 2;
			this.intensityFromBayerPanel.Visible = false;
			// 
			// intensityFromBayerWeightsResetButton
			// 
			this.intensityFromBayerWeightsResetButton.CausesValidation = false;
			this.electricProvider.SetElectric(this.intensityFromBayerWeightsResetButton, true);
			this.intensityFromBayerWeightsResetButton.Location = new System.Drawing.Point(16, 88);
			this.intensityFromBayerWeightsResetButton.Name = "intensityFromBayerWeightsResetButton";
			this.intensityFromBayerWeightsResetButton.Size = new System.Drawing.Size(192, 20);
			this.intensityFromBayerWeightsResetButton.TabIndex = 13;
			this.intensityFromBayerWeightsResetButton.Text = "Reset Weights To Default";
			this.toolTipProvider.SetToolTip(this.intensityFromBayerWeightsResetButton, "Set all color to intensity weighting factors to their default values");
			this.intensityFromBayerWeightsResetButton.Click += new System.EventHandler(this.intensityFromBayerWeightsResetButton_Click);
			// 
			// intensityFromBayerBlueWeightLabel
			// 
			this.intensityFromBayerBlueWeightLabel.AutoSize = true;
			this.intensityFromBayerBlueWeightLabel.Location = new System.Drawing.Point(8, 62);
			this.intensityFromBayerBlueWeightLabel.Name = "intensityFromBayerBlueWeightLabel";
			this.intensityFromBayerBlueWeightLabel.Size = new System.Drawing.Size(68, 13);
			this.intensityFromBayerBlueWeightLabel.TabIndex = 12;
			this.intensityFromBayerBlueWeightLabel.Text = "Blue Weight:";
			this.toolTipProvider.SetToolTip(this.intensityFromBayerBlueWeightLabel, "Weighting factor applied to nominal blue pixel values relative to corresponding " +
        "red and green weighting factors");
			// 
			// intensityFromBayerGreenWeightLabel
			// 
			this.intensityFromBayerGreenWeightLabel.AutoSize = true;
			this.intensityFromBayerGreenWeightLabel.Location = new System.Drawing.Point(8, 37);
			this.intensityFromBayerGreenWeightLabel.Name = "intensityFromBayerGreenWeightLabel";
			this.intensityFromBayerGreenWeightLabel.Size = new System.Drawing.Size(76, 13);
			this.intensityFromBayerGreenWeightLabel.TabIndex = 11;
			this.intensityFromBayerGreenWeightLabel.Text = "Green Weight:";
			this.toolTipProvider.SetToolTip(this.intensityFromBayerGreenWeightLabel, "Weighting factor applied to nominal green pixel values relative to corresponding" +
        " red and blue weighting factors");
			// 
			// intensityFromBayerBlueWeightNumericUpDown
			// 
			this.intensityFromBayerBlueWeightNumericUpDown.DecimalPlaces = 2;
			this.electricProvider.SetElectric(this.intensityFromBayerBlueWeightNumericUpDown, true);
			this.intensityFromBayerBlueWeightNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.intensityFromBayerBlueWeightNumericUpDown.Location = new System.Drawing.Point(104, 60);
			this.intensityFromBayerBlueWeightNumericUpDown.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.intensityFromBayerBlueWeightNumericUpDown.Name = "intensityFromBayerBlueWeightNumericUpDown";
			this.cogToolPropertyProvider1.SetPath(this.intensityFromBayerBlueWeightNumericUpDown, "RunParams.IntensityFromBayerBlueWeight");
			this.intensityFromBayerBlueWeightNumericUpDown.Size = new System.Drawing.Size(104, 20);
			this.intensityFromBayerBlueWeightNumericUpDown.TabIndex = 10;
			this.toolTipProvider.SetToolTip(this.intensityFromBayerBlueWeightNumericUpDown, "Weighting factor applied to nominal blue pixel values relative to corresponding " +
        "red and green weighting factors");
			// 
			// intensityFromBayerGreenWeightNumericUpDown
			// 
			this.intensityFromBayerGreenWeightNumericUpDown.DecimalPlaces = 2;
			this.electricProvider.SetElectric(this.intensityFromBayerGreenWeightNumericUpDown, true);
			this.intensityFromBayerGreenWeightNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.intensityFromBayerGreenWeightNumericUpDown.Location = new System.Drawing.Point(104, 35);
			this.intensityFromBayerGreenWeightNumericUpDown.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.intensityFromBayerGreenWeightNumericUpDown.Name = "intensityFromBayerGreenWeightNumericUpDown";
			this.cogToolPropertyProvider1.SetPath(this.intensityFromBayerGreenWeightNumericUpDown, "RunParams.IntensityFromBayerGreenWeight");
			this.intensityFromBayerGreenWeightNumericUpDown.Size = new System.Drawing.Size(104, 20);
			this.intensityFromBayerGreenWeightNumericUpDown.TabIndex = 9;
			this.toolTipProvider.SetToolTip(this.intensityFromBayerGreenWeightNumericUpDown, "Weighting factor applied to nominal green pixel values relative to corresponding" +
        " red and blue weighting factors");
			// 
			// intensityFromBayerRedWeightNumericUpDown
			// 
			this.intensityFromBayerRedWeightNumericUpDown.DecimalPlaces = 2;
			this.electricProvider.SetElectric(this.intensityFromBayerRedWeightNumericUpDown, true);
			this.intensityFromBayerRedWeightNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.intensityFromBayerRedWeightNumericUpDown.Location = new System.Drawing.Point(104, 10);
			this.intensityFromBayerRedWeightNumericUpDown.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.intensityFromBayerRedWeightNumericUpDown.Name = "intensityFromBayerRedWeightNumericUpDown";
			this.cogToolPropertyProvider1.SetPath(this.intensityFromBayerRedWeightNumericUpDown, "RunParams.IntensityFromBayerRedWeight");
			this.intensityFromBayerRedWeightNumericUpDown.Size = new System.Drawing.Size(104, 20);
			this.intensityFromBayerRedWeightNumericUpDown.TabIndex = 8;
			this.toolTipProvider.SetToolTip(this.intensityFromBayerRedWeightNumericUpDown, "Weighting factor applied to nominal green pixel values relative to corresponding" +
        " red and blue weighting factors");
			// 
			// intensityFromBayerRedWeightLabel
			// 
			this.intensityFromBayerRedWeightLabel.AutoSize = true;
			this.intensityFromBayerRedWeightLabel.Location = new System.Drawing.Point(8, 12);
			this.intensityFromBayerRedWeightLabel.Name = "intensityFromBayerRedWeightLabel";
			this.intensityFromBayerRedWeightLabel.Size = new System.Drawing.Size(67, 13);
			this.intensityFromBayerRedWeightLabel.TabIndex = 4;
			this.intensityFromBayerRedWeightLabel.Text = "Red Weight:";
			this.toolTipProvider.SetToolTip(this.intensityFromBayerRedWeightLabel, "Weighting factor applied to nominal green pixel values relative to corresponding" +
        " red and blue weighting factors");
			// 
			// colorFromBayerPanel
			// 
			this.colorFromBayerPanel.Controls.Add(this.colorFromBayerScalesResetButton);
			this.colorFromBayerPanel.Controls.Add(this.colorFromBayerBlueScaleLabel);
			this.colorFromBayerPanel.Controls.Add(this.colorFromBayerGreenScaleLabel);
			this.colorFromBayerPanel.Controls.Add(this.colorFromBayerBlueScaleNumericUpDown);
			this.colorFromBayerPanel.Controls.Add(this.colorFromBayerGreenScaleNumericUpDown);
			this.colorFromBayerPanel.Controls.Add(this.colorFromBayerRedScaleNumericUpDown);
			this.colorFromBayerPanel.Controls.Add(this.colorFromBayerRedScaleLabel);
			this.colorFromBayerPanel.Location = new System.Drawing.Point(240, 144);
			this.colorFromBayerPanel.Name = "colorFromBayerPanel";
			this.colorFromBayerPanel.Size = new System.Drawing.Size(224, 120);
			this.colorFromBayerPanel.TabIndex = 3;
			this.colorFromBayerPanel.Visible = false;
			// 
			// colorFromBayerScalesResetButton
			// 
			this.colorFromBayerScalesResetButton.CausesValidation = false;
			this.electricProvider.SetElectric(this.colorFromBayerScalesResetButton, true);
			this.colorFromBayerScalesResetButton.Location = new System.Drawing.Point(16, 88);
			this.colorFromBayerScalesResetButton.Name = "colorFromBayerScalesResetButton";
			this.colorFromBayerScalesResetButton.Size = new System.Drawing.Size(192, 20);
			this.colorFromBayerScalesResetButton.TabIndex = 14;
			this.colorFromBayerScalesResetButton.Text = "Reset Scales To Default";
			this.toolTipProvider.SetToolTip(this.colorFromBayerScalesResetButton, "Set all color scaling factors to their default values");
			this.colorFromBayerScalesResetButton.Click += new System.EventHandler(this.colorFromBayerScalesResetButton_Click);
			// 
			// colorFromBayerBlueScaleLabel
			// 
			this.colorFromBayerBlueScaleLabel.AutoSize = true;
			this.colorFromBayerBlueScaleLabel.Location = new System.Drawing.Point(8, 62);
			this.colorFromBayerBlueScaleLabel.Name = "colorFromBayerBlueScaleLabel";
			this.colorFromBayerBlueScaleLabel.Size = new System.Drawing.Size(61, 13);
			this.colorFromBayerBlueScaleLabel.TabIndex = 12;
			this.colorFromBayerBlueScaleLabel.Text = "Blue Scale:";
			this.toolTipProvider.SetToolTip(this.colorFromBayerBlueScaleLabel, "Nominally computed blue value is multiplied by this scaling factor to produce th" +
        "e output blue value");
			// 
			// colorFromBayerGreenScaleLabel
			// 
			this.colorFromBayerGreenScaleLabel.AutoSize = true;
			this.colorFromBayerGreenScaleLabel.Location = new System.Drawing.Point(8, 37);
			this.colorFromBayerGreenScaleLabel.Name = "colorFromBayerGreenScaleLabel";
			this.colorFromBayerGreenScaleLabel.Size = new System.Drawing.Size(69, 13);
			this.colorFromBayerGreenScaleLabel.TabIndex = 11;
			this.colorFromBayerGreenScaleLabel.Text = "Green Scale:";
			this.toolTipProvider.SetToolTip(this.colorFromBayerGreenScaleLabel, "Nominally computed green value is multiplied by this scaling factor to produce t" +
        "he output green value");
			// 
			// colorFromBayerBlueScaleNumericUpDown
			// 
			this.colorFromBayerBlueScaleNumericUpDown.DecimalPlaces = 2;
			this.electricProvider.SetElectric(this.colorFromBayerBlueScaleNumericUpDown, true);
			this.colorFromBayerBlueScaleNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.colorFromBayerBlueScaleNumericUpDown.Location = new System.Drawing.Point(104, 56);
			this.colorFromBayerBlueScaleNumericUpDown.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
			this.colorFromBayerBlueScaleNumericUpDown.Name = "colorFromBayerBlueScaleNumericUpDown";
			this.cogToolPropertyProvider1.SetPath(this.colorFromBayerBlueScaleNumericUpDown, "RunParams.ColorFromBayerBlueScale");
			this.colorFromBayerBlueScaleNumericUpDown.Size = new System.Drawing.Size(104, 20);
			this.colorFromBayerBlueScaleNumericUpDown.TabIndex = 10;
			this.toolTipProvider.SetToolTip(this.colorFromBayerBlueScaleNumericUpDown, "Nominally computed blue value is multiplied by this scaling factor to produce th" +
        "e output blue value");
			this.colorFromBayerBlueScaleNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            131072});
			// 
			// colorFromBayerGreenScaleNumericUpDown
			// 
			this.colorFromBayerGreenScaleNumericUpDown.DecimalPlaces = 2;
			this.electricProvider.SetElectric(this.colorFromBayerGreenScaleNumericUpDown, true);
			this.colorFromBayerGreenScaleNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.colorFromBayerGreenScaleNumericUpDown.Location = new System.Drawing.Point(104, 32);
			this.colorFromBayerGreenScaleNumericUpDown.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
			this.colorFromBayerGreenScaleNumericUpDown.Name = "colorFromBayerGreenScaleNumericUpDown";
			this.cogToolPropertyProvider1.SetPath(this.colorFromBayerGreenScaleNumericUpDown, "RunParams.ColorFromBayerGreenScale");
			this.colorFromBayerGreenScaleNumericUpDown.Size = new System.Drawing.Size(104, 20);
			this.colorFromBayerGreenScaleNumericUpDown.TabIndex = 9;
			this.toolTipProvider.SetToolTip(this.colorFromBayerGreenScaleNumericUpDown, "Nominally computed green value is multiplied by this scaling factor to produce t" +
        "he output green value");
			this.colorFromBayerGreenScaleNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            131072});
			// 
			// colorFromBayerRedScaleNumericUpDown
			// 
			this.colorFromBayerRedScaleNumericUpDown.DecimalPlaces = 2;
			this.electricProvider.SetElectric(this.colorFromBayerRedScaleNumericUpDown, true);
			this.colorFromBayerRedScaleNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.colorFromBayerRedScaleNumericUpDown.Location = new System.Drawing.Point(104, 8);
			this.colorFromBayerRedScaleNumericUpDown.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
			this.colorFromBayerRedScaleNumericUpDown.Name = "colorFromBayerRedScaleNumericUpDown";
			this.cogToolPropertyProvider1.SetPath(this.colorFromBayerRedScaleNumericUpDown, "RunParams.ColorFromBayerRedScale");
			this.colorFromBayerRedScaleNumericUpDown.Size = new System.Drawing.Size(104, 20);
			this.colorFromBayerRedScaleNumericUpDown.TabIndex = 8;
			this.toolTipProvider.SetToolTip(this.colorFromBayerRedScaleNumericUpDown, "Nominally computed red value is multiplied by this scaling factor to produce the" +
        " output red value");
			this.colorFromBayerRedScaleNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            131072});
			// 
			// colorFromBayerRedScaleLabel
			// 
			this.colorFromBayerRedScaleLabel.AutoSize = true;
			this.colorFromBayerRedScaleLabel.Location = new System.Drawing.Point(8, 12);
			this.colorFromBayerRedScaleLabel.Name = "colorFromBayerRedScaleLabel";
			this.colorFromBayerRedScaleLabel.Size = new System.Drawing.Size(60, 13);
			this.colorFromBayerRedScaleLabel.TabIndex = 4;
			this.colorFromBayerRedScaleLabel.Text = "Red Scale:";
			this.toolTipProvider.SetToolTip(this.colorFromBayerRedScaleLabel, "Nominally computed red value is multiplied by this scaling factor to produce the" +
        " output red value");
			// 
			// sharePelsIfPossibleCheckBox
			// 
			this.sharePelsIfPossibleCheckBox.AutoSize = true;
			this.electricProvider.SetElectric(this.sharePelsIfPossibleCheckBox, true);
			this.sharePelsIfPossibleCheckBox.Location = new System.Drawing.Point(243, 32);
			this.sharePelsIfPossibleCheckBox.MaximumSize = new System.Drawing.Size(235, 20);
			this.sharePelsIfPossibleCheckBox.MinimumSize = new System.Drawing.Size(135, 17);
			this.sharePelsIfPossibleCheckBox.Name = "sharePelsIfPossibleCheckBox";
			this.cogToolPropertyProvider1.SetPath(this.sharePelsIfPossibleCheckBox, "RunParams.SharePelsIfPossible");
			this.sharePelsIfPossibleCheckBox.Size = new System.Drawing.Size(135, 17);
			this.sharePelsIfPossibleCheckBox.TabIndex = 4;
			this.sharePelsIfPossibleCheckBox.Text = "Share Pixels If Possible";
			this.toolTipProvider.SetToolTip(this.sharePelsIfPossibleCheckBox, "Whether or not the output image should attempt to share pixels with the input ima" +
        "ge");
			// 
			// cogToolPropertyProvider1
			// 
			this.cogToolPropertyProvider1.ElectricProvider = null;
			this.cogToolPropertyProvider1.ErrorProvider = null;
			this.cogToolPropertyProvider1.Subject = null;
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// CogImageConvertEdit
			// 
			this.Name = "CogImageConvertEdit";
			this.Load += new System.EventHandler(this.CogImageConvertEdit_Load);
			this.tabControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.sbPanelIcon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbPanelStatusCode)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbPanelStatusMessage)).EndInit();
			this.tabPageSettings.ResumeLayout(false);
			this.tabPageSettings.PerformLayout();
			this.panelForTabControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.sbPanelProcessingTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbPanelTotalTime)).EndInit();
			this.tabRegion.ResumeLayout(false);
			this.intensityFromBayerPanel.ResumeLayout(false);
			this.intensityFromBayerPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.intensityFromBayerBlueWeightNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.intensityFromBayerGreenWeightNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.intensityFromBayerRedWeightNumericUpDown)).EndInit();
			this.colorFromBayerPanel.ResumeLayout(false);
			this.colorFromBayerPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.colorFromBayerBlueScaleNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.colorFromBayerGreenScaleNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.colorFromBayerRedScaleNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Both Bayer panels are moved to the same spot, since RunParamsTabFill never shows them
		/// together.
		/// </summary>
		private void CogImageConvertEdit_Load(object sender, System.EventArgs e)
		{
			this.colorFromBayerPanel.Location = this.intensityFromBayerPanel.Location;
			// The first choice has a null type and stands for no region; the second builds a
			// CogRectangle.
			this._regionShape.AddClass(null, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.ImageProcessing.Implementation.Resources.CogControlsResourceKeys), "RkImageConvNonRegion"));
			this._regionShape.AddClass(typeof(Cognex.VisionPro.CogRectangle), "CogRectangle");
			// Runs at load so that every child control has been created before tooltips are copied
			// down.
			PropagateToolTips();
		}

		/// <summary>
		/// For each direct child that has children, its tooltip becomes the default for its
		/// descendants. The direct child's own tooltip is not changed.
		/// </summary>
		private void PropagateToolTips()
		{
			foreach (Control control in this.Controls)
			{
				if (control.Controls.Count > 0)
				{
					string tip = this.toolTipProvider.GetToolTip(control);
					PropagateToolTips(control.Controls, tip);
				}
			}
		}

		private void PropagateToolTips(ControlCollection controls, string tip)
		{
			foreach (Control control in controls)
			{
				PropagateToolTips(control, tip);
			}
		}

		/// <summary>
		/// A control with an empty tooltip takes the inherited one, and a control with its own tip
		/// passes that tip further down. Example: a panel tipped "A" holding a box tipped "B" and a
		/// label with no tip: the label gets "A", and the box's children would get "B".
		/// </summary>
		private void PropagateToolTips(Control control, string tip)
		{
			string cbToolTip = toolTipProvider.GetToolTip(control);
			string newToolTip;
			if (cbToolTip == "")
			{
				newToolTip = tip;
				toolTipProvider.SetToolTip(control, newToolTip);
			}
			else
			{
				newToolTip = cbToolTip;
			}

			if (control.Controls.Count > 0)
			{
				PropagateToolTips(control.Controls, newToolTip);
			}

		}

		/// <summary>
		/// Acts only when the selector holds a different object from the tool's Region, which
		/// happens after the user picks a shape. When the new shape is a region, it is made
		/// interactive with all degree-of-freedom bits enabled (~0). The "as" cast gives null for
		/// the no-region choice, which clears the tool's Region.
		/// </summary>
		private void _regionShape_SubjectChanged(object sender, System.EventArgs e)
		{
			if (this.Subject != null && this._regionShape.Subject != this.Subject.Region)
			{
				ICogGraphicInteractive graphic = this._regionShape.Subject as ICogGraphicInteractive;
				if (graphic is ICogRegion)
				{
					graphic.Interactive = true;
					graphic.GraphicDOFEnableBase = (CogGraphicDOFConstants)(~0);
				}
				Subject.Region = this._regionShape.Subject as ICogRegion;
			}
		}

		/// <summary>
		/// Children added to the region selector inherit its tooltip and the current tooltip
		/// toggle. Controls whose handle is not yet created are skipped here.
		/// </summary>
		private void _regionShape_ControlAdded(object sender, ControlEventArgs e)
		{
			if (e.Control.IsHandleCreated)
			{
				PropagateToolTips(e.Control, toolTipProvider.GetToolTip(_regionShape));
				PropagateShowToolTips(e.Control, this.tbbToolTips.Pushed);
			}
		}

		/// <summary>
		/// Pushes an empty tip into the removed subtree and, if tooltips are on, switches off
		/// ShowToolTips on any ActiveX controls in it.
		/// </summary>
		private void _regionShape_ControlRemoved(object sender, ControlEventArgs e)
		{
			PropagateToolTips(e.Control, "");
			if (tbbToolTips.Pushed)
			{
				PropagateShowToolTips(e.Control, false);
			}
		}

		/// <summary>
		/// Replaces the designer's text and tooltips with resource lookups. The numeric boxes share
		/// their labels' tip keys.
		/// </summary>
		private void localizeGUI()
		{
			this.tabPageSettings.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkImageConvRunParams");
			this.tabRegion.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkImageConvRegion");
			this.toolTipProvider.SetToolTip(this._regionShape, CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkImageConvRegionTip"));
			this.regionShapeLabel.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkImageConvRegionShape");
			this.toolTipProvider.SetToolTip(this.regionShapeLabel, CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkImageConvRegionTip"));
			this.runModeLabel.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkImageConvRunMode");
			this.toolTipProvider.SetToolTip(this.runModeLabel, CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkImageConvRunModeTip"));
			this.toolTipProvider.SetToolTip(this.runModeComboBox, CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkImageConvRunModeTip"));
			this.intensityFromBayerWeightsResetButton.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkImageConvWghtRstBtn");
			this.toolTipProvider.SetToolTip(this.intensityFromBayerWeightsResetButton, CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkImageConvWghtRstBtnTip"));
			this.intensityFromBayerBlueWeightLabel.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkImageConvBlueWghtLbl");
			this.toolTipProvider.SetToolTip(this.intensityFromBayerBlueWeightLabel, CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkImageConvBlueWghtLblTip"));
			this.intensityFromBayerGreenWeightLabel.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkImageConvGreenWghtLbl");
			this.toolTipProvider.SetToolTip(this.intensityFromBayerGreenWeightLabel, CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkImageConvGreenWghtLblTip"));
			this.toolTipProvider.SetToolTip(this.intensityFromBayerBlueWeightNumericUpDown, CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkImageConvBlueWghtLblTip"));
			this.toolTipProvider.SetToolTip(this.intensityFromBayerGreenWeightNumericUpDown, CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkImageConvGreenWghtLblTip"));
			this.toolTipProvider.SetToolTip(this.intensityFromBayerRedWeightNumericUpDown, CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkImageConvGreenWghtLblTip"));
			this.intensityFromBayerRedWeightLabel.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkImageConvRedWghtLbl");
			this.toolTipProvider.SetToolTip(this.intensityFromBayerRedWeightLabel, CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkImageConvGreenWghtLblTip"));
			this.colorFromBayerScalesResetButton.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkImageConvScaleRstBtn");
			this.toolTipProvider.SetToolTip(this.colorFromBayerScalesResetButton, CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkImageConvScaleRstBtnTip"));
			this.colorFromBayerBlueScaleLabel.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkImageConvBlueScale");
			this.toolTipProvider.SetToolTip(this.colorFromBayerBlueScaleLabel, CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkImageConvBlueScaleTip"));
			this.colorFromBayerGreenScaleLabel.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkImageConvGreenScale");
			this.toolTipProvider.SetToolTip(this.colorFromBayerGreenScaleLabel, CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkImageConvGreenScaleTip"));
			this.toolTipProvider.SetToolTip(this.colorFromBayerBlueScaleNumericUpDown, CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkImageConvBlueScaleTip"));
			this.toolTipProvider.SetToolTip(this.colorFromBayerGreenScaleNumericUpDown, CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkImageConvGreenScaleTip"));
			this.toolTipProvider.SetToolTip(this.colorFromBayerRedScaleNumericUpDown, CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkImageConvRedScaleUpDwn"));
			this.colorFromBayerRedScaleLabel.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkImageConvRedScale");
			this.toolTipProvider.SetToolTip(this.colorFromBayerRedScaleLabel, CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkImageConvRedScaleUpDwn"));
			this.sharePelsIfPossibleCheckBox.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkImageConvSharePix");
			this.toolTipProvider.SetToolTip(this.sharePelsIfPossibleCheckBox, CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkImageConvSharePixTip"));
		}
	}
}
