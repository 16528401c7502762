/*
 * Shows a detailed results view for the running job and keeps its pass/fail counts, job time and
 * forced I/O state in step with an EasyBuilderSystem. Assigning EZSystem subscribes to the
 * system's ResultsChanged event and hands the same system to the embedded
 * DetailedResultsViewControl. While the control is visible, each results change and each
 * visibility change rewrites the "Temp" job row of the view's dataset. Display options are read
 * from the shared JobViewOptions at construction and written back there whenever the view reports
 * a change. Selection, printing and the edit action are forwarded to the embedded view, so
 * InitializeComponent must run before any of them is used.
 */
namespace Cognex.InSight.EZBuilderView.ContextPane
{
    using Cognex.Explorer;
    using Cognex.InSight.Controls;
    using Cognex.InSight.Controls.Display;
    using Cognex.InSight.Controls.Display.EZBuilder;
    using Cognex.InSight.Controls.Internal;
    using Cognex.InSight.Controls.UI;
    using Cognex.InSight.EZBuilderView;
    using Cognex.InSight.EZBuilderView.Resources;
    using Cognex.InSight.Explorer.Resources;
    using Cognex.InSight.JobView;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Windows.Forms;

    /// <summary>
    /// Implements the EasyBuilder state and print interfaces. Explorer, FilmstripControl and
    /// ToolChanged are fixed values or no-ops here, so callers get null or no notifications from
    /// them.
    /// </summary>
    internal class BaseRunMyJobControl : UserControl, IEasyBuilderStateControl, IDisposable, IEasyBuilderStatePrintControl
    {
        private bool _active;
        /// <summary>
        /// Created in InitializeComponent. Nearly every public member forwards to it, so it must
        /// exist from construction onward.
        /// </summary>
        private DetailedResultsViewControl _detailedResultsViewControl;
        private IContainer components;
        private bool disposed;
        private EasyBuilderSystem mEasyBuilderSystem;
        private bool mSelectedToolGraphicsOnly;
        private bool mShowImmediateFeedback;
        private string mDynamicHelpTopic;
        private const string TempJobName = "Temp";
        /// <summary>
        /// Shared by all instances. The error messages from Active and OnDisplayOptions are written
        /// only when the "EZBuilder" switch is set to error level or higher.
        /// </summary>
        private static readonly TraceSwitch mSwitch = new TraceSwitch("EZBuilder", "Trace Level");
        /// <summary>
        /// Each of the three forced-I/O texts joins a common warning prefix with a resource text
        /// wrapped in an HTML font tag. They are built once, in the constructor.
        /// </summary>
        private readonly string ForcedInputWarning;
        private readonly string ForcedOutputInputWarning;
        private readonly string ForcedOutputWarning;
        private readonly string JobSuccessNAString;
        private readonly string JobSuccessStringFormat;
        private readonly string JobTimeNAString;
        private readonly string JobTimeStringFormat;

        public event System.EventHandler SelectedToolChanged;

		public event EasyBuilderModeChange ModeChanged;

		/// <summary>
		/// Forwards subscriptions straight to the embedded view, so handlers are attached to that
		/// view's event and are not stored here.
		/// </summary>
		internal event System.EventHandler OptionsChanged
		{
			add
			{
				_detailedResultsViewControl.OptionsChanged += value;
			}
			remove
			{
				_detailedResultsViewControl.OptionsChanged -= value;
			}
		}

