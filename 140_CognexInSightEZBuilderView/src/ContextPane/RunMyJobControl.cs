/*
 * Runs the job-summary pane: success-rate and job-time labels, a forced-I/O warning, an
 * online/offline toggle, and buttons for clearing pass/fail counters, editing display options and
 * printing, next to an embedded BaseRunMyJobControl that shows the detailed results. Assigning
 * EZSystem hooks the system's results, InSight and live-acquisition events and hands its display
 * to Display, which binds that display's SoftOnline action to the toggle button. Results events
 * call RefreshFromResults, which rewrites the labels, the matching job row and the warning. State
 * events call UpdateEnabled, which combines read-only state, live acquisition, the cached
 * "ISE.OPS" permission and the sensor user's "IS.IMAGE" permission. Many interface members just
 * forward to the embedded control.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Internal;
using System.Text;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.EZBuilderView.UserAccess;
using Cognex.InSight.UserAccess;
using Cognex.InSight.UserAccess.Internal;
using Cognex.InSight.Sensor;
using Cognex.Common;
using Cognex.Controls;
using Cognex.InSight.Internal;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
	/// <summary>
	/// Holds event subscriptions on the EasyBuilderSystem and its display, so EZSystem should be
	/// set to null, as Dispose does, before this control is discarded.
	/// </summary>
	public class RunMyJobControl: UserControl, IEasyBuilderStateControl, IEasyBuilderStatePrintControl, IFenvavelPermissionBased, IHaveLayoutConstraints
	{
		/// <summary>
		/// Gates the error traces written from OnDisplayOptions when options cannot be applied or a
		/// tool has no row.
		/// </summary>
		private static readonly TraceSwitch mSwitch = new TraceSwitch("EZBuilder", "Trace Level");

		private System.ComponentModel.Container components;
		private Cognex.InSight.Controls.UI.Button _btnPrint;
		private Cognex.InSight.Controls.UI.Button _btnClearPassFail;
		private Cognex.InSight.Controls.UI.Button _btnOptions;
		private Cognex.Controls.GroupBox _grpStatus;
		private Cognex.Controls.Label _lblSuccessRate;
		private Cognex.InSight.Controls.UI.ToggleButton _btnOnlineOffline;
		private Cognex.Controls.Label _lblWarningNotice;
		private Cognex.Controls.Label _lblJobTime;
		private BaseRunMyJobControl baseRunMyJobControl1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private Cognex.Controls.Label _lblWarningHeader;
		private Telerik.WinControls.UI.RadScrollablePanel radScrollablePanel1;

		/// <summary>
		/// Takes a single argument, the job time, in UpdateJobResults.
		/// </summary>
		private readonly string JobTimeStringFormat = Cognex.InSight.EZBuilderView.Resources.EZBuilderView.ResultsPresenterJobTime_NoArgs;
		private readonly string JobTimeNAString = Resources.EZBuilderView.ResultsPresenterNoJobTime;
		/// <summary>
		/// Formatted with three arguments: the pass ratio, the pass count and the total count.
		/// </summary>
		private readonly string JobSuccessStringFormat = Resources.EZBuilderView.ResultsPresenterJobSuccess_NoArgs;
		private readonly string JobSuccessNAString = Resources.EZBuilderView.ResultsPresenterNoJobSuccess;

		private readonly string ForcedOutputWarning = Cognex.InSight.EZBuilderView.Resources.EZBuilderView.ResultPresenterForcedOutputs;
		private readonly string ForcedInputWarning = Cognex.InSight.EZBuilderView.Resources.EZBuilderView.ResultPresenterForcedInputs;
		private readonly string ForcedOutputInputWarning = Cognex.InSight.EZBuilderView.Resources.EZBuilderView.ResultsPresenterForcedIO;

		private bool mCommit = true;
		private string mDynamicHelpTopic = "Run_Home.htm";

		/// <summary>
		/// Stays false until UpdatePermissions runs, so the clear, options and print buttons remain
		/// disabled until then.
		/// </summary>
		private bool _hasIseOperationsPermission = false;

		/// <summary>
		/// Key used to find the job row in the embedded control's data set whenever results
		/// refresh.
		/// </summary>
		private const string TempJobName = "Temp";

		/// <summary>
		/// Wraps the toggle button so a display's SoftOnline action can be bound to it and unbound
		/// from it; it is disposed in Dispose.
		/// </summary>
		private readonly UIAction _onlineBtn;
		private bool disposed;
		private SolmetorInSightDisplay mDisplay;
		private EasyBuilderSystem mEasyBuilderSystem;

		public RunMyJobControl()
		{
			InitializeComponent();

			// Keeps only the top border of the scrollable status panel by zeroing the left, right
			// and bottom widths.
			radScrollablePanel1.PanelElement.Border.BoxStyle = Telerik.WinControls.BorderBoxStyle.FourBorders;
			radScrollablePanel1.PanelElement.Border.LeftWidth = 0;
			radScrollablePanel1.PanelElement.Border.RightWidth = 0;
			radScrollablePanel1.PanelElement.Border.BottomWidth = 0;

			this._lblWarningHeader.Text = Resources.EZBuilderView.ResultsPresenterForcedIOWarning;
			this._lblWarningNotice.ForeColor = System.Drawing.Color.FromArgb(237, 28, 36);
			_btnOnlineOffline.ButtonElement.ImagePrimitive.ImageScaling = Telerik.WinControls.Enumerations.ImageScaling.SizeToFit;
			_btnOnlineOffline.ButtonElement.ImagePrimitive.ScaleTransform = new System.Drawing.SizeF(1.25f, 1.25f);

			var colorScheme = Cognex.InSight.EZBuilderView.Controls.EasyBuilderControlFactory.SimpleColorScheme;

			_onlineBtn = new UIAction(_btnOnlineOffline);
			// Uses the saved run-job display options when present, otherwise a fresh
			// DetailedResultsDisplayOptions instance.
			var options = Cognex.Explorer.InSight.JobView.JobViewOptions.Options.RunJobDisplayOptions;
			if (options == null)
			{
				options = new Cognex.Explorer.InSight.JobView.DetailedResultsDisplayOptions(true);
			}
			baseRunMyJobControl1.Options = options;
			// Writes any options change made in the embedded control back to the shared
			// JobViewOptions; detached again in Dispose.
			baseRunMyJobControl1.OptionsChanged += new EventHandler(_detailedResultsViewControl_OptionsChanged);
			// A click does not flip the toggle's checked state by itself.
			this._btnOnlineOffline.CheckOnClick = false;
		}

		/// <summary>
		/// Designer layout: four labels sit in rows 0 to 3 of an inner table inside the scrollable
		/// panel of the status group, while the outer table holds the toggle, the status group, the
		/// three buttons and the embedded control in column 2 spanning four rows.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RunMyJobControl));
			this.radScrollablePanel1 = new Telerik.WinControls.UI.RadScrollablePanel();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this._lblWarningNotice = new Cognex.Controls.Label();
			this._lblJobTime = new Cognex.Controls.Label();
			this._lblSuccessRate = new Cognex.Controls.Label();
			this._lblWarningHeader = new Cognex.Controls.Label();
			this._btnOnlineOffline = new Cognex.InSight.Controls.UI.ToggleButton();
			this._btnClearPassFail = new Cognex.InSight.Controls.UI.Button();
			this._btnOptions = new Cognex.InSight.Controls.UI.Button();
			this._btnPrint = new Cognex.InSight.Controls.UI.Button();
			this._grpStatus = new Cognex.Controls.GroupBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.baseRunMyJobControl1 = new BaseRunMyJobControl();
			((System.ComponentModel.ISupportInitialize)(this.radScrollablePanel1)).BeginInit();
			this.radScrollablePanel1.PanelContainer.SuspendLayout();
			this.radScrollablePanel1.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._btnOnlineOffline)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._btnClearPassFail)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._btnOptions)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._btnPrint)).BeginInit();
			this._grpStatus.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// radScrollablePanel1
			// 
			resources.ApplyResources(this.radScrollablePanel1, "radScrollablePanel1");
			this.radScrollablePanel1.Name = "radScrollablePanel1";
			// 
			// radScrollablePanel1.PanelContainer
			// 
			this.radScrollablePanel1.PanelContainer.Controls.Add(this.tableLayoutPanel2);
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
			// tableLayoutPanel2
			// 
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.Controls.Add(this._lblWarningNotice, 0, 3);
			this.tableLayoutPanel2.Controls.Add(this._lblJobTime, 0, 1);
			this.tableLayoutPanel2.Controls.Add(this._lblSuccessRate, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this._lblWarningHeader, 0, 2);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			// 
			// _lblWarningNotice
			// 
			resources.ApplyResources(this._lblWarningNotice, "_lblWarningNotice");
			this._lblWarningNotice.BackColor = System.Drawing.Color.Transparent;
			this._lblWarningNotice.Name = "_lblWarningNotice";
			// 
			// _lblJobTime
			// 
			resources.ApplyResources(this._lblJobTime, "_lblJobTime");
			this._lblJobTime.BackColor = System.Drawing.Color.Transparent;
			this._lblJobTime.Name = "_lblJobTime";
			// 
			// _lblSuccessRate
			// 
			resources.ApplyResources(this._lblSuccessRate, "_lblSuccessRate");
			this._lblSuccessRate.BackColor = System.Drawing.Color.Transparent;
			this._lblSuccessRate.Name = "_lblSuccessRate";
			// 
			// _lblWarningHeader
			// 
			resources.ApplyResources(this._lblWarningHeader, "_lblWarningHeader");
			this._lblWarningHeader.BackColor = System.Drawing.Color.Transparent;
			this._lblWarningHeader.Name = "_lblWarningHeader";
			// 
			// _btnOnlineOffline
			// 
			this._btnOnlineOffline.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.tableLayoutPanel1.SetColumnSpan(this._btnOnlineOffline, 2);
			resources.ApplyResources(this._btnOnlineOffline, "_btnOnlineOffline");
			this._btnOnlineOffline.Name = "_btnOnlineOffline";
			// 
			// 
			// 
			this._btnOnlineOffline.RootElement.AccessibleDescription = resources.GetString("_btnOnlineOffline.RootElement.AccessibleDescription");
			this._btnOnlineOffline.RootElement.AccessibleName = resources.GetString("_btnOnlineOffline.RootElement.AccessibleName");
			this._btnOnlineOffline.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("_btnOnlineOffline.RootElement.Alignment")));
			this._btnOnlineOffline.RootElement.AngleTransform = ((float)(resources.GetObject("_btnOnlineOffline.RootElement.AngleTransform")));
			this._btnOnlineOffline.RootElement.FlipText = ((bool)(resources.GetObject("_btnOnlineOffline.RootElement.FlipText")));
			this._btnOnlineOffline.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("_btnOnlineOffline.RootElement.Margin")));
			this._btnOnlineOffline.RootElement.Text = resources.GetString("_btnOnlineOffline.RootElement.Text");
			this._btnOnlineOffline.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("_btnOnlineOffline.RootElement.TextOrientation")));
			// 
			// _btnClearPassFail
			// 
			this._btnClearPassFail.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this._btnClearPassFail, "_btnClearPassFail");
			this.tableLayoutPanel1.SetColumnSpan(this._btnClearPassFail, 2);
			this._btnClearPassFail.Name = "_btnClearPassFail";
			// 
			// 
			// 
			this._btnClearPassFail.RootElement.AccessibleDescription = resources.GetString("_btnClearPassFail.RootElement.AccessibleDescription");
			this._btnClearPassFail.RootElement.AccessibleName = resources.GetString("_btnClearPassFail.RootElement.AccessibleName");
			this._btnClearPassFail.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("_btnClearPassFail.RootElement.Alignment")));
			this._btnClearPassFail.RootElement.AngleTransform = ((float)(resources.GetObject("_btnClearPassFail.RootElement.AngleTransform")));
			this._btnClearPassFail.RootElement.FlipText = ((bool)(resources.GetObject("_btnClearPassFail.RootElement.FlipText")));
			this._btnClearPassFail.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("_btnClearPassFail.RootElement.Margin")));
			this._btnClearPassFail.RootElement.MinSize = new System.Drawing.Size(74, 24);
			this._btnClearPassFail.RootElement.Text = resources.GetString("_btnClearPassFail.RootElement.Text");
			this._btnClearPassFail.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("_btnClearPassFail.RootElement.TextOrientation")));
			this._btnClearPassFail.Click += new System.EventHandler(this.OnClearPassFailTotals);
			// 
			// _btnOptions
			// 
			this._btnOptions.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this._btnOptions, "_btnOptions");
			this._btnOptions.Name = "_btnOptions";
			// 
			// 
			// 
			this._btnOptions.RootElement.AccessibleDescription = resources.GetString("_btnOptions.RootElement.AccessibleDescription");
			this._btnOptions.RootElement.AccessibleName = resources.GetString("_btnOptions.RootElement.AccessibleName");
			this._btnOptions.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("_btnOptions.RootElement.Alignment")));
			this._btnOptions.RootElement.AngleTransform = ((float)(resources.GetObject("_btnOptions.RootElement.AngleTransform")));
			this._btnOptions.RootElement.FlipText = ((bool)(resources.GetObject("_btnOptions.RootElement.FlipText")));
			this._btnOptions.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("_btnOptions.RootElement.Margin")));
			this._btnOptions.RootElement.MinSize = new System.Drawing.Size(74, 24);
			this._btnOptions.RootElement.Text = resources.GetString("_btnOptions.RootElement.Text");
			this._btnOptions.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("_btnOptions.RootElement.TextOrientation")));
			this._btnOptions.Click += new System.EventHandler(this.OnDisplayOptions);
			// 
			// _btnPrint
			// 
			this._btnPrint.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this._btnPrint, "_btnPrint");
			this._btnPrint.Name = "_btnPrint";
			// 
			// 
			// 
			this._btnPrint.RootElement.AccessibleDescription = resources.GetString("_btnPrint.RootElement.AccessibleDescription");
			this._btnPrint.RootElement.AccessibleName = resources.GetString("_btnPrint.RootElement.AccessibleName");
			this._btnPrint.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("_btnPrint.RootElement.Alignment")));
			this._btnPrint.RootElement.AngleTransform = ((float)(resources.GetObject("_btnPrint.RootElement.AngleTransform")));
			this._btnPrint.RootElement.FlipText = ((bool)(resources.GetObject("_btnPrint.RootElement.FlipText")));
			this._btnPrint.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("_btnPrint.RootElement.Margin")));
			this._btnPrint.RootElement.MinSize = new System.Drawing.Size(74, 24);
			this._btnPrint.RootElement.Text = resources.GetString("_btnPrint.RootElement.Text");
			this._btnPrint.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("_btnPrint.RootElement.TextOrientation")));
			this._btnPrint.Click += new System.EventHandler(this.OnPrint);
			// 
			// _grpStatus
			// 
			this._grpStatus.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.tableLayoutPanel1.SetColumnSpan(this._grpStatus, 2);
			this._grpStatus.Controls.Add(this.radScrollablePanel1);
			resources.ApplyResources(this._grpStatus, "_grpStatus");
			this._grpStatus.Name = "_grpStatus";
			this._grpStatus.TabStop = false;
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this._btnOnlineOffline, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.baseRunMyJobControl1, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this._grpStatus, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this._btnClearPassFail, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this._btnOptions, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this._btnPrint, 1, 2);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// baseRunMyJobControl1
			// 
			resources.ApplyResources(this.baseRunMyJobControl1, "baseRunMyJobControl1");
			this.baseRunMyJobControl1.DynamicHelpTopic = "Run_Home.htm";
			this.baseRunMyJobControl1.EditToolAction = null;
			this.baseRunMyJobControl1.Explorer = null;
			this.baseRunMyJobControl1.FilmstripControl = null;
			this.baseRunMyJobControl1.Name = "baseRunMyJobControl1";
			this.tableLayoutPanel1.SetRowSpan(this.baseRunMyJobControl1, 4);
			this.baseRunMyJobControl1.SelectedToolGraphicsOnly = false;
			this.baseRunMyJobControl1.ShowImmediateFeedback = false;
			// 
			// RunMyJobControl
			// 
			this.Controls.Add(this.tableLayoutPanel1);
			resources.ApplyResources(this, "$this");
			this.Name = "RunMyJobControl";
			this.radScrollablePanel1.PanelContainer.ResumeLayout(false);
			this.radScrollablePanel1.PanelContainer.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.radScrollablePanel1)).EndInit();
			this.radScrollablePanel1.ResumeLayout(false);
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._btnOnlineOffline)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._btnClearPassFail)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._btnOptions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._btnPrint)).EndInit();
			this._grpStatus.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Job figures are always written under the TempJobName row before the forced-I/O warning
		/// is refreshed; called on every ResultsChanged event and whenever Active becomes true.
		/// </summary>
		private void RefreshFromResults()
		{
			UpdateJobResults(TempJobName);
			UpdateIOResults();
		}

		#region IDisposable Members

		/// <summary>
		/// The disposed flag makes repeated calls harmless, while base.Dispose still runs each
		/// time. Managed cleanup happens only when disposing is true, never from the finalizer.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Check to see if Dispose has already been called.
			if( !this.disposed )
			{
				// If disposing equals true, dispose all managed resources.
				if( disposing )
				{
					// Clearing EZSystem detaches every system event and sets Display to null,
					// which unbinds _onlineBtn; this must happen before _onlineBtn is disposed
					// below.
					EZSystem = null;
					baseRunMyJobControl1.OptionsChanged -= new EventHandler( _detailedResultsViewControl_OptionsChanged );
					if ( _onlineBtn != null && !_onlineBtn.IsDisposed )
					{
						_onlineBtn.Dispose();
					}

					if( components != null )
					{
						components.Dispose();
					}

				}

				// Call the appropriate methods to clean up
				// unmanaged resources here.
				// If disposing is false,
				// only the following code is executed.

				// Note disposing has been done.
				disposed = true;
				GC.SuppressFinalize( this );
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Passes false, so the finalizer only marks the object disposed and touches no other
		/// managed object.
		/// </summary>
		~RunMyJobControl()
		{
			Dispose( false );
		}
		#endregion

		/// <summary>
		/// The setter detaches every handler from the previous system, stores the new value, passes
		/// it to the embedded control and attaches handlers again; null is accepted and leaves the
		/// control detached.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public EasyBuilderSystem EZSystem
		{
			get
			{
				return mEasyBuilderSystem;
			}
			set
			{
				if ( mEasyBuilderSystem != null )
				{
					mEasyBuilderSystem.ResultsChanged -= new EventHandler( mEasyBuilderSystem_ResultsChanged );
					mEasyBuilderSystem.InSightChanged -= new EventHandler( mEasyBuilderSystem_InSightChanged );
					mEasyBuilderSystem.InSightLiveAcquisitionChanged -= new EventHandler( EasyBuilderSystem_InSightLiveAcquisitionChanged );
					// Unbinds the toggle from the old display before the new system's display is
					// attached.
					Display = null;
				}

				this.mEasyBuilderSystem = value;
				this.baseRunMyJobControl1.EZSystem = value;

				if ( mEasyBuilderSystem != null )
				{
					mEasyBuilderSystem.ResultsChanged += new EventHandler( mEasyBuilderSystem_ResultsChanged );
					mEasyBuilderSystem.InSightChanged += new EventHandler( mEasyBuilderSystem_InSightChanged );
					mEasyBuilderSystem.InSightLiveAcquisitionChanged += new EventHandler( EasyBuilderSystem_InSightLiveAcquisitionChanged );
					Display = mEasyBuilderSystem.Display;
				}

				// Also runs when value is null, so the permission state follows the new system
				// either way.
				this.UpdatePermissionFromEasyBuilderSystem(mEasyBuilderSystem);
			}
		}

		/// <summary>
		/// Swapping displays moves the ReadOnlyChanged handler and the SoftOnline binding from the
		/// old display to the new one, then recomputes button states.
		/// </summary>
		private SolmetorInSightDisplay Display
		{
			get => mDisplay;
			set
			{
				if(mDisplay!=null)
				{
					mDisplay.ReadOnlyChanged -= new EventHandler( Display_ReadOnlyChanged );
					mDisplay.Edit.SoftOnline.Unbind( _onlineBtn );
				}

				mDisplay = value;

				if ( mDisplay != null )
				{
					mDisplay.ReadOnlyChanged += new EventHandler( Display_ReadOnlyChanged );
					mDisplay.Edit.SoftOnline.Bind( _onlineBtn );
				}

				UpdateEnabled();
			}
		}

		private void mEasyBuilderSystem_InSightChanged( object sender, EventArgs e )
		{
			this.UpdateEnabled();
			// The sender is cast with as, so a sender that is not an EasyBuilderSystem passes
			// null.
			this.UpdatePermissionFromEasyBuilderSystem(sender as EasyBuilderSystem);
		}

		private void EasyBuilderSystem_InSightLiveAcquisitionChanged( object sender, System.EventArgs eventArgs )
		{
			this.UpdateEnabled();
		}

		private void mEasyBuilderSystem_ResultsChanged( object sender, EventArgs e )
		{
			RefreshFromResults();
		}

		private void _detailedResultsViewControl_OptionsChanged( object sender, System.EventArgs e )
		{
			Cognex.Explorer.InSight.JobView.JobViewOptions.Options.RunJobDisplayOptions = baseRunMyJobControl1.Options;
		}

		void Display_ReadOnlyChanged( object sender, EventArgs e )
		{
			UpdateEnabled();
		}

		/// <summary>
		/// Every button starts disabled and stays so unless the system, its InSight and its display
		/// all exist. For example: display writable, no live acquisition, ISE.OPS granted, but the
		/// user lacks IS.IMAGE gives clear disabled and options and print enabled.
		/// </summary>
		private void UpdateEnabled()
		{
			var clrAndPrtEnabled = false;
			var optionsEnabled = false;
			var printEnabled = false;
			if ( mEasyBuilderSystem != null && mEasyBuilderSystem.InSight != null && mEasyBuilderSystem.Display != null )
			{
				var user = mEasyBuilderSystem.InSight.ConnectedUser;

				if (user != null)
				{
					// Clearing also needs a connected sensor user with modify permission on
					// "IS.IMAGE"; with no user it stays false.
					clrAndPrtEnabled = !mEasyBuilderSystem.Display.ReadOnly && !mEasyBuilderSystem.InSightLiveAcquisition &&
						_hasIseOperationsPermission && user.HasModifyPermission("IS.IMAGE");
				}

				optionsEnabled = !mEasyBuilderSystem.Display.ReadOnly && !mEasyBuilderSystem.InSightLiveAcquisition && _hasIseOperationsPermission;

				// Print ignores read-only state and is blocked only by live acquisition or a
				// missing ISE.OPS permission.
				printEnabled = !mEasyBuilderSystem.InSightLiveAcquisition && _hasIseOperationsPermission;
			}
			_btnClearPassFail.Enabled = clrAndPrtEnabled;
			_btnOptions.Enabled = optionsEnabled;
			_btnPrint.Enabled = printEnabled;
		}

		private void OnSaveRunJobOptions( object sender, Cognex.Explorer.InSight.JobView.DetailedResultsDisplayOptions options )
		{
			Cognex.Explorer.InSight.JobView.JobViewOptions.Options.RunJobDisplayOptions = options;
		}

		/// <summary>
		/// A direction counts as forced only when its discrete-I/O object exists and the active
		/// module has lines for it.
		/// </summary>
		private void UpdateIOResults()
		{
			// show / hide warning depending on whether outputs are forced or not
			bool woutput = false;
			bool woinput = false;
			try
			{
				// Any exception, including a null EZSystem or InSight, is logged below; the flags
				// keep whatever was set before it was thrown.
				SolmetorDiscreteIOLines lines = EZSystem.InSight.Sensor.GetSettings().ActiveIOModuleLines;
				if ( EZSystem.DiscreteInputs != null && lines.Inputs.Count > 0 )
					woinput = EZSystem.DiscreteInputs.HasForces;
				if ( EZSystem.DiscreteOutputs != null && lines.Outputs.Count > 0 )
					woutput = EZSystem.DiscreteOutputs.HasForces;
			}
			catch ( Exception ex )
			{
				ExceptionHelper.Log( ex );
			}


			// Both directions forced shows the combined message, then outputs, then inputs; with
			// none forced, null hides both warning labels.
			if ( woinput && woutput )
				SetWarningText( ForcedOutputInputWarning );
			else if ( woutput )
				SetWarningText( ForcedOutputWarning );
			else if ( woinput )
				SetWarningText( ForcedInputWarning );
			else
				SetWarningText( null );
		}

		/// <summary>
		/// Updates the job results from run my job summary tool.
		/// </summary>
		/// <param name="jobName">Name of the job.</param>
		private void UpdateJobResults( string jobName )
		{
			// The counts stay 0 when the system has no JobPassFail object.
			double testSuccesses = 0;
			double opportunities = 0;
			double failures = 0;
			if(EZSystem.JobPassFail!=null)
			{
				opportunities = EZSystem.JobPassFail.Total;
				testSuccesses = EZSystem.JobPassFail.Passes;
				failures = EZSystem.JobPassFail.Failures;
			}
		
			// -1 marks "no job time"; it is kept unless the InSight results carry execution info.
			float jobTime = -1;
			if ( EZSystem.InSight != null && EZSystem.InSight.Results != null && EZSystem.InSight.Results.JobExecutionInfo != null )
			{
				jobTime = EZSystem.InSight.Results.JobExecutionInfo.JobTime;

			}

			string jobSuccessText = JobSuccessNAString;
			// With 45 passes out of 50 the ratio argument is 0.9; with 0 opportunities the N/A
			// text is used, so the division never runs.
			if ( opportunities != 0 )
			{
				jobSuccessText = string.Format( JobSuccessStringFormat, testSuccesses / opportunities, testSuccesses, opportunities );
			}

			// Last Run Status Results
			DetailedResultSet.JobsRow row = baseRunMyJobControl1.DisplayData.Jobs.FindByJobName( jobName );
			// If no row has that job name, only the labels are updated.
			if ( row != null )
			{
				row.TestFailures = failures;
				row.TestSuccesses = testSuccesses;
				row.TestOpportunities = opportunities;
				row.ResultString = jobSuccessText;
				row.ProcessingTime = jobTime;
				// Marks the row's new values as unchanged in its data table.
				row.AcceptChanges();
			}

			// Last job summary success
			this.JobSuccessString = jobSuccessText;
			// Any time above -1, including 0, is formatted; otherwise the N/A text is shown.
			if ( jobTime > -1 )
				JobTimeString = string.Format( JobTimeStringFormat, jobTime );
			else
				JobTimeString = JobTimeNAString;

		}

		#region IResultsControl Members

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="RunMyJobControl"/> is active.
		/// </summary>
		/// <value><c>true</c> if active; otherwise, <c>false</c>.</value>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool Active
		{
			get
			{
				return this.baseRunMyJobControl1.Active;
			}
			// Setting true also refreshes the figures at once, so the pane does not show stale
			// results until the next ResultsChanged event.
			set
			{
				this.baseRunMyJobControl1.Active = value;
				UpdateEnabled();
				if ( value )
				{
					this.RefreshFromResults();
				}
			}
		}

		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool Commit
		{
			get
			{
				return mCommit;
			}
			set
			{
				mCommit = value;
			}
		}


		/// <summary>
		/// Gets or sets the selected tool.
		/// </summary>
		/// <value>The selected tool.</value>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public EasyBuilderTool SelectedTool
		{
			get
			{
				return baseRunMyJobControl1.SelectedTool;
			}
			set
			{
				baseRunMyJobControl1.SelectedTool = value;
			}
		}

		/// <summary>
		/// Occurs when [tool selection changed].
		/// </summary>
		public event System.EventHandler SelectedToolChanged
		{
			add
			{
				baseRunMyJobControl1.SelectedToolChanged += value;
			}
			remove
			{
				baseRunMyJobControl1.SelectedToolChanged -= value;
			}
		}

		public event EasyBuilderModeChange ModeChanged
		{
			add
			{
				this.baseRunMyJobControl1.ModeChanged += value;
			}
			remove
			{
				this.baseRunMyJobControl1.ModeChanged -= value;
			}
		}

		public void FireModeChanged( EasyBuilderMode mode )
		{
			this.baseRunMyJobControl1.FireModeChanged( mode );
		}

		public bool ResultsEnabled
		{
			get
			{
				// Always true; nothing in this class turns results off.
				return true;
			}
		}

		[Browsable( false )]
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

		#endregion

		#region ISolmetorResultsPresenterControl2 Members

		/// <summary>
		/// Gets or sets the Explorer object.
		/// </summary>
		/// <value>The explorer.</value>
		public Cognex.Explorer.ISolmetorExplorer Explorer
		{
			// Getter always returns null and setter discards the value; the embedded control's
			// Explorer is left unchanged.
			get
			{
				return null;
			}
			set
			{
			}
		}



		/// <summary>
		/// Gets / sets the the filmstrip control.
		/// </summary>
		/// <value>The filmstrip control.</value>
		public Cognex.InSight.Controls.Display.Internal.FilmstripControl FilmstripControl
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
		/// Gets / sets the edit tool action.
		/// </summary>
		/// <value>The edit tool action.</value>
		public SolmetorAction EditToolAction
		{
			get
			{
				return this.baseRunMyJobControl1.EditToolAction;
			}
			set
			{
				this.baseRunMyJobControl1.EditToolAction = value;
			}
		}

		/// <summary>
		/// Occurs when [tool changed].
		/// </summary>
		public event EventHandler ToolChanged
		{
			add
			{
				this.baseRunMyJobControl1.ToolChanged += value;
			}
			remove
			{
				this.baseRunMyJobControl1.ToolChanged -= value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [selected tool graphics only].
		/// </summary>
		/// <value>
		/// 	<c>true</c> if [selected tool graphics only]; otherwise, <c>false</c>.
		/// </value>
		public bool SelectedToolGraphicsOnly
		{
			get
			{
				return this.baseRunMyJobControl1.SelectedToolGraphicsOnly;
			}
			set
			{
				this.baseRunMyJobControl1.SelectedToolGraphicsOnly = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [show immediate feedback].
		/// </summary>
		/// <value><c>true</c> if [show immediate feedback]; otherwise, <c>false</c>.</value>
		public bool ShowImmediateFeedback
		{
			get
			{
				return this.baseRunMyJobControl1.ShowImmediateFeedback;
			}
			set
			{
				this.baseRunMyJobControl1.ShowImmediateFeedback = value;
			}
		}

		#endregion

		#region IResultsPresenterControl Members


		/// <summary>
		/// Sets the warning text.
		/// </summary>
		/// <value>The warning text.</value>
		private void SetWarningText( string text )
		{
			// Null or empty hides both the header and the notice; the notice keeps its old text
			// while hidden, and the header text is set only in the constructor.
			if ( string.IsNullOrEmpty( text ) )
			{
				this._lblWarningNotice.Visible = false;
				this._lblWarningHeader.Visible = false;
			}
			else
			{
				this._lblWarningHeader.Visible = true;
				this._lblWarningNotice.Visible = true;
				this._lblWarningNotice.Text = text;
			}
		}

		/// <summary>
		/// Sets the job time string.
		/// </summary>
		/// <value>The job time string.</value>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		string JobTimeString
		{
			// An empty or null value hides the label without clearing its text, so the getter can
			// still return the previous string.
			set
			{
				if ( !string.IsNullOrEmpty( value ) )
				{
					this._lblJobTime.Text = value;
					this._lblJobTime.Visible = true;
				}
				else
				{
					this._lblJobTime.Visible = false;
				}
			}
			get
			{
				return this._lblJobTime.Text;
			}
		}

		/// <summary>
		/// Sets the job success string.
		/// </summary>
		/// <value>The job success string.</value>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		private string JobSuccessString
		{
			get
			{
				return this._lblSuccessRate.Text;
			}
			set
			{
				if ( !string.IsNullOrEmpty( value ) )
				{
					this._lblSuccessRate.Text = value;
					this._lblSuccessRate.Visible = true;
				}
				else
				{
					this._lblSuccessRate.Visible = false;
				}
			}
		}

		#endregion

		/// <summary>
		/// Runs the display options dialog.
		/// </summary>
		private void OnDisplayOptions( object sender, EventArgs e )
		{
			// The dialog edits the embedded control's options, result data and images. After OK
			// the system is checked again because it may have changed while the modal dialog was
			// open.
			if ( this.EZSystem != null && this.EZSystem.InSight != null )
			{
				using ( DetailedResultsOptionsDialog dialog = new DetailedResultsOptionsDialog( baseRunMyJobControl1.Options, baseRunMyJobControl1.DisplayData, baseRunMyJobControl1.DisplayImages, true ) )
				{
					dialog.Text = string.Format( "{0} - {1}", EZSystem.InSight.Sensor.HostName, dialog.Text );
					if ( dialog.ShowDialog() == DialogResult.OK )
					{
						if ( EZSystem == null || this.EZSystem.InSight == null )
						{
							return;
						}
						try
						{
							//make sure that the DetailedResultSet tool display options match the EZBuilder tool display settings.
							foreach ( EasyBuilderTool tool in this.EZSystem.Tools )
							{
								// Looks up the tools-table row by primary key using the tool's
								// name.
								DetailedResultSet.ToolsRow row = (DetailedResultSet.ToolsRow)baseRunMyJobControl1.DisplayData.Tools.Rows.Find( tool.Name );
								if ( row != null )
								{
									// Writes only the flags that differ from the row, leaving
									// unchanged tools alone.
									if ( tool.ShowGraphics != row.ShowGraphic )
										tool.ShowGraphics = row.ShowGraphic;
									if ( tool.ShowResults != row.ShowTool )
										tool.ShowResults = row.ShowTool;
								}
								else
								{
									Trace.WriteLineIf( mSwitch.TraceError, "Tool added while changing the visiblity" );
								}
							}
						}
						catch ( SolmetorNetworkException )
						{
						}
						// New options are applied even when a network exception stopped the tool
						// loop early.
						baseRunMyJobControl1.Options = dialog.Options;
					}
				}
			}
			else
			{
				Trace.WriteLineIf( mSwitch.TraceError, "Changing options or tool visiblity not supported unless the detailed results view is avialable" );
			}
		}

		/// <summary>
		/// Called when [clear pass fail totals].
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnClearPassFailTotals( object sender, EventArgs e )
		{
			// Dereferences EZSystem.InSight directly; this button is enabled only when
			// UpdateEnabled has found a system with InSight, a display and a connected user.
			SolmetorDialogResult response = SolmetorMessageBox.Show( Cognex.InSight.EZBuilderView.Resources.EZBuilderView.ResultsPresenterAreYouSure, EZSystem.InSight.Sensor.HostName + " - " + Resources.EZBuilderView.ResultPresenterClearPassFail, SolmetorMessageBoxButtons.YesNo, SolmetorMessageBoxIcons.Question );

			if ( response == SolmetorDialogResult.Yes )
			{
				// Does nothing when the system has no pass/fail counter object.
				EZSystem.JobPassFail?.ResetCounters();
			}
		}

		/// <summary>
		/// Called when [print].
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnPrint( object sender, EventArgs e )
		{
			ShowPrintPreviewDialog();
		}

		#region IEasyBuilderStatePrintControl Members

		/// <summary>
		/// The print button and the print interface both delegate to the embedded control's
		/// dialogs.
		/// </summary>
		public void ShowPrintPreviewDialog()
		{
			this.baseRunMyJobControl1.ShowPrintPreviewDialog();
		}

		public void ShowPrintDialog()
		{
			this.baseRunMyJobControl1.ShowPrintDialog();
		}

		public void ShowPageSetupDialog()
		{
			this.baseRunMyJobControl1.ShowPageSetupDialog();
		}

		#endregion

		#region IFenvavelPermissionBased Members

		/// <summary>
		/// Only the explorer user's "ISE.OPS" permission is cached here; the sensor user's
		/// "IS.IMAGE" permission is read fresh in UpdateEnabled instead.
		/// </summary>
		public void UpdatePermissions(ISolmetorConnectedUser inSightUser, ISolmetorConnectedUser explorerUser)
		{
			this._hasIseOperationsPermission = explorerUser.HasModifyPermission("ISE.OPS");
			UpdateEnabled();
		}

		#endregion

		#region Implementation of IHaveLayoutConstraints

		LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
		{
			// Asks the host layout to autosize this pane's buttons.
			return new LayoutConstraints { ButtonsShouldAutosize = true };
		}

		#endregion

		#region IEasyBuilderStateControl Members

		/// <summary>
		/// Explicit interface members map straight onto the control's own Visible and Enabled
		/// properties.
		/// </summary>
		bool IEasyBuilderStateControl.Visible
		{
			get
			{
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

		#endregion
	}
}
