/*
 * A WinForms user control that shows a composite color match result set: a grid lists each
 * result's color name, thumbnail and score, and a group box shows the best match's name, score,
 * image and region next to the set's confidence score. Assigning Subject stores the set and calls
 * UpdateControl, which rebuilds every view from scratch. OnLoad calls UpdateControl again, so a
 * set assigned before the display's OCX existed still appears. Localized strings are applied once
 * in the constructor through GetLocalText. ShowToolTips switches the tooltip component and the
 * grid's cell tooltips together.
 */
#region "Using Directives"
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.VisionPro.CompositeColorMatch;
using Cognex.VisionPro.CompositeColorMatch.Implementation.Resources;
#endregion

namespace Cognex.VisionPro.Implementation.Internal
{
    // This is the the Control that shows the results of running
    // CogCompositeColorMatchTool V2.x.
    [ToolboxItem(true)]
    public class CompositeColorMatchResultCtrlV2 : System.Windows.Forms.UserControl
    {
        // associated results.
        private Cognex.VisionPro.CompositeColorMatch.CogCompositeColorMatchResultSet mResults;

        #region Constructor
        // Constructor
        public CompositeColorMatchResultCtrlV2()
            : base()
        {
            // visual basic designer support.
            InitializeComponent();

            // set control tooltips.
            mToolTips.Active = false;

            // set the datagridview column alignment
            dgvResults.ColumnHeadersDefaultCellStyle.Alignment =
                DataGridViewContentAlignment.MiddleCenter;
            // Indices 0, 1 and 2 follow the AddRange order in InitializeComponent: name, color
            // thumbnail, score. Reordering the columns there changes which column each of these
            // lines affects.
            dgvResults.Columns[0].CellTemplate.Style.Alignment =
                DataGridViewContentAlignment.MiddleCenter;
            dgvResults.Columns[1].CellTemplate.Style.Alignment =
                DataGridViewContentAlignment.MiddleCenter;
            dgvResults.Columns[2].CellTemplate.Style.Alignment =
                DataGridViewContentAlignment.MiddleCenter;

            //enable column resizing
            dgvResults.Columns[0].Resizable = DataGridViewTriState.True;
            // These settings run after InitializeComponent, so they override the False that the
            // designer code sets on each column.
            dgvResults.Columns[1].Resizable = DataGridViewTriState.True;
            dgvResults.Columns[2].Resizable = DataGridViewTriState.True;

            //get runtime UI strings for localization
            LocalizeGUI();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // This picks up a Subject that was assigned while UpdateControl still returned early
            // because the OCX did not yet exist.
            UpdateControl();
        }
        #endregion

        #region Properties
        //The results to view/modify.
        public Cognex.VisionPro.CompositeColorMatch.CogCompositeColorMatchResultSet Subject
        {
            get
            {
                return mResults;
            }
            set
            {
                // Casting both sides to object forces a reference comparison, so any overloaded ==
                // is bypassed. Reassigning the same instance does not refresh the view, even if
                // its contents changed.
                if ((object)value == (object)mResults)
                    return;

                mResults = value;

                // UpdateControl returns early while the display's OCX is not yet created. A result
                // set assigned then is stored and shown when the control is loaded.
                UpdateControl();
            }
        }

        //If tooltips are to be shown or not.
        public bool ShowToolTips
        {
            get
            {
                return mToolTips.Active;
            }
            set
            {
                // Skipping the unchanged case avoids touching the grid's setting needlessly.
                if (value == mToolTips.Active)
                    return;

                mToolTips.Active = value;
                // Cell tooltips in the grid are controlled separately from the ToolTip component,
                // so both follow the same flag.
                dgvResults.ShowCellToolTips = value;
            }
        }
        #endregion