		private bool mCommit = true;
		public BaseRunMyJobControl()
		{
			JobTimeStringFormat = Cognex.InSight.EZBuilderView.Resources.EZBuilderView.ResultsPresenterJobTime_NoArgs;
			JobTimeNAString = Cognex.InSight.EZBuilderView.Resources.EZBuilderView.ResultsPresenterNoJobTime;
			JobSuccessStringFormat = Cognex.InSight.EZBuilderView.Resources.EZBuilderView.ResultsPresenterJobSuccess_NoArgs;
			JobSuccessNAString = Cognex.InSight.EZBuilderView.Resources.EZBuilderView.ResultsPresenterNoJobSuccess;
			ForcedOutputWarning = Cognex.InSight.EZBuilderView.Resources.EZBuilderView.ResultsPresenterForcedIOWarning + "<font color=\"#ED1C24\">" + Cognex.InSight.EZBuilderView.Resources.EZBuilderView.ResultPresenterForcedOutputs + "</font>";
			ForcedInputWarning = Cognex.InSight.EZBuilderView.Resources.EZBuilderView.ResultsPresenterForcedIOWarning + "<font color=\"#ED1C24\">" + Cognex.InSight.EZBuilderView.Resources.EZBuilderView.ResultPresenterForcedInputs + "</font>";
			ForcedOutputInputWarning = Cognex.InSight.EZBuilderView.Resources.EZBuilderView.ResultsPresenterForcedIOWarning + "<font color=\"#ED1C24\">" + Cognex.InSight.EZBuilderView.Resources.EZBuilderView.ResultsPresenterForcedIO + "</font>";
			mDynamicHelpTopic = "Run_Home.htm";
			// InitializeComponent creates _detailedResultsViewControl, so it must run before the
			// options and handlers below are attached to it.
			InitializeComponent();
			this.components = new System.ComponentModel.Container();
			// Starts from the display options last saved in the shared JobViewOptions, so a new
			// instance reopens with the previous settings. When none were saved, a fresh
			// DetailedResultsDisplayOptions(true) is used.
			Cognex.Explorer.InSight.JobView.DetailedResultsDisplayOptions detailedResultsDisplayOptions = Cognex.Explorer.InSight.JobView.JobViewOptions.Options.RunJobDisplayOptions;
			if (detailedResultsDisplayOptions == null)
			{
				detailedResultsDisplayOptions = new Cognex.Explorer.InSight.JobView.DetailedResultsDisplayOptions(true);
			}
			_detailedResultsViewControl.Options = detailedResultsDisplayOptions;
			// Every later option change is written back to JobViewOptions by this handler. A tool
			// selected in the view is re-raised as SelectedToolChanged from this control.
			_detailedResultsViewControl.OptionsChanged += _detailedResultsViewControl_OptionsChanged;
			_detailedResultsViewControl.ToolSelected += _detailedResultsViewControl_ToolSelected;
		}

		private void _detailedResultsViewControl_ToolSelected(object sender, System.EventArgs e)
		{
			FireSelectedToolChanged();
		}

