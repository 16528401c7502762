/*
 * Hosts a set-up-image page of a builder pane. Three group boxes laid out in a table hold the
 * acquire, live and playback buttons, an acquisition settings control and two calibration
 * controls. Assigning EZSystem drives the rest. It picks this full layout, or a lite layout that
 * replaces two of the groups with one LiteUIBaseSetUpImageControl, then hooks the system's display
 * and sensor through the Display and InSight setters, which bind the three UIActions and subscribe
 * to change events. The Active setter opens and closes each visit. It refreshes child controls and
 * may open an UndoSetupImageChanges record, then on leaving saves that record to the sensor's undo
 * handler when settings are dirty and Commit is true.
 */
using Cognex.Explorer;
using Cognex.InSight;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.EZBuilderView.Controls;
using Cognex.InSight.Internal;
using Cognex.InSight.UserAccess;
using Cognex.InSight.UserAccess.Internal;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Cognex.InSight.EZBuilderView.ContextPane {

	/// <summary>
	/// Several interface members here return null or ignore what they are given: Explorer,
	/// FilmstripControl, EditToolAction and ToolChanged.
	/// </summary>
	public class SetUpImageControl : UserControl, IEasyBuilderStateControl, IUndoSetupImageChangesControl, IFenvavelPermissionBased, IHaveLayoutConstraints
	{
		#region Variables.

		/// <summary>
		/// Owns errorProvider, which is created with it, and is disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private Cognex.InSight.Controls.UI.GroupBox grpCalibration;
		private CalibrateControl ctlCalibration;
		private Cognex.InSight.Controls.UI.GroupBox grpAcquireLoadImage;
		private Cognex.InSight.Controls.UI.GroupBox grpAcquisition;
		private Cognex.InSight.Controls.UI.Button btnPlayback;
		private Cognex.InSight.Controls.UI.ToggleButton chkLive;
		private Cognex.InSight.Controls.UI.Button btnAcquire;
		private ErrorProvider errorProvider;
		/// <summary>
		/// Sits in panel1 inside grpAcquisition and carries the full layout's acquisition settings.
		/// Several properties here forward to it.
		/// </summary>
		private BaseSetUpImageControl ctlBaseSetUpImage;
		private Panel panel1;
		private BaseCalibrationControl ctlBaseCalibration;
		[SuppressMessage( "Microsoft.Design", "CA2213:DisposableFieldsShouldBeDisposed", Justification = "Managed by the container.")]
		private TableLayoutPanel tableLayoutPanel1;
		[SuppressMessage( "Microsoft.Design", "CA2213:DisposableFieldsShouldBeDisposed", Justification = "Managed by the container." )]
		private TableLayoutPanel tableLayoutPanel2;
		/// <summary>
		/// Each UIAction wraps one button. They are created once in the constructor and bound or
		/// unbound whenever Display changes, so each button follows the matching edit command of
		/// the current display.
		/// </summary>
		private readonly UIAction mAcquireAction;
		private readonly UIAction mLiveAction;
		private readonly UIAction mPlaybackAction;

		/// <summary>
		/// Created only by ShowLiteUI and null in the full layout, which is why each use is
		/// null-checked.
		/// </summary>
		private LiteUIBaseSetUpImageControl mLiteUIBaseSetUpImageControl;
		/// <summary>
		/// Copied from each newly assigned system. It selects the branch that Active, Init and
		/// UpdatePermissions take.
		/// </summary>
		private bool mIsLiteUISupported;
		/// <summary>
		/// Set on the first Dispose so that later calls skip the teardown and go straight to
		/// base.Dispose.
		/// </summary>
		private bool disposed;
		private EasyBuilderSystem mEasyBuilderSystem;
		private SolmetorInSightDisplay mDisplay;
		private SolmetorInSight mInSight;
		private bool mActive;
		/// <summary>
		/// Undo record for the current visit. It is opened on activation only while the sensor is
		/// soft-offline and its node is unlocked, and it is cleared on every deactivation.
		/// </summary>
		private UndoSetupImageChanges mUndo;
		private EasyBuilderTool mSelectedTool;
		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Builds the full layout. tableLayoutPanel2 places the acquire/load group in column 0, the
		/// acquisition group in column 1 and the calibration group in column 2, all in row 0.
		/// tableLayoutPanel1 stacks acquire, live and playback in column 1, rows 1 to 3. Text,
		/// placement and accessibility values mostly come from the resource file. Layout and
		/// initialization are suspended until every child is configured, then resumed in matching
		/// order.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetUpImageControl));
			this.grpCalibration = new Cognex.InSight.Controls.UI.GroupBox();
			this.ctlBaseCalibration = new BaseCalibrationControl();
			this.ctlCalibration = new CalibrateControl();
			this.grpAcquireLoadImage = new Cognex.InSight.Controls.UI.GroupBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.btnPlayback = new Cognex.InSight.Controls.UI.Button();
			this.btnAcquire = new Cognex.InSight.Controls.UI.Button();
			this.chkLive = new Cognex.InSight.Controls.UI.ToggleButton();
			this.grpAcquisition = new Cognex.InSight.Controls.UI.GroupBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.ctlBaseSetUpImage = new BaseSetUpImageControl();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			((System.ComponentModel.ISupportInitialize)(this.grpCalibration)).BeginInit();
			this.grpCalibration.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grpAcquireLoadImage)).BeginInit();
			this.grpAcquireLoadImage.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnPlayback)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnAcquire)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkLive)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grpAcquisition)).BeginInit();
			this.grpAcquisition.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.tableLayoutPanel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpCalibration
			// 
			this.grpCalibration.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.grpCalibration.Controls.Add(this.ctlBaseCalibration);
			this.grpCalibration.Controls.Add(this.ctlCalibration);
			resources.ApplyResources(this.grpCalibration, "grpCalibration");
			this.grpCalibration.Name = "grpCalibration";
			this.grpCalibration.RootElement.AccessibleDescription = resources.GetString("grpCalibration.RootElement.AccessibleDescription");
			this.grpCalibration.RootElement.AccessibleName = resources.GetString("grpCalibration.RootElement.AccessibleName");
			this.grpCalibration.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("grpCalibration.RootElement.Alignment")));
			this.grpCalibration.RootElement.AngleTransform = ((float)(resources.GetObject("grpCalibration.RootElement.AngleTransform")));
			this.grpCalibration.RootElement.FlipText = ((bool)(resources.GetObject("grpCalibration.RootElement.FlipText")));
			this.grpCalibration.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("grpCalibration.RootElement.Margin")));
			this.grpCalibration.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("grpCalibration.RootElement.Padding")));
			this.grpCalibration.RootElement.Text = resources.GetString("grpCalibration.RootElement.Text");
			this.grpCalibration.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("grpCalibration.RootElement.TextOrientation")));
			// 
			// ctlBaseCalibration
			// 
			resources.ApplyResources(this.ctlBaseCalibration, "ctlBaseCalibration");
			this.ctlBaseCalibration.DynamicHelpTopic = "Image_Home.htm";
			this.ctlBaseCalibration.EditToolAction = null;
			this.ctlBaseCalibration.Explorer = null;
			this.ctlBaseCalibration.FilmstripControl = null;
			this.ctlBaseCalibration.Name = "ctlBaseCalibration";
			this.ctlBaseCalibration.SelectedToolGraphicsOnly = false;
			this.ctlBaseCalibration.ShowImmediateFeedback = false;
			// 
			// ctlCalibration
			// 
			this.ctlCalibration.Active = false;
			this.ctlCalibration.AutoExtract = true;
			this.ctlCalibration.CalibratedCircle = new System.Drawing.Point(0, 0);
			this.ctlCalibration.CalibratedDimension = null;
			this.ctlCalibration.CalibratedEdge1 = new System.Drawing.Point(0, 0);
			this.ctlCalibration.CalibratedEdge2 = new System.Drawing.Point(0, 0);
			this.ctlCalibration.CalibratedRadius = 0;
			this.ctlCalibration.CalibratedShape = default(CalibrationShape);
			this.ctlCalibration.CalibratedType = default(CalibrationType);
			this.ctlCalibration.CalibrationEnabled = false;
			this.ctlCalibration.ClassicEnabled = false;
			this.ctlCalibration.ClassicOrientation = false;
			this.ctlCalibration.Dimension = 0D;
			this.ctlCalibration.DimensionEnabled = false;
			this.ctlCalibration.Dirty = false;
			resources.ApplyResources(this.ctlCalibration, "ctlCalibration");
			this.ctlCalibration.EZSystem = null;
			this.ctlCalibration.FindPartEnabled = false;
			this.ctlCalibration.GraphEnabled = false;
			this.ctlCalibration.ImageHeight = 0;
			this.ctlCalibration.ImageWidth = 0;
			this.ctlCalibration.Name = "ctlCalibration";
			this.ctlCalibration.OkCancelVisible = false;
			this.ctlCalibration.SelectPartText = "Select";
			this.ctlCalibration.Shape = ((CalibrationShape)(-1));
			this.ctlCalibration.ShapeEnabled = false;
			this.ctlCalibration.StatusColor = System.Drawing.Color.Red;
			this.ctlCalibration.StatusMessage = "Uncalibrated";
			this.ctlCalibration.Type = ((CalibrationType)(-1));
			this.ctlCalibration.TypeEnabled = false;
			this.ctlCalibration.Units = ((CalibrationUnits)(-1));
			this.ctlCalibration.UnitsEnabled = false;
			// 
			// grpAcquireLoadImage
			// 
			this.grpAcquireLoadImage.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.grpAcquireLoadImage.Controls.Add(this.tableLayoutPanel1);
			resources.ApplyResources(this.grpAcquireLoadImage, "grpAcquireLoadImage");
			this.grpAcquireLoadImage.Name = "grpAcquireLoadImage";
			this.grpAcquireLoadImage.RootElement.AccessibleDescription = resources.GetString("grpAcquireLoadImage.RootElement.AccessibleDescription");
			this.grpAcquireLoadImage.RootElement.AccessibleName = resources.GetString("grpAcquireLoadImage.RootElement.AccessibleName");
			this.grpAcquireLoadImage.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("grpAcquireLoadImage.RootElement.Alignment")));
			this.grpAcquireLoadImage.RootElement.AngleTransform = ((float)(resources.GetObject("grpAcquireLoadImage.RootElement.AngleTransform")));
			this.grpAcquireLoadImage.RootElement.FlipText = ((bool)(resources.GetObject("grpAcquireLoadImage.RootElement.FlipText")));
			this.grpAcquireLoadImage.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("grpAcquireLoadImage.RootElement.Margin")));
			this.grpAcquireLoadImage.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("grpAcquireLoadImage.RootElement.Padding")));
			this.grpAcquireLoadImage.RootElement.Text = resources.GetString("grpAcquireLoadImage.RootElement.Text");
			this.grpAcquireLoadImage.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("grpAcquireLoadImage.RootElement.TextOrientation")));
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.btnPlayback, 1, 3);
			this.tableLayoutPanel1.Controls.Add(this.btnAcquire, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.chkLive, 1, 2);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// btnPlayback
			// 
			this.btnPlayback.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnPlayback, "btnPlayback");
			this.btnPlayback.Name = "btnPlayback";
			this.btnPlayback.RootElement.AccessibleDescription = resources.GetString("btnPlayback.RootElement.AccessibleDescription");
			this.btnPlayback.RootElement.AccessibleName = resources.GetString("btnPlayback.RootElement.AccessibleName");
			this.btnPlayback.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnPlayback.RootElement.Alignment")));
			this.btnPlayback.RootElement.AngleTransform = ((float)(resources.GetObject("btnPlayback.RootElement.AngleTransform")));
			this.btnPlayback.RootElement.FlipText = ((bool)(resources.GetObject("btnPlayback.RootElement.FlipText")));
			this.btnPlayback.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnPlayback.RootElement.Margin")));
			this.btnPlayback.RootElement.MaxSize = new System.Drawing.Size(140, 0);
			this.btnPlayback.RootElement.MinSize = new System.Drawing.Size(74, 24);
			this.btnPlayback.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnPlayback.RootElement.Padding")));
			this.btnPlayback.RootElement.Text = resources.GetString("btnPlayback.RootElement.Text");
			this.btnPlayback.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnPlayback.RootElement.TextOrientation")));
			this.btnPlayback.TextWrap = true;
			// 
			// btnAcquire
			// 
			this.btnAcquire.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnAcquire, "btnAcquire");
			this.btnAcquire.Name = "btnAcquire";
			this.btnAcquire.RootElement.AccessibleDescription = resources.GetString("btnAcquire.RootElement.AccessibleDescription");
			this.btnAcquire.RootElement.AccessibleName = resources.GetString("btnAcquire.RootElement.AccessibleName");
			this.btnAcquire.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnAcquire.RootElement.Alignment")));
			this.btnAcquire.RootElement.AngleTransform = ((float)(resources.GetObject("btnAcquire.RootElement.AngleTransform")));
			this.btnAcquire.RootElement.FlipText = ((bool)(resources.GetObject("btnAcquire.RootElement.FlipText")));
			this.btnAcquire.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnAcquire.RootElement.Margin")));
			this.btnAcquire.RootElement.MinSize = new System.Drawing.Size(74, 24);
			this.btnAcquire.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnAcquire.RootElement.Padding")));
			this.btnAcquire.RootElement.Text = resources.GetString("btnAcquire.RootElement.Text");
			this.btnAcquire.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnAcquire.RootElement.TextOrientation")));
			// 
			// chkLive
			// 
			this.chkLive.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.chkLive, "chkLive");
			this.chkLive.Name = "chkLive";
			this.chkLive.RootElement.AccessibleDescription = resources.GetString("chkLive.RootElement.AccessibleDescription");
			this.chkLive.RootElement.AccessibleName = resources.GetString("chkLive.RootElement.AccessibleName");
			this.chkLive.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("chkLive.RootElement.Alignment")));
			this.chkLive.RootElement.AngleTransform = ((float)(resources.GetObject("chkLive.RootElement.AngleTransform")));
			this.chkLive.RootElement.FlipText = ((bool)(resources.GetObject("chkLive.RootElement.FlipText")));
			this.chkLive.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("chkLive.RootElement.Margin")));
			this.chkLive.RootElement.MinSize = new System.Drawing.Size(74, 24);
			this.chkLive.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("chkLive.RootElement.Padding")));
			this.chkLive.RootElement.Text = resources.GetString("chkLive.RootElement.Text");
			this.chkLive.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("chkLive.RootElement.TextOrientation")));
			// 
			// grpAcquisition
			// 
			this.grpAcquisition.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.grpAcquisition.Controls.Add(this.panel1);
			resources.ApplyResources(this.grpAcquisition, "grpAcquisition");
			this.grpAcquisition.Name = "grpAcquisition";
			this.grpAcquisition.RootElement.AccessibleDescription = resources.GetString("grpAcquisition.RootElement.AccessibleDescription");
			this.grpAcquisition.RootElement.AccessibleName = resources.GetString("grpAcquisition.RootElement.AccessibleName");
			this.grpAcquisition.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("grpAcquisition.RootElement.Alignment")));
			this.grpAcquisition.RootElement.AngleTransform = ((float)(resources.GetObject("grpAcquisition.RootElement.AngleTransform")));
			this.grpAcquisition.RootElement.FlipText = ((bool)(resources.GetObject("grpAcquisition.RootElement.FlipText")));
			this.grpAcquisition.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("grpAcquisition.RootElement.Margin")));
			this.grpAcquisition.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("grpAcquisition.RootElement.Padding")));
			this.grpAcquisition.RootElement.Text = resources.GetString("grpAcquisition.RootElement.Text");
			this.grpAcquisition.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("grpAcquisition.RootElement.TextOrientation")));
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.SystemColors.Window;
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Controls.Add(this.ctlBaseSetUpImage);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// ctlBaseSetUpImage
			// 
			this.ctlBaseSetUpImage.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.ctlBaseSetUpImage, "ctlBaseSetUpImage");
			this.ctlBaseSetUpImage.DynamicHelpTopic = "Image_Home.htm";
			this.ctlBaseSetUpImage.EditToolAction = null;
			this.ctlBaseSetUpImage.Explorer = null;
			this.ctlBaseSetUpImage.FilmstripControl = null;
			this.ctlBaseSetUpImage.Name = "ctlBaseSetUpImage";
			this.ctlBaseSetUpImage.SelectedToolGraphicsOnly = false;
			this.ctlBaseSetUpImage.ShowImmediateFeedback = false;
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// tableLayoutPanel2
			// 
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.Controls.Add(this.grpAcquireLoadImage, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.grpCalibration, 2, 0);
			this.tableLayoutPanel2.Controls.Add(this.grpAcquisition, 1, 0);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			// 
			// SetUpImageControl
			// 
			this.Controls.Add(this.tableLayoutPanel2);
			resources.ApplyResources(this, "$this");
			this.Name = "SetUpImageControl";
			((System.ComponentModel.ISupportInitialize)(this.grpCalibration)).EndInit();
			this.grpCalibration.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grpAcquireLoadImage)).EndInit();
			this.grpAcquireLoadImage.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnPlayback)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnAcquire)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkLive)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grpAcquisition)).EndInit();
			this.grpAcquisition.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		/// <summary>
		/// Defaults to true, so leaving the page records an undo entry unless Commit has been
		/// cleared.
		/// </summary>
		private bool mCommit = true;
		/// <summary>
		/// Same default topic that InitializeComponent gives both base child controls.
		/// </summary>
		private string mDynamicHelpTopic = "Image_Home.htm";

		public SetUpImageControl()
		{
			InitializeComponent();
			var mColorScheme = EasyBuilderControlFactory.SimpleColorScheme;

			// Child undo is switched off. Undo for this page is recorded here, through mUndo, in
			// the Active setter.
			ctlBaseCalibration.UndoEnabled = false;
			ctlBaseSetUpImage.UndoEnabled = false;

			// Must follow InitializeComponent, because the actions wrap the button instances it
			// creates.
			mAcquireAction = new UIAction(btnAcquire);
			mLiveAction = new UIAction(chkLive);
			mPlaybackAction = new UIAction(btnPlayback);
		}

		#region Dispose
		protected override void Dispose(bool disposing)
		{
			if (!disposed)
			{
				if (disposing)
				{
					// Clearing EZSystem runs its setter's teardown before the container goes. That
					// unsubscribes from the system, display and sensor, unbinds the three actions
					// and detaches every child control.
					EZSystem = null;

					if (components != null)
					{
						components.Dispose();
					}
				}

				disposed = true;
				GC.SuppressFinalize(this);
			}

			base.Dispose(disposing);
		}

		~SetUpImageControl()
		{
			// Passes false, so only the flag is set and base disposal runs; managed children are
			// left alone.
			this.Dispose(false);
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets/sets whether or not the acquisition controls are enabled.
		/// </summary>
		/// <value>true if the acquisition controls are enabled; otherwise, false.</value>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool AcquisitionControlsEnabled
		{
			// Holds no state of its own; reads and writes go straight to ctlBaseSetUpImage.
			get { return ctlBaseSetUpImage.AcquisitionControlsEnabled; }
			set { ctlBaseSetUpImage.AcquisitionControlsEnabled = value; }
		}

		/// <summary>
		/// Applies the inverse of the display's IsRepeatingTriggerActive. For example, true sets
		/// the lite control's AllowComputeExposure and AllowWhiteBalance to false and the base
		/// control's AllowWhiteBalance to false. Without a display nothing changes. Runs on
		/// activation and on each RepeatingTriggerChanged event.
		/// </summary>
		private void UpdateRepeatingTriggerControls()
		{
			if (mDisplay != null)
			{
				// Disable White Balance and Compute Exposure if a continuous acquisition stream is clocking
				// from vision sensor output lines.

				bool repeatingTriggerActive = mDisplay.Edit.IsRepeatingTriggerActive;
				if (mLiteUIBaseSetUpImageControl != null)
				{
					mLiteUIBaseSetUpImageControl.AllowComputeExposure = !repeatingTriggerActive;
					mLiteUIBaseSetUpImageControl.AllowWhiteBalance = !repeatingTriggerActive;
				}
				
				if (ctlBaseSetUpImage != null)
				{
					ctlBaseSetUpImage.AllowWhiteBalance = !repeatingTriggerActive;
				}
			}
		}

		/// <summary>
		/// Gets/sets the Easy Builder system to which this dialog belongs
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public EasyBuilderSystem EZSystem
		{
			get { return mEasyBuilderSystem; }
			set
			{
				// Disconnect from the old system if any.
				if (mEasyBuilderSystem != null)
				{
					// The old system is detached before the field changes, so its sensor swaps
					// stop reaching this control. Clearing Display and InSight also unbinds the
					// actions and drops their subscriptions.
					mEasyBuilderSystem.InSightChanged -= mEasyBuilderSystem_InSightChanged;
					// Release our reference to the display object.
					Display = null;
					// Release our reference to the sensor object.
					InSight = null;
				}

				// Remember the new Easy Builder system.
				mEasyBuilderSystem = value;

				if (mEasyBuilderSystem != null)
				{
					// Re-read from each new system, so the layout choice below follows the system
					// being attached.
					mIsLiteUISupported = mEasyBuilderSystem.IsLiteUISupported;

					if (mIsLiteUISupported)
					{
						// Needs mEasyBuilderSystem already stored, because ShowLiteUI hands it to
						// the new lite control.
						ShowLiteUI();
					}
					else
					{
						// Set the Easy Builder systems on the child controls.
						this.ctlCalibration.EZSystem = this.mEasyBuilderSystem;
						// In the full layout all three child controls share this page's system.
						this.ctlBaseCalibration.EZSystem = this.mEasyBuilderSystem;
						this.ctlBaseSetUpImage.EZSystem = this.mEasyBuilderSystem;
					}
				}
				else
				{
					// With no system every child is detached. The lite control exists only after
					// ShowLiteUI has run.
					if (ctlCalibration != null)
					{
						this.ctlCalibration.EZSystem = null;
					}

					if (ctlBaseCalibration != null)
					{
						this.ctlBaseCalibration.EZSystem = null;
					}
					
					if (ctlBaseSetUpImage != null)
					{
						this.ctlBaseSetUpImage.EZSystem = null;
					}

					if (mLiteUIBaseSetUpImageControl != null)
					{
						this.mLiteUIBaseSetUpImageControl.EZSystem = null;
					}
				}

				// Connect to the new system.
				if (mEasyBuilderSystem != null)
				{
					// Subscribes only after the field holds the new system, so the handler reads
					// the right one. The Display and InSight setters then bind to that system's
					// objects.
					mEasyBuilderSystem.InSightChanged += mEasyBuilderSystem_InSightChanged;
					// Get the display object.
					Display = mEasyBuilderSystem.Display;
					// Get the sensor object.
					InSight = mEasyBuilderSystem.InSight;
				}
			}
		}

		#region Display



		/// <summary>
		/// The display object for the current sensor.
		/// </summary>
		private SolmetorInSightDisplay Display
		{
			get
			{
				return mDisplay;
			}
			set
            {
                // If we have a display object, disconnect from it.
                if (mDisplay != null)
                {
                    // Unbinding and unsubscribing from the old display must come first. Otherwise
                    // it would keep driving these buttons and calling this control's handlers.
                    // Assigning the same display again unbinds it and then rebinds it.
                    mDisplay.Edit.ManualAcquire.Unbind(mAcquireAction);
                    mDisplay.Edit.LiveAcquire.Unbind(mLiveAction);
                    mDisplay.Edit.EasyBuilderPlaybackOptions.Unbind(mPlaybackAction);

                    mDisplay.StateChanged -= Display_StateChanged;

                    mDisplay.Edit.RepeatingTriggerChanged -= DisplayEdit_RepeatingTriggerChanged;
                }

                // Remember the new display object.
                mDisplay = value;

                if (mDisplay != null)
                {
                    // Binding ties each wrapped button to the matching command on the display's
                    // edit object: manual acquire, live acquire and playback options.
                    mDisplay.Edit.ManualAcquire.Bind(mAcquireAction);
                    mDisplay.Edit.LiveAcquire.Bind(mLiveAction);
                    mDisplay.Edit.EasyBuilderPlaybackOptions.Bind(mPlaybackAction);

                    mDisplay.StateChanged += Display_StateChanged;

                    mDisplay.Edit.RepeatingTriggerChanged += DisplayEdit_RepeatingTriggerChanged;
                }
			}
		}

		private void Display_StateChanged( object sender, EventArgs e )
		{
		}

		#endregion Display

		private void DisplayEdit_RepeatingTriggerChanged(object sender, EventArgs e)
		{
			// Handles the change event, so a trigger change updates the options even when the page
			// is not active.
			UpdateRepeatingTriggerControls();
		}

		private void mEasyBuilderSystem_InSightChanged( object sender, EventArgs e )
		{
			if( mEasyBuilderSystem != null )
			{
				// Keeps mInSight in step when the system swaps its sensor. The InSight setter
				// moves the subscriptions and refreshes permissions for the new sensor.
				InSight = mEasyBuilderSystem.InSight;
			}
		}

		#region InSight

		/// <summary>
		/// Gets/sets the sensor object.
		/// </summary>
		private SolmetorInSight InSight
		{
			get
			{
				return mInSight;
			}
			set
            {
                // Disconnect from the old sensor object.
                if (mInSight != null)
                {
                    // The same detach-then-attach pattern as Display, so only the current sensor's
                    // events reach this control. The permission update afterwards also runs when
                    // the new value is null.
                    mInSight.StateChanged -= mInSight_StateChanged;
                    mInSight.LiveAcquisitionChanged -= mInSight_LiveAcquisitionChanged;
                }

                mInSight = value;

                // Connect to the new sensor object.
                if (mInSight != null)
                {
                    mInSight.StateChanged += mInSight_StateChanged;
                    mInSight.LiveAcquisitionChanged += mInSight_LiveAcquisitionChanged;
                }

                // Update the permissions of the controls for the new sensor.
                this.UpdatePermissionsFromInSight(value);
			}
		}

		private void mInSight_StateChanged(object sender, SolmetorStateChangedEventArgs e)
		{
		}

		private void mInSight_LiveAcquisitionChanged(object sender, EventArgs e)
		{
			// Enables calibration only when the page is active, the sensor is online and live
			// acquisition is off. For example, active and online with live on leaves it disabled.
			// The state is read through the system rather than mInSight.
			grpCalibration.Enabled = Active && (mEasyBuilderSystem.InSight.State == SolmetorInSightState.Online) && !mEasyBuilderSystem.InSight.LiveAcquisition;
		}

		#endregion InSight

		#endregion Properties

		#region Private methods 		 

		/// <summary>
		/// Switches to the lite layout. It detaches and disposes the three full-layout child
		/// controls, removes and disposes the calibration and acquisition groups, then puts a new
		/// lite control in the calibration cell, which is column 2 of row 0 in the designer layout.
		/// The acquire/load group in column 0 stays, so the three buttons remain.
		/// </summary>
		private void ShowLiteUI()
		{
			ctlCalibration.EZSystem = null;
			ctlCalibration.Dispose();
			ctlBaseCalibration.EZSystem = null;
			ctlBaseCalibration.Dispose();
			ctlBaseSetUpImage.EZSystem = null;
			ctlBaseSetUpImage.Dispose();

			TableLayoutPanelCellPosition calibrationCellPosition = tableLayoutPanel2.GetCellPosition(grpCalibration);
			tableLayoutPanel2.Controls.Remove(grpCalibration);
			grpCalibration.Dispose();

			TableLayoutPanelCellPosition acquisitionCellPosition = tableLayoutPanel2.GetCellPosition(grpAcquisition);
			tableLayoutPanel2.Controls.Remove(grpAcquisition);
			grpAcquisition.Dispose();

			mLiteUIBaseSetUpImageControl = new LiteUIBaseSetUpImageControl();
			mLiteUIBaseSetUpImageControl.EZSystem = this.mEasyBuilderSystem;
			// Its initial size becomes the floor, so the fill-docked control cannot shrink below
			// it.
			mLiteUIBaseSetUpImageControl.MinimumSize = mLiteUIBaseSetUpImageControl.Size;
			mLiteUIBaseSetUpImageControl.Dock = DockStyle.Fill;
			tableLayoutPanel2.Controls.Add(mLiteUIBaseSetUpImageControl, calibrationCellPosition.Column, calibrationCellPosition.Row);
		}

		#endregion

		#region Public methods

		#region Easy Builder interface

		/// <summary>
		/// Gets/sets whether or not the control is active
		/// </summary>

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool Active
		{
			get
			{
				return mActive;
			}
			set
            {
                // The field is set before either branch runs, because the undo and calibration
                // logic below reads Active. The lite branch and the full branch handle activation
                // and undo separately.
                mActive = value;

                if (mIsLiteUISupported)
                {
                    if (mLiteUIBaseSetUpImageControl != null)
                    {
                        if (mActive)
                        {
                            // Parsing before activation lets the lite control show the sensor's
                            // current values.
                            mLiteUIBaseSetUpImageControl.Parse();
                        }
                        mLiteUIBaseSetUpImageControl.Active = mActive;
                    }

                    if (mEasyBuilderSystem != null && mEasyBuilderSystem.InSight != null)
                    {
                        if (mActive)
                        {
                            // Undo actions are only recorded while the sensor is offline and the node is not locked.
                            bool isInSoftOfflineMode = mEasyBuilderSystem.InSight.SoftOnline == false;
                            bool isNodeLocked = mEasyBuilderSystem.InSight.GetInternalIsp().IsNodeLocked;

                            // For example, SoftOnline false with an unlocked node opens a record.
                            // SoftOnline true leaves mUndo as it was, which is null after the
                            // previous deactivation, so that visit records nothing.
                            if (isInSoftOfflineMode && !isNodeLocked)
                            {
                                this.mUndo = new UndoSetupImageChanges(mEasyBuilderSystem.InSight, this);
                            }
                        }
                        else
                        {
                            // A record is saved only if one was opened, Commit is true and the
                            // lite control reports changes. The sensor's state is not checked on
                            // this path.
                            if ((mUndo != null) && Commit == true)
                            {
                                if (mLiteUIBaseSetUpImageControl != null && mLiteUIBaseSetUpImageControl.Dirty == true)
                                {
                                    // A SolmetorNotConnectedException from saving or adding drops
                                    // the entry without a message. mUndo is still cleared
                                    // afterwards.
                                    try
                                    {
                                        // Capture the settings as a redo action
                                        this.mUndo.SaveState();
                                        mEasyBuilderSystem.InSight.GetInternalIsp().UndoHandler.AddUndo(this.mUndo);
                                    }
                                    catch (SolmetorNotConnectedException)
                                    {
                                    }
                                }
                            }

                            // We are no longer active. Forget the undo action.

                            this.mUndo = null;
                        }
                    }
                }
                else
                {
                    // The full layout passes the activation state to all three child controls.
                    ctlBaseSetUpImage.Active = mActive;
                    ctlCalibration.Active = mActive;
                    ctlBaseCalibration.Active = mActive;

                    if (mActive)
                    {
                        // Reset on entry, so only changes made during this visit count when the
                        // page is left.
                        ctlCalibration.Dirty = false;
                        // This branch dereferences the system and its sensor without checks, so
                        // activation needs EZSystem set with a sensor.
                        grpCalibration.Enabled = (mEasyBuilderSystem.InSight.State == SolmetorInSightState.Online) && (!mEasyBuilderSystem.InSight.LiveAcquisition);
                        // Exactly one calibration control is visible: ctlCalibration when the
                        // system has a Calibration object, otherwise ctlBaseCalibration. Only the
                        // first loads settings.
                        ctlCalibration.Visible = (mEasyBuilderSystem.Calibration != null);
                        ctlBaseCalibration.Visible = (mEasyBuilderSystem.Calibration == null);

                        if (mEasyBuilderSystem.Calibration != null)
                        {
                            ctlCalibration.LoadSettings();
                        }

                        // Undo actions are only recorded while the sensor is offline and the node is not locked.
                        bool isInSoftOfflineMode = mEasyBuilderSystem.InSight.SoftOnline == false;
                        bool isNodeLocked = mEasyBuilderSystem.InSight.GetInternalIsp().IsNodeLocked;

                        if (isInSoftOfflineMode && !isNodeLocked)
                        {
                            this.mUndo = new UndoSetupImageChanges(mEasyBuilderSystem.InSight, this);
                        }
                    }
                    else
                    {
                        if (Commit == true)
                        {
                            if (mEasyBuilderSystem != null && mEasyBuilderSystem.InSight != null && mUndo != null)
                            {
                                // Unlike the lite path, the full layout saves only when the sensor
                                // is online at deactivation. A change in any of the three child
                                // controls is enough to save.
                                if (mEasyBuilderSystem.InSight.State == SolmetorInSightState.Online)
                                {
                                    try
                                    {
                                        if (ctlCalibration.Dirty || ctlBaseSetUpImage.Dirty || ctlBaseCalibration.Dirty)
                                        {
                                            // Capture the settings as a redo action
                                            this.mUndo.SaveState();
                                            mEasyBuilderSystem.InSight.GetInternalIsp().UndoHandler.AddUndo(this.mUndo);
                                        }
                                    }
                                    catch (SolmetorNotConnectedException)
                                    {
                                    }
                                }
                            }
                        }

                        // We are no longer active. Forget the undo action.

                        this.mUndo = null;
                    }
                }

                // Enable/disable the controls that a repeating trigger affects.
                if (mActive)
				{
					// Refreshed on activation, because trigger changes may have happened while the
					// page was inactive.
					UpdateRepeatingTriggerControls(); 
				}
			}
		}

		/// <summary>
		/// Gets/sets whether this control should create undo entries when the state changes.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool Commit
		{
			get
			{
				return mCommit;
			}
			set
			{
				// When false, leaving the page still clears mUndo but adds no undo entry.
				mCommit = value;
			}
		}

		/// <summary>
		/// Gets/sets the currently selected tool, if any.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public EasyBuilderTool SelectedTool
		{
			get
			{
				return mSelectedTool;
			}
			set
            {
                mSelectedTool = value;

                // Forwards to ctlBaseSetUpImage and does not raise SelectedToolChanged.
                ctlBaseSetUpImage.SelectedTool = value;
            }
		}

		/// <summary>
		/// Fires when the selected tool has been updated.
		/// </summary>
		public event EventHandler SelectedToolChanged;

		private void FireSelectedToolChanged()
		{
			if (SelectedToolChanged != null)
			{
				SelectedToolChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Gets whether or not results should be visible.
		/// </summary>
		public bool ResultsEnabled
		{
			get
			{
				// False with no system, or while the display is in the EasyBuilder state.
				// Otherwise true.
				return (mEasyBuilderSystem != null) && (mEasyBuilderSystem.Display.State != SolmetorDisplayState.EasyBuilder);
			}
		}

		/// <summary>
		/// Fires when the mode (SetUpImage, FindPart or AreaOfInterest) changes.
		/// </summary>
		public event EasyBuilderModeChange ModeChanged;

		/// <summary>
		/// Fires the ModeChanged event.
		/// </summary>
		public void FireModeChanged(EasyBuilderMode mode)
		{
			if (ModeChanged != null)
			{
				// Public, so callers outside this control can raise the event. Nothing happens
				// when there are no subscribers.
				ModeChanged(this, mode);
			}
		}

		#endregion Easy Builder interface

		#region Dynamic help

		/// <summary>
		/// Gets/sets the dynamic help topic
		/// </summary>
		[Browsable(false)]
		public string DynamicHelpTopic
		{
			get
			{
				return mDynamicHelpTopic;
			}
			set
			{
				mDynamicHelpTopic = value;
			}
		}

		#endregion Dynamic help

		#region IEasyBuilderPanel
		/// <summary>
		/// GEts/sets the associated explorer
		/// </summary>
		public ISolmetorExplorer Explorer
		{
			get
			{
				// Always null, and assignments are ignored.
				return null;
			}
			set
			{
			}
		}

		/// <summary>
		/// Gets/sets the filmstrip control
		/// </summary>
		public FilmstripControl FilmstripControl
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
		#endregion IEasyBuilderPanel

		/// <summary>
		/// Gets/sets the SolmetorAction for edit tool
		/// </summary>
		public SolmetorAction EditToolAction
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		/// <summary>
		/// Fires when the tool has changed.
		/// </summary>
		public event EventHandler ToolChanged
		{
			// Both accessors discard the handler, so ToolChanged subscribers are never called.
			add
			{
			}
			remove
			{
			}
		}

		private bool mSelectedToolGraphicsOnly;
		/// <summary>
		/// If the SelectedTool member is set to a non-null value, then this property allows
		/// the EasyBuilderDialog.SelectedTool.Graphics member to be set to null after being
		/// set to the member until a tool that contains graphic operations is selected.
		/// </summary>
		/// <value>true if you only want graphics included in the SelectedTool member; otherwise, false.</value>
		public bool SelectedToolGraphicsOnly
		{
			get
			{
				return mSelectedToolGraphicsOnly;
			}
			set
			{
				mSelectedToolGraphicsOnly = value;
				// Stored here and also forwarded to ctlBaseSetUpImage.
				ctlBaseSetUpImage.SelectedToolGraphicsOnly = value;
			}
		}

		private bool mShowImmediateFeedback;
		/// <summary>
		/// Gets/sets whether or not immediate feedback should be displayed. This is only appropriate if the SelectedTool member is
		/// set with live graphics.
		/// </summary>
		public bool ShowImmediateFeedback
		{
			get
			{
				return mShowImmediateFeedback;
			}
			set
			{
				// Only stored; it is not passed on to any child control.
				mShowImmediateFeedback = value;
			}
		}

		/// <summary>
		/// Updates each of the controls on the page, which will connect to their
		/// associated image sources.
		/// </summary>
		public void Init()
		{
			if ( Active )
			{
				// Clearing mUndo first means the deactivation below finds no record and saves
				// nothing. Reactivation then reloads the children and may open a fresh record.
				mUndo = null;
				Active = false;
				Active = true;
			}

			// Not all the data is synced when the page is made active.
			if (mIsLiteUISupported)
			{
				if (mLiteUIBaseSetUpImageControl != null)
				{
					// Parses again after the reactivation above, which already parsed once.
					mLiteUIBaseSetUpImageControl.Parse();
				}
			}
			else
			{
				ctlBaseSetUpImage.Init();
			}
		}

		/// <summary>
		/// Updates the permissions for the controls on this control.
		/// </summary>
		public void UpdatePermissions(ISolmetorConnectedUser inSightUser, ISolmetorConnectedUser explorerUser)
		{
			// One modify-permission check on the sensor user sets both ctlCalibration and, in the
			// lite layout, the lite control's user controls.
			var enablePageControls = inSightUser.HasModifyPermission("IS.EDITJOB");
			ctlCalibration.Enabled = enablePageControls;

			if (mIsLiteUISupported && mLiteUIBaseSetUpImageControl != null)
			{
				mLiteUIBaseSetUpImageControl.EnableUserControls(enablePageControls);
			}
		}

		/// <summary>
		/// Gets the layout constraints for this control.
		/// </summary>
		LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
		{
			// Tells the host that buttons on this page should autosize.
			return new LayoutConstraints { ButtonsShouldAutosize = true };
		}

		bool IEasyBuilderStateControl.Visible
		{
			get
			{
				// The interface's Visible and Enabled map straight onto the control's own
				// properties.
				return this.Visible;
			}
			set
			{
				this.Visible = value;
			}
		}

		bool IEasyBuilderStateControl.Enabled
		{
			get
			{
				return this.Enabled;
			}
			set
			{
				this.Enabled = value;
			}
		}
		#endregion Public methods
	}
}
