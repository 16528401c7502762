// Written for this project: no file held the designer half of EasyBuilderDisplay. It makes the controls
// that the display's own half uses (the camera display over the filmstrip in a split container, the focus
// metric, the queued-results label, the status bar and its panels, the default tool directions) and hooks
// the handlers that the display's half unhooks when it is disposed.
using System.Windows.Forms;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.Filmstrip;
using Cognex.InSight.EZBuilderView.ContextPane;
using Telerik.WinControls.UI;

namespace Cognex.InSight.EZBuilderView
{
    partial class EasyBuilderDisplay
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mDisplay = new SolmetorInSightDisplay();
            this.mFilmstrip = new FilmstripControl();
            this.mFocusMetricControl = new Cognex.Explorer.InSight.JobView.FocusMetricControl();
            this.lblShowingQueuedResults = new System.Windows.Forms.Label();
            this.mSplitContainer = new SplitContainer();
            this.mPnlFilmstrip = new RadPanel();
            this.staStatusBar = new Cognex.InSight.Controls.UI.StatusBar();
            this.staState = new RadLabelElement();
            this.staIoStatus = new RadLabelElement();
            this.staJobAvailability = new RadLabelElement();
            this.staIPSec = new RadLabelElement();
            this.staVersionMismatch = new RadLabelElement();
            this.staStatusInformation = new RadLabelElement();
            this.radLabelElement1 = new RadLabelElement();
            this.radLabelElement2 = new RadLabelElement();
            this.layout = new TableLayoutPanel();
            this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.mImageSource = new Cognex.Explorer.ExplorerImageList();
            this.mDefaultToolDirectionsControl = new AddToolControl();
            this.mSplitContainer.SuspendLayout();
            this.layout.SuspendLayout();
            this.SuspendLayout();
            //
            // status bar: the state, I/O, job availability, IPsec, version mismatch and information panels
            //
            this.staState.Text = "State";
            this.staIoStatus.Text = "Io Status";
            this.staJobAvailability.Text = string.Empty;
            this.staIPSec.Text = string.Empty;
            this.staVersionMismatch.Text = string.Empty;
            this.staStatusInformation.Text = string.Empty;
            this.staStatusBar.Items.AddRange(new Telerik.WinControls.RadItem[] { this.staState, this.staIoStatus, this.staJobAvailability, this.staIPSec, this.staVersionMismatch, this.staStatusInformation, this.radLabelElement1, this.radLabelElement2 });
            this.staStatusBar.Dock = DockStyle.Fill;
            this.staStatusBar.Name = "staStatusBar";
            //
            // the camera display above, the filmstrip below
            //
            this.lblShowingQueuedResults.Text = "Showing Queued Results";
            this.lblShowingQueuedResults.Dock = DockStyle.Top;
            this.lblShowingQueuedResults.Visible = false;
            this.mDisplay.Dock = DockStyle.Fill;
            this.mDisplay.Name = "mDisplay";
            this.mFocusMetricControl.Dock = DockStyle.Bottom;
            this.mFocusMetricControl.Visible = false;
            this.mFilmstrip.Dock = DockStyle.Fill;
            this.mFilmstrip.Name = "mFilmstrip";
            this.mPnlFilmstrip.Dock = DockStyle.Fill;
            this.mPnlFilmstrip.Controls.Add(this.mFilmstrip);
            this.mSplitContainer.Dock = DockStyle.Fill;
            this.mSplitContainer.Orientation = Orientation.Horizontal;
            this.mSplitContainer.FixedPanel = FixedPanel.Panel2;
            this.mSplitContainer.Panel1.Controls.Add(this.mDisplay);
            this.mSplitContainer.Panel1.Controls.Add(this.mFocusMetricControl);
            this.mSplitContainer.Panel1.Controls.Add(this.lblShowingQueuedResults);
            this.mSplitContainer.Panel2.Controls.Add(this.mPnlFilmstrip);
            this.mSplitContainer.Name = "mSplitContainer";
            //
            // layout: the split container over the status bar
            //
            this.layout.ColumnCount = 1;
            this.layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.layout.RowCount = 2;
            this.layout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.layout.Controls.Add(this.mSplitContainer, 0, 0);
            this.layout.Controls.Add(this.staStatusBar, 0, 1);
            this.layout.Dock = DockStyle.Fill;
            this.layout.Name = "layout";
            //
            // EasyBuilderDisplay
            //
            this.Controls.Add(this.layout);
            this.Name = "EasyBuilderDisplay";
            this.Size = new System.Drawing.Size(640, 480);
            this.Load += this.Form1_Load;
            this.mFilmstrip.VisibleChanged += this.mFilmstrip_VisibleChanged;
            this.mFocusMetricControl.VisibleChanged += this.mFocusMetricControl_VisibleChanged;
            this.mDisplay.ConnectCompleted += this.mDisplay_ConnectCompleted;
            this.mDisplay.ConnectedChanged += this.mDisplay_ConnectedChanged;
            this.mDisplay.GridOpacityChanged += this.mDisplay_GridOpacityChanged;
            this.mDisplay.InSightChanged += this.mDisplay_InSightChanged;
            this.mSplitContainer.ResumeLayout(false);
            this.layout.ResumeLayout(false);
            this.layout.PerformLayout();
            this.ResumeLayout(false);
            // Lays the panes out at the display's size, so the splitter can be placed above the filmstrip.
            this.PerformLayout();
        }
    }
}