        #region Private member functions
        /// <summary>
        /// Updates the control from the current results.
        /// </summary>
        private void UpdateControl()
        {
            // don't access COM objects until after run-time license applied, i.e., between
            // BeginInit() and EndInit
            if (ctrlBestMatchDisplay.GetOcx() == null)
                return;

            // The thumbnails in column 1 are Bitmaps created by ToBitmap on an earlier call and
            // owned by this control, so they are disposed before the rows holding them are
            // cleared. Empty cells yield null through the as cast and are skipped.
            foreach (DataGridViewRow row in dgvResults.Rows)
            {
                System.Drawing.Image oldThumbnail = row.Cells[1].Value as System.Drawing.Image;
                if (oldThumbnail != null)
                    oldThumbnail.Dispose();
            }
            dgvResults.Rows.Clear();
            // The graphics and image are cleared first, so a null Subject or a set without a best
            // match leaves the display empty.
            ctrlBestMatchDisplay.StaticGraphics.Clear();
            ctrlBestMatchDisplay.Image = null;

            // if there are results available then show them.
            if (mResults != null)
            {
                // Formats to three decimals; for example, 0.87654 is shown as "0.877".
                txtConfidence.Text = mResults.ConfidenceScore.ToString("0.000");

                // get the best result
                CogCompositeColorMatchResult bestResult = mResults.ResultOfBestMatch;

                // The name and score boxes are blanked before the null check, so they stay empty
                // when ResultOfBestMatch is null.
                txtName.Text = "";
                txtScore.Text = "";
                if (bestResult != null)
                {
                    int indexOfBestResult = mResults.IndexOf(bestResult);
                    txtScore.Text = bestResult.MatchScore.ToString("0.000");

                    // get the color item
                    CogCompositeColorItem colorItem = bestResult.Color;
                    txtName.Text = colorItem.Name;

                    // display image
                    ctrlBestMatchDisplay.Image = colorItem.Image;

                    // display region 
                    Cognex.VisionPro.ICogRegion region = colorItem.Region;
                    if (region != null)
                    {
                        // The cast requires the region object to also implement ICogGraphic;
                        // otherwise it throws InvalidCastException.
                        Cognex.VisionPro.ICogGraphic graphic = (Cognex.VisionPro.ICogGraphic)region;
                        ctrlBestMatchDisplay.StaticGraphics.Add(graphic, GetLocalText("RkBestRegion"));
                    }
                    // Fit runs after the image and region are set, so the view is fitted to what
                    // was just placed on it.
                    ctrlBestMatchDisplay.Fit(true);
                }

                // Show all results
                for (int i = 0; i < mResults.Count; i++)
                {
                    // Rows are added in the result set's own order, so row i corresponds to
                    // mResults[i].
                    CogCompositeColorMatchResult result = mResults[i];

                    double score = result.MatchScore;
                    CogCompositeColorItem color = result.Color;
                    System.Drawing.Bitmap thumbnail = color.Image.ToBitmap();

                    // The array order must match the column order (name, image, score text). The
                    // thumbnail stored here is disposed by the next UpdateControl.
                    dgvResults.Rows.Add(new object[] { color.Name, thumbnail, score.ToString("0.000") });
                }
            }
            else
            {
                // With no result set, all three boxes are emptied, and the grid and display were
                // already cleared above.
                txtName.Text = "";
                txtScore.Text = "";
                txtConfidence.Text = "";
            }
        }

        /// <summary>
        /// Populate GUI elements with strings obtained
        /// from the localizer.
        /// </summary>
        private void LocalizeGUI()
        {
            // The designer texts beginning with "~" are placeholders that are replaced here. This
            // runs once, from the constructor.
            resColName.HeaderText = GetLocalText("RkColName");
            resColName.ToolTipText = GetLocalText("RkColNameToolTip");

            resColColor.HeaderText = GetLocalText("RkColColor");
            resColColor.ToolTipText = GetLocalText("RkColColorToolTip");

            resColScore.HeaderText = GetLocalText("RkColScore");
            resColScore.ToolTipText = GetLocalText("RkColScoreToolTip");

            gbBestMatch.Text = GetLocalText("RkBestMatch");

            lblBestMatchDisplay.Text = GetLocalText("RkBestMatchDisplay");
            mToolTips.SetToolTip(lblBestMatchDisplay, GetLocalText("RkBestMatchDisplayToolTip"));

            // outputs: image and score area
            mToolTips.SetToolTip(ctrlBestMatchDisplay, GetLocalText("RkBestMatchDisplayToolTip"));
            mToolTips.SetToolTip(txtScore, GetLocalText("RkScoreToolTip"));
            mToolTips.SetToolTip(txtName, GetLocalText("RkNameScoreToolTip"));

            lblScore.Text = GetLocalText("RkScore");
            mToolTips.SetToolTip(lblScore, GetLocalText("RkLblScoreToolTip"));

            lblName.Text = GetLocalText("RkScoreName");
            mToolTips.SetToolTip(lblName, GetLocalText("RkScoreNameToolTip"));

            mToolTips.SetToolTip(txtConfidence, GetLocalText("RkTxtConfidenceToolTip"));

            lblConfidence.Text = GetLocalText("RkConfidence");
            mToolTips.SetToolTip(lblConfidence, GetLocalText("RkConfidenceToolTip"));
        }