		/// <summary>
		/// Detaches from the embedded view's options event and, by setting EZSystem to null, from
		/// the system's ResultsChanged, then disposes components. The disposed flag makes repeated
		/// calls skip that work.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (!disposed)
			{
				if (disposing)
				{
					if (_detailedResultsViewControl != null)
					{
						_detailedResultsViewControl.OptionsChanged -= _detailedResultsViewControl_OptionsChanged;
					}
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

		~BaseRunMyJobControl()
		{
			Dispose(false);
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public Cognex.InSight.Controls.Display.EZBuilder.EasyBuilderSystem EZSystem
		{
			get
			{
				return mEasyBuilderSystem;
			}
			// Unsubscribes from the previous system before replacing it, so results from a system
			// that is no longer assigned do not refresh this control. Assigning null detaches
			// without subscribing again. The embedded view always receives the same system.
			set
			{
				if (mEasyBuilderSystem != null)
				{
					mEasyBuilderSystem.ResultsChanged -= mEasyBuilderSystem_ResultsChanged;
				}
				mEasyBuilderSystem = value;
				_detailedResultsViewControl.EZSystem = value;
				if (mEasyBuilderSystem != null)
				{
					mEasyBuilderSystem.ResultsChanged += mEasyBuilderSystem_ResultsChanged;
				}
			}
		}

		/// <summary>
		/// ResultsChanged is ignored while the control is hidden, so the job row and warnings are
		/// refreshed here each time visibility changes. The handler does not read its arguments,
		/// which is why null is passed.
		/// </summary>
		protected override void OnVisibleChanged(System.EventArgs e)
		{
			base.OnVisibleChanged(e);
			mEasyBuilderSystem_ResultsChanged(null, null);
		}

		private void mEasyBuilderSystem_ResultsChanged(object sender, System.EventArgs e)
		{
			// Both updates read EZSystem members directly, and this guard keeps them from running
			// on a null system.
			if (Visible && EZSystem != null)
			{
				UpdateJobResults("Temp");
				UpdateIOResults();
			}
		}

		private void _detailedResultsViewControl_OptionsChanged(object sender, System.EventArgs e)
		{
			Cognex.Explorer.InSight.JobView.JobViewOptions.Options.RunJobDisplayOptions = _detailedResultsViewControl.Options;
		}

		private void OnSaveRunJobOptions(object sender, Cognex.Explorer.InSight.JobView.DetailedResultsDisplayOptions options)
		{
			Cognex.Explorer.InSight.JobView.JobViewOptions.Options.RunJobDisplayOptions = options;
		}

		/// <summary>
		/// Picks a warning from the force flags of the discrete inputs and outputs, treating a
		/// missing collection as unforced. Both forced gives the combined text; otherwise outputs
		/// alone, then inputs alone; if neither is forced, null.
		/// </summary>
		private void UpdateIOResults()
		{
			bool flag = false;
			if (EZSystem.DiscreteInputs != null)
			{
				flag = EZSystem.DiscreteInputs.HasForces;
			}
			bool flag2 = false;
			if (EZSystem.DiscreteOutputs != null)
			{
				flag2 = EZSystem.DiscreteOutputs.HasForces;
			}
			if (flag && flag2)
			{
				SetWarningText(ForcedOutputInputWarning);
				return;
			}
			if (flag2)
			{
				SetWarningText(ForcedOutputWarning);
				return;
			}
			if (flag)
			{
				SetWarningText(ForcedInputWarning);
				return;
			}
			SetWarningText(null);
		}

		/// <summary>
		/// Copies the pass/fail counters and the last job time into the named job row of the view's
		/// dataset and formats the summary strings. The counters default to 0 and the time to -1
		/// when the system has no counters or no execution info.
		/// </summary>
		private void UpdateJobResults(string jobName)
		{
			double num = 0.0;
			double num2 = 0.0;
			double num3 = 0.0;
			if (EZSystem.JobPassFail != null)
			{
				num = EZSystem.JobPassFail.Total;
				num2 = EZSystem.JobPassFail.Passes;
				num3 = EZSystem.JobPassFail.Failures;
			}
			float num4 = -1f;
			if (EZSystem.InSight != null && EZSystem.InSight.Results != null && EZSystem.InSight.Results.JobExecutionInfo != null)
			{
				num4 = EZSystem.InSight.Results.JobExecutionInfo.JobTime;
			}
			// A zero total keeps the not-available text and avoids dividing by zero. Example: 45
			// passes out of 50 gives the format arguments 0.9, 45 and 50.
			string text = JobSuccessNAString;
			if (num != 0.0)
			{
				text = string.Format(JobSuccessStringFormat, num2 / num, num2, num);
			}
			// When the dataset has no row for the job name, the row update is skipped but the
			// strings below are still computed.
			Cognex.InSight.EZBuilderView.ContextPane.DetailedResultSet.JobsRow jobsRow = _detailedResultsViewControl.DisplayData.Jobs.FindByJobName(jobName);
			if (jobsRow != null)
			{
				jobsRow.TestFailures = num3;
				jobsRow.TestSuccesses = num2;
				jobsRow.TestOpportunities = num;
				jobsRow.ResultString = text;
				jobsRow.ProcessingTime = num4;
				// AcceptChanges marks the new values as the row's current state, so these writes
				// are not left pending as edits.
				jobsRow.AcceptChanges();
			}
			JobSuccessString = text;
			// -1 means no job time was read. Any real time, including 0, is greater and is
			// formatted; for example, 12.5 becomes the single format argument.
			if (num4 > -1f)
			{
				JobTimeString = string.Format(JobTimeStringFormat, num4);
				return;
			}
			JobTimeString = JobTimeNAString;
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public bool Active
		{
			get
			{
				return _active;
			}
			// Only a change of value does anything. Becoming active re-enables the embedded view;
			// if that throws, the view is left disabled and the message is traced instead of
			// propagating. Becoming inactive leaves the view's Enabled state as it was.
			set
			{
				if (_active != value)
				{
					_active = value;
					try
					{
						if (_active)
						{
							_detailedResultsViewControl.Enabled = true;
						}
					}
					catch (Exception ex)
					{
						_detailedResultsViewControl.Enabled = false;
						Trace.WriteLineIf(mSwitch.TraceError, ex.Message);
					}
				}
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Cognex.InSight.Controls.Display.EZBuilder.EasyBuilderTool SelectedTool
		{
			get
			{
				return _detailedResultsViewControl.SelectedTool;
			}
			set
			{
				_detailedResultsViewControl.SelectedTool = value;
			}
		}

		/// <summary>
		/// Copies the delegate to a local first, so a handler removed on another thread between the
		/// check and the call cannot cause a null invocation.
		/// </summary>
		private void FireSelectedToolChanged()
		{
			EventHandler selectedToolChanged = SelectedToolChanged;
			if (selectedToolChanged != null)
			{
				selectedToolChanged(this, EventArgs.Empty);
			}
		}

		public void FireModeChanged(EasyBuilderMode mode)
		{
			if (ModeChanged != null)
			{
				ModeChanged(this, mode);
			}
		}

		/// <summary>
		/// Always true for this control.
		/// </summary>
		public bool ResultsEnabled
		{
			get
			{
				return true;
			}
		}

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

		/// <summary>
		/// Explorer and FilmstripControl always return null and ignore assignments.
		/// </summary>
		public ISolmetorExplorer Explorer
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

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

		public Cognex.InSight.Controls.SolmetorAction EditToolAction
		{
			get
			{
				return _detailedResultsViewControl.EditToolAction;
			}
			set
			{
				_detailedResultsViewControl.EditToolAction = value;
			}
		}

		/// <summary>
		/// Both accessors discard the handler, so subscribers to ToolChanged are never called by
		/// this control.
		/// </summary>
		public event System.EventHandler ToolChanged
		{
			add
			{
			}
			remove
			{
			}
		}

		public bool SelectedToolGraphicsOnly
		{
			get
			{
				return mSelectedToolGraphicsOnly;
			}
			set
			{
				mSelectedToolGraphicsOnly = value;
			}
		}

		public bool ShowImmediateFeedback
		{
			get
			{
				return mShowImmediateFeedback;
			}
			set
			{
				mShowImmediateFeedback = value;
			}
		}

		private void SetWarningText(string text)
		{
			string.IsNullOrEmpty(text);
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		private string JobSuccessString
		{
			get
			{
				return string.Empty;
			}
			set
			{
				string.IsNullOrEmpty(value);
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		private string JobTimeString
		{
			get
			{
				return string.Empty;
			}
			set
			{
				string.IsNullOrEmpty(value);
			}
		}

		internal Cognex.Explorer.InSight.JobView.DetailedResultsDisplayOptions Options
		{
			get
			{
				return _detailedResultsViewControl.Options;
			}
			set
			{
				_detailedResultsViewControl.Options = value;
			}
		}

		internal Cognex.InSight.EZBuilderView.ContextPane.DetailedResultSet DisplayData
		{
			get
			{
				return _detailedResultsViewControl.DisplayData;
			}
		}

		internal System.Collections.Generic.List<System.Drawing.Bitmap> DisplayImages
		{
			get
			{
				return _detailedResultsViewControl.DisplayImages;
			}
		}

		/// <summary>
		/// Opens the options dialog on the view's current options, data and images. The dialog is
		/// shown only when there is a system with a non-null InSight; otherwise the attempt is only
		/// traced.
		/// </summary>
		private void OnDisplayOptions(object sender, EventArgs e)
		{
			if (EZSystem != null && EZSystem.InSight != null)
			{
				using (DetailedResultsOptionsDialog detailedResultsOptionsDialog = new DetailedResultsOptionsDialog(_detailedResultsViewControl.Options, _detailedResultsViewControl.DisplayData, _detailedResultsViewControl.DisplayImages, true))
				{
					detailedResultsOptionsDialog.Text = string.Format("{0} - {1}", EZSystem.InSight.Sensor.HostName, detailedResultsOptionsDialog.Text);
					if (detailedResultsOptionsDialog.ShowDialog(this) == DialogResult.OK)
					{
						// On OK, each tool's graphics and results visibility is copied from its
						// row in the dataset's Tools table, matched by tool name. A property is
						// assigned only when it differs, and a tool with no row is traced and left
						// unchanged.
						foreach (EasyBuilderTool easyBuilderTool in EZSystem.Tools)
						{
							Cognex.InSight.EZBuilderView.ContextPane.DetailedResultSet.ToolsRow toolsRow = _detailedResultsViewControl.DisplayData.Tools.Rows.Find(easyBuilderTool.Name) as Cognex.InSight.EZBuilderView.ContextPane.DetailedResultSet.ToolsRow;
							if (toolsRow != null)
							{
								if (easyBuilderTool.ShowGraphics != toolsRow.ShowGraphic)
								{
									easyBuilderTool.ShowGraphics = toolsRow.ShowGraphic;
								}
								if (easyBuilderTool.ShowResults != toolsRow.ShowTool)
								{
									easyBuilderTool.ShowResults = toolsRow.ShowTool;
								}
							}
							else
							{
								Trace.WriteLineIf(mSwitch.TraceError, "Tool added while changing the visiblity");
							}
						}
						// The dialog's options are applied only after the tool flags have been
						// copied.
						_detailedResultsViewControl.Options = detailedResultsOptionsDialog.Options;
						return;
					}
				}
				return;
			}
			Trace.WriteLineIf(mSwitch.TraceError, "Changing options or tool visiblity not supported unless the detailed results view is avialable");
		}

		private void OnClearPassFailTotals(object sender, EventArgs e)
		{
			// The counters are reset only after the user confirms with OK. A system without
			// pass/fail counters is skipped by the null-conditional call.
			if (SolmetorMessageBox.Show(Cognex.InSight.EZBuilderView.Resources.EZBuilderView.ResultsPresenterAreYouSure, EZSystem.InSight.Sensor.HostName + " - " + Cognex.InSight.EZBuilderView.Resources.EZBuilderView.ResultPresenterClearPassFail, SolmetorMessageBoxButtons.OKCancel, SolmetorMessageBoxIcons.Question) == SolmetorDialogResult.OK)
			{
				EZSystem.JobPassFail?.ResetCounters();
			}
		}

		private void OnPrint(object sender, EventArgs e)
		{
			ShowPrintPreviewDialog();
		}

		public void ShowPrintPreviewDialog()
		{
			_detailedResultsViewControl.ShowPrintPreviewDialog();
		}

		public void ShowPrintDialog()
		{
			_detailedResultsViewControl.ShowPrintDialog();
		}

		public void ShowPageSetupDialog()
		{
			_detailedResultsViewControl.ShowPageSetupDialog();
		}

		/// <summary>
		/// Builds the single child view and clears its copy, delete, paste, spreadsheet and edit
		/// actions. It also turns off hidden tools and keeps this control at least 180 pixels tall.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseRunMyJobControl));
			_detailedResultsViewControl = new DetailedResultsViewControl();
			SuspendLayout();

			_detailedResultsViewControl.CopyAction = null;
			_detailedResultsViewControl.DeleteAction = null;
			resources.ApplyResources(_detailedResultsViewControl, "_detailedResultsViewControl");
			_detailedResultsViewControl.EditToolAction = null;
			_detailedResultsViewControl.Name = "_detailedResultsViewControl";
			_detailedResultsViewControl.PasteAction = null;
			_detailedResultsViewControl.ShowHiddenTools = false;
			_detailedResultsViewControl.ShowSpreadsheetAction = null;
			Controls.Add(_detailedResultsViewControl);
			MinimumSize = new System.Drawing.Size(0, 180);
			Name = "DRAVEVIORunMyJobControl";
			resources.ApplyResources(this, "$this");
			ResumeLayout(false);
		}

		/// <summary>
		/// Explicit interface members that pass Visible and Enabled straight through to the
		/// control's own properties.
		/// </summary>
		bool IEasyBuilderStateControl.Visible
		{
			get
			{
				return Visible;
			}
			set
			{
				Visible = value;
			}
		}

		bool IEasyBuilderStateControl.Enabled
		{
			get
			{
				return Enabled;
			}
			set
			{
				Enabled = value;
			}
		}
	}
}
