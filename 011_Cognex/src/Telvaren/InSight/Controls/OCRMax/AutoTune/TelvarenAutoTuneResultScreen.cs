/*
 * The screen lists automatic segmentation results and shows the selected one over the auto-tune
 * view's image. AutoTuneSegmentCompleted fills the list from the completed result array and
 * selects the first row. Each selection change asks the controller for that result's graphics and
 * enables OK and Edit. Edit passes the selected result to the controller's manual segmentation.
 * Cancel closes as Rejected and raises ResultScreenClosed, OK closes as Accepted, and an applied
 * manual edit closes as Rejected.
 */
using System;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Drawing;
using  Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;
using Cognex.InSight.Internal;

namespace Cognex.Telvaren.InSight.Controls.OCRMax.AutoTune
{
    internal class TelvarenAutoTuneResultScreen : TelvarenScreen, IOcrMaxAutoSegmentResultsView
    {
        private readonly IAutoTuneView _autoTuneView;
        private readonly AutoTuneTrainController _controller;
        private readonly TelvarenAggregateView _view;
        private readonly TelvarenGraphicsView _graphicsView;
        private readonly TelvarenImageView _imageView;
        private ITelvarenGraphic[] _graphics;
        private SolmetorOcrMaxAutoTune.AutoSegmentResult[] _results;

        private System.ComponentModel.IContainer components;
        private TelvarenButton btnCancel;
        private TelvarenListBox lstResults;
        private TelvarenButton btnOk;
        private TelvarenButton btnEditResult;
        private TelvarenViewControl telvarenViewControl;
        private TelvarenLabel lblStatus;

