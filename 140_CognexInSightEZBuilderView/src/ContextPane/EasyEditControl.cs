/*
 * Hosts a task support panel and connects it to an EasyBuilderSystem through a ResultsPresenter
 * and a HelpPresenter. Setup must run before the results, tool, copy/paste and focus members are
 * used, because they all forward to _resultsPresenter, which Setup creates. Setting HelpTopic
 * raises UrlChanged. The HelpPresenter built in Setup listens to that event, so the help view
 * follows topic changes. When the display's InSight changes, the line scan and validation views
 * are pointed at the new one.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Cognex.Explorer.InSight.JobView;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Common;
using System.Diagnostics;
using Cognex.Explorer.InSight.EZBuilderView.Internal;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
    /// <summary>
    /// Summary description for EasyEditControl.
    /// </summary>
    public class EasyEditControl : UserControl, IHelpModel, IUIToolManage
    {
        private static TraceSwitch mSwitch =
            new TraceSwitch(
            Explorer.InSight.EZBuilderView.Internal.Strings.NL("EZBuilder"), 
            Explorer.InSight.EZBuilderView.Internal.Strings.NL("Trace Level"));

        /// <summary>
        /// Latches to true the first time the panel reports it is active, so
        /// _resultsPresenter.Setup(false) runs at most once per control.
        /// </summary>
        private bool _active = false;

        private ResultsPresenter _resultsPresenter;
        private HelpPresenter _helpPresenter;

        private DevComponents.DotNetBar.PanelEx panelEx1;
        private TaskSupportPanel _taskSupportPanel;

        /// <summary>
        /// Stays null until Setup runs. The InSight and line scan handlers check for null before
        /// using it.
        /// </summary>
        private Cognex.InSight.Controls.Display.EZBuilder.EasyBuilderSystem _ezSystem;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// The panel and its child controls come from InitializeComponent. The presenters are
        /// created later, in Setup.
        /// </summary>
        public EasyEditControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Created after InitializeComponent because that method does not use it. Setup adds
            // the results presenter here so that Dispose releases it.
            components = new System.ComponentModel.Container();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the container's members are disposed here, and after Setup that includes
            // _resultsPresenter.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = 
                new System.ComponentModel.ComponentResourceManager(typeof(EasyEditControl));
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this._taskSupportPanel = new TaskSupportPanel();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.Controls.Add(this._taskSupportPanel);
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;

            // 
            // _taskSupportPanel
            // 
            this._taskSupportPanel.AutoSizeGrid = false;
            this._taskSupportPanel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this._taskSupportPanel, "_taskSupportPanel");
            this._taskSupportPanel.GroupByFixture = false;
            this._taskSupportPanel.Name = "_taskSupportPanel";
            this._taskSupportPanel.ShowDisabledTools = true;
            // 
            // EasyEditControl
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panelEx1);
            this.Name = "EasyEditControl";
            resources.ApplyResources(this, "$this");
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.EasyEditControl_HelpRequested);
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Order matters: the results presenter is built first, so the event and option wiring
        /// below has a target. The validation view gets the current display and InSight.
        /// InSightChanged is subscribed last, after _ezSystem is already assigned for the handler
        /// to read.
        /// </summary>
        public void Setup(EasyBuilderSystem EZSystem)
        {
            _ezSystem = EZSystem;
            _resultsPresenter = new ResultsPresenter(EZSystem, this._taskSupportPanel as IJobStatusView);
            // Seeds the presenter from the shared JobViewOptions, so palette result display
            // choices carry over between controls.
            _resultsPresenter.DetailedResultsDisplayOptions = Cognex.Explorer.InSight.JobView.JobViewOptions.Options.PaletteDisplayOptions;
            // User changes to the display options are written back to the shared options by
            // OnSavePaletteResultsOptions.
            _resultsPresenter.UserDisplayOptionsChanged += new DisplayOptionsChanged(OnSavePaletteResultsOptions);
            _taskSupportPanel.ActiveStatusChanged += new ViewChanged(OnActiveStatusChanged);
            _taskSupportPanel.LineScanVisibleEvent += new ViewChanged(OnLineScanVisibleChanged);
            // The panel acts as the help view and this control as the model, so each HelpTopic
            // assignment below becomes a navigation in the panel.
            _helpPresenter = new HelpPresenter(
                this._taskSupportPanel as IHelpView, this);

            // Ties the results presenter's lifetime to this control's Dispose.
            components.Add(_resultsPresenter);

            _taskSupportPanel.ValidationView.Display = EZSystem.Display;
            _taskSupportPanel.ValidationView.InSight = EZSystem.InSight;

            _ezSystem.Display.InSightChanged += new EventHandler(OnInSightChanged);
        }

        void OnSavePaletteResultsOptions(object sender, Cognex.Explorer.InSight.JobView.DetailedResultsDisplayOptions options)
        {
            // Replaces the shared palette options, so later readers of JobViewOptions.Options see
            // the user's choice.
            Cognex.Explorer.InSight.JobView.JobViewOptions.Options.PaletteDisplayOptions = options;

        }

        public bool ResultsEnabled
        {
            get { return _taskSupportPanel.ResultsEnabled; }
            set { _taskSupportPanel.ResultsEnabled = value; }
        }

        public void ShowResults()
        {
            _taskSupportPanel.ShowResults();
        }

        public void ShowIO()
        {
            _taskSupportPanel.ShowIO();
        }

        #region IHelpModel Members

        /// <summary>
        /// Write-only. Each assignment raises UrlChanged with a HistoryElement whose Url holds the
        /// topic name and whose Title is empty. The HelpPresenter resolves that name against its
        /// dynamic help directory.
        /// </summary>
        public string HelpTopic
        {
            set { FireUrlChanged(value); }
        }

        /// <summary>
        /// Subscribing before Setup would dereference a null _resultsPresenter, because the handler
        /// is attached directly to the presenter's event.
        /// </summary>
        public event EventHandler ResultSummaryGotFocus
        {
            add { _resultsPresenter.ResultsViewGotFocus += value; }
            remove { _resultsPresenter.ResultsViewGotFocus -= value; }
        }

        public event EventHandler ResultSummaryLostFocus
        {
            add { _resultsPresenter.ResultsViewLostFocus += value; }
            remove { _resultsPresenter.ResultsViewLostFocus -= value; }
        }

        #endregion

        #region IUIToolManage Members

        public EasyBuilderTool SelectedTool
        {
            get { return _resultsPresenter.SelectedTool; }
            set { _resultsPresenter.SelectedTool = value; }
        }

        public event ToolAction ToolSelected
        {
            add { _resultsPresenter.ToolSelected += value; }
            remove { _resultsPresenter.ToolSelected -= value; }
        }

        #endregion

        #region IValidationView Members

        /// <summary>
        /// Usable before Setup, since the panel and its validation view exist once the constructor
        /// has run.
        /// </summary>
        public event ValidationAssertionActivatedHandler AssertionActivated
        {
            add { _taskSupportPanel.ValidationView.AssertionActivated += value; }
            remove { _taskSupportPanel.ValidationView.AssertionActivated -= value; }
        }

        public event DisplayOptionsChanged UserDisplayOptionsChanged
        {
            add { _resultsPresenter.UserDisplayOptionsChanged += value; }
            remove { _resultsPresenter.UserDisplayOptionsChanged -= value; }
        }

        #endregion


        /// <summary>
        /// Only the first true value acts. For example, the sequence false, true, false, true calls
        /// _resultsPresenter.Setup(false) once, on the first true. Every later change is ignored.
        /// </summary>
        private void OnActiveStatusChanged(object sender, bool active)
        {
            if (!_active)
            {
                if (active)
                {
                    _active = true;
                    _resultsPresenter.Setup(false);
                }
            }
        }

        /// <summary>
        /// With no InSight nothing changes, and the line scan and validation views keep their
        /// previous connection. Otherwise, line scan visibility follows the sensor's IsLineScan
        /// constant, and the view is initialized only when it is shown.
        /// </summary>
        private void OnInSightChanged(object sender, EventArgs e)
        {

            if (_ezSystem != null && _ezSystem.InSight != null)
            {
                _taskSupportPanel.LineScanVisible = _ezSystem.InSight.Sensor.ProcessorConstants.IsLineScan;
                if (_taskSupportPanel.LineScanVisible)
                {
                    _taskSupportPanel.LineScanView.Initialize(_ezSystem.InSight);
                }

                _taskSupportPanel.ValidationView.InSight = _ezSystem.InSight;
            }
        }

        /// <summary>
        /// Showing the view initializes it only if an InSight is available. Hiding it always
        /// uninitializes it, whether or not it was initialized.
        /// </summary>
        private void OnLineScanVisibleChanged(object sender, bool active)
        {
            if (active)
            {
                if (_ezSystem != null && _ezSystem.InSight != null)
                {
                    _taskSupportPanel.LineScanView.Initialize(_ezSystem.InSight);
                }
            }
            else
            {
                _taskSupportPanel.LineScanView.Uninitialize();
            }
        }


        #region Model

        public event EventHandler<HistoryEventArg> UrlChanged;

        /// <summary>
        /// With no subscribers, the topic is dropped and nothing is raised.
        /// </summary>
        private void FireUrlChanged(string helpTopic)
        {
            if (UrlChanged != null)
            {
                UrlChanged(this, new HistoryEventArg(new HistoryElement(helpTopic, string.Empty)));
            }
        }
        #endregion

        #region IEasyEditView Members

        /// <summary>
        /// Each Activate method returns whatever the results presenter returns for that action.
        /// </summary>
        public ISolmetorActionObject ActivateCopy()
        {
            return _resultsPresenter.ActivateCopy();
        }

        public ISolmetorActionObject ActivatePaste()
        {
            return _resultsPresenter.ActivatePaste();
        }

        public ISolmetorActionObject ActivateDelete()
        {
            return _resultsPresenter.ActivateDelete();
        }

        public ISolmetorActionObject ActivateGotoEdit()
        {
            return _resultsPresenter.ActivateGotoEdit();
        }

        public ISolmetorActionObject ActivateGotoSpreadSheet()
        {
            return _resultsPresenter.ActivateGotoSpreadSheet();
        }

        #endregion

        /// <summary>
        /// Pressing F1 on this control always opens the palette help topic, whatever child has
        /// focus.
        /// </summary>
        private void EasyEditControl_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // We need the SolmetorHelpProvider to get the right help path which points to the help 
            // file installed. 
            Cognex.InSight.Controls.SolmetorHelpProvider.ShowHelp(hlpevent, Strings.EasyBuilderPaletteHelpTopic());
        }
    }
}