        /// <summary>
        /// Returns a localized string corresponding to the name.
        /// </summary>
        private string GetLocalText(string sKeyString)
        {
            // Keys are resolved against the CogColorMatchControlsResourceKeys resource type.
            return Cognex.VisionPro.CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), sKeyString);
        }
        #endregion

        #region Windows Form Designer generated code
        // Dispose of the components used in the class.
        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed explicitly. The ToolTip was created with
            // that container, so it is released along with it.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        // Required method for the Windows Form Designer.
        // Do not modify the code using the code editor.
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompositeColorMatchResultCtrlV2));
            this.lblConfidence = new System.Windows.Forms.Label();
            this.txtConfidence = new System.Windows.Forms.TextBox();
            this.gbBestMatch = new System.Windows.Forms.GroupBox();
            this.lblBestMatchDisplay = new System.Windows.Forms.Label();
            this.ctrlBestMatchDisplay = new Cognex.VisionPro.Display.CogDisplay();
            this.txtScore = new System.Windows.Forms.TextBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblScore = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.dgvResults = new System.Windows.Forms.DataGridView();
            this.resColName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.resColColor = new System.Windows.Forms.DataGridViewImageColumn();
            this.resColScore = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mToolTips = new System.Windows.Forms.ToolTip(this.components);
            this.gbBestMatch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlBestMatchDisplay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResults)).BeginInit();
            this.SuspendLayout();
            // 
            // lblConfidence
            // 
            this.lblConfidence.AutoSize = true;
            this.lblConfidence.Location = new System.Drawing.Point(255, 339);
            this.lblConfidence.Name = "lblConfidence";
            this.lblConfidence.Size = new System.Drawing.Size(71, 13);
            this.lblConfidence.TabIndex = 4;
            this.lblConfidence.Text = "~Confidence:";
            // 
            // txtConfidence
            // 
            this.txtConfidence.Location = new System.Drawing.Point(341, 336);
            this.txtConfidence.Name = "txtConfidence";
            this.txtConfidence.ReadOnly = true;
            this.txtConfidence.Size = new System.Drawing.Size(119, 20);
            this.txtConfidence.TabIndex = 5;
            // 
            // gbBestMatch
            // 
            this.gbBestMatch.Controls.Add(this.lblBestMatchDisplay);
            this.gbBestMatch.Controls.Add(this.ctrlBestMatchDisplay);
            this.gbBestMatch.Controls.Add(this.txtScore);
            this.gbBestMatch.Controls.Add(this.txtName);
            this.gbBestMatch.Controls.Add(this.lblScore);
            this.gbBestMatch.Controls.Add(this.lblName);
            this.gbBestMatch.Location = new System.Drawing.Point(236, 5);
            this.gbBestMatch.Name = "gbBestMatch";
            this.gbBestMatch.Size = new System.Drawing.Size(243, 321);
            this.gbBestMatch.TabIndex = 6;
            this.gbBestMatch.TabStop = false;
            this.gbBestMatch.Text = "~Best Match";
            // 
            // lblBestMatchDisplay
            // 
            this.lblBestMatchDisplay.AutoSize = true;
            this.lblBestMatchDisplay.Location = new System.Drawing.Point(19, 72);
            this.lblBestMatchDisplay.Name = "lblBestMatchDisplay";
            this.lblBestMatchDisplay.Size = new System.Drawing.Size(161, 13);
            this.lblBestMatchDisplay.TabIndex = 5;
            this.lblBestMatchDisplay.Text = "~Best Match Image and Region:";
            // 
            // ctrlBestMatchDisplay
            // 
            this.ctrlBestMatchDisplay.Location = new System.Drawing.Point(14, 91);
            this.ctrlBestMatchDisplay.Name = "ctrlBestMatchDisplay";
            this.ctrlBestMatchDisplay.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("ctrlBestMatchDisplay.OcxState")));
            this.ctrlBestMatchDisplay.Size = new System.Drawing.Size(215, 220);
            this.ctrlBestMatchDisplay.TabIndex = 4;
            // 
            // txtScore
            // 
            this.txtScore.Location = new System.Drawing.Point(105, 48);
            this.txtScore.Name = "txtScore";
            this.txtScore.ReadOnly = true;
            this.txtScore.Size = new System.Drawing.Size(119, 20);
            this.txtScore.TabIndex = 3;
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(105, 22);
            this.txtName.Name = "txtName";
            this.txtName.ReadOnly = true;
            this.txtName.Size = new System.Drawing.Size(119, 20);
            this.txtName.TabIndex = 2;
            // 
            // lblScore
            // 
            this.lblScore.AutoSize = true;
            this.lblScore.Location = new System.Drawing.Point(19, 51);
            this.lblScore.Name = "lblScore";
            this.lblScore.Size = new System.Drawing.Size(45, 13);
            this.lblScore.TabIndex = 1;
            this.lblScore.Text = "~Score:";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(19, 25);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(45, 13);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "~Name:";
            // 
            // dgvResults
            // 
            this.dgvResults.AllowUserToAddRows = false;
            this.dgvResults.AllowUserToDeleteRows = false;
            this.dgvResults.AllowUserToResizeRows = false;
            this.dgvResults.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvResults.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvResults.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.resColName,
            this.resColColor,
            this.resColScore});
            this.dgvResults.Dock = System.Windows.Forms.DockStyle.Left;
            this.dgvResults.GridColor = System.Drawing.SystemColors.WindowFrame;
            this.dgvResults.Location = new System.Drawing.Point(0, 0);
            this.dgvResults.Name = "dgvResults";
            this.dgvResults.ReadOnly = true;
            this.dgvResults.RowHeadersVisible = false;
            this.dgvResults.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvResults.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvResults.Size = new System.Drawing.Size(230, 369);
            this.dgvResults.TabIndex = 3;
            // 
            // resColName
            // 
            this.resColName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.resColName.FillWeight = 81.80867F;
            this.resColName.HeaderText = "~Name";
            this.resColName.Name = "resColName";
            this.resColName.ReadOnly = true;
            this.resColName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.resColName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // resColColor
            // 
            this.resColColor.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.resColColor.HeaderText = "~Color";
            this.resColColor.Name = "resColColor";
            this.resColColor.ReadOnly = true;
            this.resColColor.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.resColColor.Width = 90;
            // 
            // resColScore
            // 
            this.resColScore.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.resColScore.HeaderText = "~Score";
            this.resColScore.Name = "resColScore";
            this.resColScore.ReadOnly = true;
            this.resColScore.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.resColScore.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.resColScore.Width = 60;
            // 
            // CompositeColorMatchResultCtrlV2
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.lblConfidence);
            this.Controls.Add(this.txtConfidence);
            this.Controls.Add(this.gbBestMatch);
            this.Controls.Add(this.dgvResults);
            this.Name = "CompositeColorMatchResultCtrlV2";
            this.Size = new System.Drawing.Size(482, 369);
            this.gbBestMatch.ResumeLayout(false);
            this.gbBestMatch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlBestMatchDisplay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResults)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Private Data
        /// <summary>
        /// The container owns mToolTips and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label lblConfidence;
        private System.Windows.Forms.TextBox txtConfidence;
        private System.Windows.Forms.GroupBox gbBestMatch;
        private System.Windows.Forms.Label lblBestMatchDisplay;
        /// <summary>
        /// Its OCX must exist before UpdateControl reads or writes the display. Until then,
        /// UpdateControl returns without changing anything.
        /// </summary>
        private Cognex.VisionPro.Display.CogDisplay ctrlBestMatchDisplay;
        private System.Windows.Forms.TextBox txtScore;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblScore;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.DataGridView dgvResults;
        private System.Windows.Forms.DataGridViewTextBoxColumn resColName;
        private System.Windows.Forms.DataGridViewImageColumn resColColor;
        private System.Windows.Forms.DataGridViewTextBoxColumn resColScore;
        /// <summary>
        /// Inactive from the constructor until ShowToolTips is set to true.
        /// </summary>
        private System.Windows.Forms.ToolTip mToolTips;
        #endregion
    }

}
