/*
 * Shows a dialog listing auto-segmentation results and lets the user pick one or start a manual
 * edit. Setting Results fills a BindingList that OnLoad binds to a grid, with one numbered text
 * row per result. Selecting a row in the grid updates the stored selection and raises
 * SelectedResultChanged, while setting SelectedResult pushes a selection back into the grid. The
 * Manual button passes the current result and a completion callback to the controller. When that
 * callback reports applied changes, the dialog closes with DialogResult.Cancel.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using static Cognex.InSight.Internal.SolmetorOcrMaxAutoTune;
using Cognex.Explorer;

// ReSharper disable once CheckNamespace
namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
#pragma warning disable 1591
    /// <summary>
    /// Carries a single flag fixed at construction.
    /// </summary>
    public class AutoTuneManualSegmentActiveChangedEventArgs : EventArgs
    {
        public AutoTuneManualSegmentActiveChangedEventArgs (bool active)
        {
            Active = active;
        }

        public bool Active { get; }
    }

    /// <summary>
    /// Acts as the view for auto-segment results and supplies its own layout constraints.
    /// </summary>
    public class AutoSegmentResultsDialog : Dialog, IOcrMaxAutoSegmentResultsView, IHaveLayoutConstraints
    {
        /// <summary>
        /// Null when the dialog is built with the public parameterless constructor; the Manual
        /// button then does nothing.
        /// </summary>
        private readonly AutoTuneTrainController mController;
        /// <summary>
        /// Cached selection, written both by the SelectedResult setter and by grid selection
        /// changes.
        /// </summary>
        private AutoSegmentResult mSelectedResult;
        private IContainer components;
        private System.Windows.Forms.Label labelResults;
        private Cognex.InSight.Controls.UI.GridView listView1;
        private Cognex.InSight.Controls.UI.Button buttonManual;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private OkayCancelPanel pnlOkayCancel;
        /// <summary>
        /// Becomes the grid's data source in OnLoad, so rows added here appear in the grid.
        /// </summary>
        private readonly BindingList<AutoSegmentResultItem> mResults = new BindingList<AutoSegmentResultItem> ();


        public AutoSegmentResultsDialog ()
        {
            InitializeComponent ();
            buttonManual.Image = IconResources.base_EditCellGraphics_16;
        }

        /// <summary>
        /// Hides the Manual button entirely; EnableManualEdit still changes its Enabled state while
        /// it is hidden.
        /// </summary>
        public void ConfigureForOcrMaxBasicTool ()
        {
            buttonManual.Hide ();
        }

        protected override void OnLoad (EventArgs e)
        {
            base.OnLoad (e);
            // Runs after designer initialization, so the column and data source are set on fully
            // created controls.
            InitializeGridView ();
        }

        private void InitializeGridView ()
        {
            listView1.SetPropertiesToList (false);
            listView1.HideSelection = false;
            listView1.ShowColumnHeaders = true;
            listView1.UseSmallStyleGridView ();
            // With auto-generation off, only the Text column added below is shown and the Value
            // property never appears.
            listView1.AutoGenerateColumns = false;
            listView1.Columns.Add (nameof (AutoSegmentResultItem.Text), Resources.InSightDisplay.Auto_Segment_Result, nameof (AutoSegmentResultItem.Text));
            listView1.DataSource = mResults;
        }

        /// <summary>
        /// Chains to the parameterless constructor so designer initialization and the icon setup
        /// run before the controller is stored.
        /// </summary>
        internal AutoSegmentResultsDialog (AutoTuneTrainController controller) : this ()
        {
            mController = controller;
        }


        public ReadOnlyCollection<AutoSegmentResult> Results
        {
            set
            {
                // Numbering starts at 1, so three results produce rows formatted with 1, 2 and 3.
                var resultNum = 1;
                // The clear and all the adds happen inside one DeferRefresh scope, which ends with
                // the using block. A null value throws in the foreach after the list has already
                // been cleared.
                using (listView1.DeferRefresh ())
                {
                    mResults.Clear ();
                    foreach (var result in value)
                    {
                        var textValue = string.Format (InSightDisplay.OcrMaxAutoSegmentResult, resultNum++);
                        mResults.Add (new AutoSegmentResultItem
                        {
                            Text = textValue,
                            Value = result,
                        });
                    }
                }
            }
        }

        public AutoSegmentResult SelectedResult
        {
            get { return mSelectedResult; }
            // The value is stored first and then mirrored into the grid, so the getter returns it
            // even if no row matches.
            set
            {
                mSelectedResult = value;
                SetSelectedResultInList (value);
            }
        }

        public event EventHandler SelectedResultChanged;

        /// <summary>
        /// Write-only switch for the OK button; the designer leaves OK enabled initially.
        /// </summary>
        public bool EnableOK
        {
            set { pnlOkayCancel.OkEnabled = value; }
        }

        public bool EnableManualEdit
        {
            set { buttonManual.Enabled = value; }
        }

        private AutoSegmentResult GetSelectedResultFromList ()
        {
            // Zero or several selected rows both yield null, which clears the cached selection.
            if (listView1.SelectedRows.Count != 1)
                return null;

            var item = listView1.SelectedRows[0].DataBoundItem as AutoSegmentResultItem;
            return item.Value;
        }

        private void SetSelectedResultInList (AutoSegmentResult value)
        {
            // Visits every row and selects only those whose bound result equals the value
            // (compared with ==). Passing null therefore deselects every row whose result is set.
            foreach (var rowInfo in listView1.Rows)
            {
                var item = rowInfo.DataBoundItem as AutoSegmentResultItem;
                if (item != null)
                    rowInfo.IsSelected = item.Value == value;
            }
        }

        /// <summary>
        /// Re-reads the selection from the grid instead of using the event args, then notifies
        /// listeners without payload.
        /// </summary>
        private void listView1_SelectionChanged (object sender, EventArgs e)
        {
            mSelectedResult = GetSelectedResultFromList ();
            SelectedResultChanged?.Invoke (this, EventArgs.Empty);
        }

        /// <summary>
        /// The controller calls this when manual tuning ends. Without applied changes the dialog
        /// stays open; otherwise it closes with Cancel, not OK.
        /// </summary>
        private void ManualTuningCompleted (bool changesApplied)
        {
            if (!changesApplied)
                return;
            DialogResult = DialogResult.Cancel;
            Close ();
        }

        private void buttonManual_Click (object sender, EventArgs e)
        {
            if (mController == null)
                return;
            // SelectedResult may be null here when no single row is selected.
            mController.ManualSegment (SelectedResult, ManualTuningCompleted);
        }

        /// <summary>
        /// Row wrapper: Text feeds the single bound column, and Value carries the result back out
        /// on selection.
        /// </summary>
        private class AutoSegmentResultItem
        {
            public string Text { get; set; }
            public AutoSegmentResult Value { get; set; }
        }

        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints ()
        {
            // Asks the layout system to autosize the dialog's buttons.
            return new LayoutConstraints {ButtonsShouldAutosize = true};
        }

        protected override void Dispose (bool disposing)
        {
            // The components container is disposed only on an explicit dispose and only if it
            // exists.
            if (disposing && components != null)
                components.Dispose ();
            base.Dispose (disposing);
        }

        /// <summary>
        /// Designer setup: every control is put in BeginInit and SuspendLayout before properties
        /// are applied, and released afterwards, so layout runs once with final settings.
        /// </summary>
        private void InitializeComponent ()
        {
            var resources = new ComponentResourceManager (typeof (AutoSegmentResultsDialog));
            labelResults = new System.Windows.Forms.Label ();
            listView1 = new Cognex.InSight.Controls.UI.GridView ();
            buttonManual = new Cognex.InSight.Controls.UI.Button ();
            tableLayoutPanel1 = new TableLayoutPanel ();
            tableLayoutPanel2 = new TableLayoutPanel ();
            pnlOkayCancel = new OkayCancelPanel ();
            ((ISupportInitialize)listView1).BeginInit ();
            ((ISupportInitialize)listView1.MasterTemplate).BeginInit ();
            ((ISupportInitialize)buttonManual).BeginInit ();
            tableLayoutPanel1.SuspendLayout ();
            tableLayoutPanel2.SuspendLayout ();
            ((ISupportInitialize)this).BeginInit ();
            SuspendLayout ();
            // labelResults
            resources.ApplyResources (labelResults, "labelResults");
            labelResults.Name = "labelResults";
            // listView1
            resources.ApplyResources (listView1, "listView1");
            listView1.MasterTemplate.AllowCellContextMenu = false;
            listView1.MasterTemplate.AllowColumnHeaderContextMenu = false;
            listView1.Name = "listView1";
            listView1.ShowCellToolTips = false;
            listView1.ShowNoDataText = false;
            // This subscription is what keeps the cached selection in step with the grid.
            listView1.SelectionChanged += listView1_SelectionChanged;
            // buttonManual
            resources.ApplyResources (buttonManual, "buttonManual");
            buttonManual.Name = "buttonManual";
            // Enforces a minimum button size of 74 by 24 before resource padding is applied.
            buttonManual.RootElement.MinSize = new Size (74, 24);
            buttonManual.RootElement.Padding = (Padding)resources.GetObject ("buttonManual.RootElement.Padding");
            buttonManual.Click += buttonManual_Click;
            // tableLayoutPanel1
            resources.ApplyResources (tableLayoutPanel1, "tableLayoutPanel1");
            // Rows of the outer panel: label in row 0, grid in row 1, the button row in row 2.
            tableLayoutPanel1.Controls.Add (tableLayoutPanel2, 0, 2);
            tableLayoutPanel1.Controls.Add (labelResults, 0, 0);
            tableLayoutPanel1.Controls.Add (listView1, 0, 1);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // tableLayoutPanel2
            resources.ApplyResources (tableLayoutPanel2, "tableLayoutPanel2");
            // In the button row, Manual sits in column 0 and the OK/Cancel panel in column 1.
            tableLayoutPanel2.Controls.Add (buttonManual, 0, 0);
            tableLayoutPanel2.Controls.Add (pnlOkayCancel, 1, 0);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            // pnlOkayCancel
            resources.ApplyResources (pnlOkayCancel, "pnlOkayCancel");
            pnlOkayCancel.Name = "pnlOkayCancel";
            pnlOkayCancel.OkayErrorProviderMessage = "";
            pnlOkayCancel.OkayWarningProviderMessage = "";
            pnlOkayCancel.OkEnabled = true;
            pnlOkayCancel.OkErrorProviderMessage = "";
            pnlOkayCancel.OkVisible = true;
            // AutoSegmentResultsDialog
            resources.ApplyResources (this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add (tableLayoutPanel1);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AutoSegmentResultsDialog";
            RootElement.ApplyShapeToControl = true;
            ShowInTaskbar = false;
            ((ISupportInitialize)listView1.MasterTemplate).EndInit ();
            ((ISupportInitialize)listView1).EndInit ();
            ((ISupportInitialize)buttonManual).EndInit ();
            // Layout is resumed without immediate layout and then performed explicitly, once for
            // each panel.
            tableLayoutPanel1.ResumeLayout (false);
            tableLayoutPanel1.PerformLayout ();
            tableLayoutPanel2.ResumeLayout (false);
            tableLayoutPanel2.PerformLayout ();
            ((ISupportInitialize)this).EndInit ();
            ResumeLayout (false);
        }
    }
#pragma warning restore 1591
}