        public TelvarenAutoTuneResultScreen(IAutoTuneView autoTuneView, AutoTuneTrainController controller)
        {
            InitializeComponent();
            // OK and Edit stay disabled until a row is selected, because SelectedResult is null
            // with no selection and Edit would pass that null to the controller.
            btnEditResult.Enabled = false;
            btnOk.Enabled = false;

            _autoTuneView = autoTuneView;
            _controller = controller;

            _view = new TelvarenAggregateView(null);
            _view.UpdateControl = (ITelvarenUpdateControl) _controller.Services.GetService(typeof (ITelvarenUpdateControl));
            _view.UpdateControl.UpdateInterval = 0;
            _imageView = _autoTuneView.ImageView;
            ((ITelvarenReferenceCount)_imageView).AddReference();
            _graphicsView = new TelvarenGraphicsView(null);
            _graphicsView.AllowEditing = false;
            _graphicsView.BaseView = _imageView;
            // The image view is added before the graphics view, which uses it as its base view and
            // is not editable.
            _view.AddView(_imageView);
            _view.AddView(_graphicsView);

            telvarenViewControl.View = _view;
            lblStatus.Text = Strings.AutomaticallySegmentingTheCharacters;
            lstResults.SelectionChanged += LstResultsSelectionChanged;
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public ITelvarenGraphic[] Graphics
        {
            get
            {
                return _graphics;
            }
            set
            {
                _graphics = value;
                _graphicsView.Content = _graphics;
                telvarenViewControl.Refresh();
            }
        }

        public SolmetorOcrMaxAutoTune.AutoSegmentResult SelectedResult
        {
            get
            {
                if (lstResults.SelectedRows.Length == 0) return null;
                // Row numbers index straight into _results, which holds only while rows are added
                // in array order, one per result, as AutoTuneSegmentCompleted does; single
                // selection means only the first selected row matters.
                return _results[lstResults.SelectedRows[0]];
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close(TelvarenDialogResult.Rejected);
                // Only Cancel raises ResultScreenClosed; closing through OK or an applied manual
                // edit does not raise it.
                if (ResultScreenClosed != null)
                {
                    ResultScreenClosed(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnCancel_Click", ex);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                Close(TelvarenDialogResult.Accepted);
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnOk_Click", ex);
            }
        }

        private void btnEditResult_Click(object sender, EventArgs e)
        {
            try
            {
                _controller.ManualSegment(SelectedResult, ManualTuningCompleted);
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnEditResult_Click", ex);
            }
        }

        private void LstResultsSelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // Edit is enabled exactly when OK is, that is, whenever a row is selected.
                btnOk.Enabled = lstResults.SelectedRows.Length != 0;
                btnEditResult.Enabled = btnOk.Enabled;
                if (lstResults.SelectedRows.Length != 0)
                {
                    // Graphics are fetched again from the controller on every selection change,
                    // and setting the property refreshes the view control.
                    Graphics = _controller.GetGraphics(SelectedResult);
                }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("LstResultsSelectionChanged", ex);
            }

        }

        /// <summary>
        /// Callback passed to the controller's ManualSegment; if no changes were applied, the
        /// screen stays open so another result can be chosen.
        /// </summary>
        private void ManualTuningCompleted(bool changesApplied)
        {
            if(changesApplied)
            {
                Close(TelvarenDialogResult.Rejected);
            }
        }

        public void AutoTuneSegmentCompleted(object sender, TelvarenCompletedEventArgs e)
        {
            // The as cast yields null when the result is not an AutoSegmentResult array; in that
            // case, or with an empty array, the list stays empty and the status keeps its
            // segmenting text.
            _results = e.Result as SolmetorOcrMaxAutoTune.AutoSegmentResult[];
            if (_results != null && _results.Length > 0)
            {
                lblStatus.Text = Strings.ChooseBestResult;
                lstResults.BeginUpdate();
                foreach(SolmetorOcrMaxAutoTune.AutoSegmentResult result in _results)
                {
                    // Labels are one-based, so a result with Index 0 is shown as Result_1.
                    lstResults.AddTextItem(string.Format("Result_{0}", result.Index + 1));
                }
                lstResults.EndUpdate();
                // The first row is preselected so a result is chosen without the user having to
                // tap one.
                lstResults.SelectItemInRow(0, true);
            }
        }

        public event EventHandler ResultScreenClosed;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelvarenAutoTuneResultScreen));
            this.btnCancel = new TelvarenButton();
            this.lstResults = new TelvarenListBox();
            this.btnOk = new TelvarenButton();
            this.btnEditResult = new TelvarenButton();
            this.telvarenViewControl = new TelvarenViewControl();
            this.lblStatus = new TelvarenLabel();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            this.btnCancel.TelvarenDisabledImage = null;
            this.btnCancel.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnCancel.DisabledImage = null;
            this.btnCancel.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnCancel.Image = Resources.XMark;
            this.btnCancel.ImageAlign = TelvarenAlignment.MiddleCenter;
            this.btnCancel.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            this.btnCancel.Latched = false;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Pushed = false;
            this.btnCancel.PushedBackgroundImage = null;
            this.btnCancel.TextAlign = TelvarenAlignment.MiddleLeft;
            this.btnCancel.TextDecoration.DropShadow = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // lstResults
            // 
            this.lstResults.AllowSelection = true;
            resources.ApplyResources(this.lstResults, "lstResults");
            this.lstResults.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lstResults.Border.IndentSize = 6;
            this.lstResults.Border.Inset = true;
            this.lstResults.Border.Margin = 0;
            this.lstResults.Border.Size = 2;
            this.lstResults.DoubleClickEnabled = true;
            this.lstResults.ForeColor = System.Drawing.Color.FromArgb(255, 219, 66);
            this.lstResults.ImageAlign = TelvarenAlignment.MiddleCenter;
            this.lstResults.MultipleSelection = false;
            this.lstResults.Name = "lstResults";
            this.lstResults.RowHeight = 54F;
            this.lstResults.ScrollBarWidth = 50;
            this.lstResults.ShowGrid = true;
            this.lstResults.SingleSelection = true;
            this.lstResults.TextAlign = TelvarenAlignment.MiddleLeft;
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            this.btnOk.TelvarenDisabledImage = null;
            this.btnOk.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnOk.DisabledImage = null;
            this.btnOk.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnOk.Image = Resources.CheckMark;
            this.btnOk.ImageAlign = TelvarenAlignment.MiddleCenter;
            this.btnOk.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            this.btnOk.Latched = false;
            this.btnOk.Name = "btnOk";
            this.btnOk.Pushed = false;
            this.btnOk.PushedBackgroundImage = null;
            this.btnOk.Secured = true;
            this.btnOk.TextAlign = TelvarenAlignment.MiddleLeft;
            this.btnOk.TextDecoration.DropShadow = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnEditResult
            // 
            resources.ApplyResources(this.btnEditResult, "btnEditResult");
            this.btnEditResult.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            this.btnEditResult.TelvarenDisabledImage = null;
            this.btnEditResult.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnEditResult.DisabledImage = null;
            this.btnEditResult.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnEditResult.Image = Resources.EditRegion;
            this.btnEditResult.ImageAlign = TelvarenAlignment.MiddleCenter;
            this.btnEditResult.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            this.btnEditResult.Latched = false;
            this.btnEditResult.Name = "btnEditResult";
            this.btnEditResult.Pushed = false;
            this.btnEditResult.PushedBackgroundImage = null;
            this.btnEditResult.Secured = true;
            this.btnEditResult.TextAlign = TelvarenAlignment.MiddleLeft;
            this.btnEditResult.TextDecoration.DropShadow = true;
            this.btnEditResult.Click += new EventHandler(this.btnEditResult_Click);
            // 
            // telvarenViewControl
            // 
            resources.ApplyResources(this.telvarenViewControl, "telvarenViewControl");
            this.telvarenViewControl.BackColor = System.Drawing.Color.Gray;
            this.telvarenViewControl.Border.Shape = TelvarenBorderShape.Rectangle;
            this.telvarenViewControl.ImageAlign = TelvarenAlignment.MiddleCenter;
            this.telvarenViewControl.Name = "telvarenViewControl";
            this.telvarenViewControl.TextAlign = TelvarenAlignment.MiddleLeft;
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.BackColor = System.Drawing.Color.LightGray;
            this.lblStatus.Border.Effect = TelvarenBorderEffect.None;
            this.lblStatus.Border.IndentSize = 2;
            this.lblStatus.TelvarenImage = null;
            this.lblStatus.ForeColor = System.Drawing.Color.DarkRed;
            this.lblStatus.Image = null;
            this.lblStatus.ImageAlign = TelvarenAlignment.MiddleCenter;
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.TextAlign = TelvarenAlignment.MiddleLeft;
            // 
            // TelvarenAutoTuneResultScreen
            // 
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.telvarenViewControl);
            this.Controls.Add(this.lstResults);
            this.Controls.Add(this.btnEditResult);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            resources.ApplyResources(this, "$this");
            this.Name = "TelvarenAutoTuneResultScreen";
            this.ResumeLayout(false);
        }
    }
}
