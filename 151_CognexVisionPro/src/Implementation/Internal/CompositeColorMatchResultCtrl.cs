/*
 * Shows a composite color match result set as a user control: a grid lists every result's
 * reference color name, a thumbnail of its image and its match score, and a group box shows the
 * best match's name, score, image and region along with the set's confidence score. Assigning
 * Subject or loading the control calls updateControl, which rebuilds everything from the current
 * result set. Bitmaps for the grid are created on each rebuild and disposed at the start of the
 * next one. The constructor replaces the designer's default texts and tooltips with localized
 * strings.
 */
namespace Cognex.VisionPro.Implementation.Internal
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Cognex.VisionPro;
    using Cognex.VisionPro.Display;

    [Obsolete("This class is obsolete.  Please use CompositeColorMatchResultCtrlV2 instead.")]
    public class CompositeColorMatchResultCtrl : UserControl
    {
        /// <summary>
        /// Result set currently shown; null leaves the grid and display empty and the text boxes
        /// blank.
        /// </summary>
        private Cognex.VisionPro.CompositeColorMatch.CogCompositeColorMatchResultSet result_;
        private IContainer components;
        private DataGridView grdColors;
        private GroupBox gbBestMatch;
        private TextBox txtScore;
        private TextBox txtName;
        private Label lblScore;
        private Label lblName;
        private Label lblConfidence;
        private TextBox txtConfidence;
        private CogDisplay ctrlBestMatchDisplay;
        private DataGridViewTextBoxColumn resColName;
        /// <summary>
        /// Each cell value in this column is a Bitmap that updateControl creates with ToBitmap and
        /// disposes on the next rebuild.
        /// </summary>
        private DataGridViewImageColumn resColColor;
        private DataGridViewTextBoxColumn resColScore;
        /// <summary>
        /// Its Active flag is the state that ShowToolTips reports.
        /// </summary>
        private ToolTip toolTip1;
        private Label lblBestMatchDisplay;

        /// <summary>
        /// localizeGUI must run after InitializeComponent, because the designer code sets English
        /// texts that would otherwise overwrite the localized ones.
        /// </summary>
        public CompositeColorMatchResultCtrl()
        {
            InitializeComponent();
            localizeGUI();
        }

        /// <summary>
        /// Rebuilds once the control loads, so a Subject assigned before the display was ready is
        /// shown after all.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            updateControl();
        }

        public Cognex.VisionPro.CompositeColorMatch.CogCompositeColorMatchResultSet Subject
        {
            get
            {
                return result_;
            }
            // When value == result_, the setter returns without a rebuild, so changes made inside
            // the same set appear only after a different value is assigned or the control loads.
            set
            {
                if (value == result_)
                {
                    return;
                }
                result_ = value;
                updateControl();
            }
        }

        /// <summary>
        /// Setting it switches both the label and text box tooltips and the grid's cell tooltips;
        /// the getter reports only the ToolTip component's state.
        /// </summary>
        public bool ShowToolTips
        {
            set
            {
                toolTip1.Active = value;
                grdColors.ShowCellToolTips = value;
            }
            get
            {
                return toolTip1.Active;
            }
        }

        /// <summary>
        /// Called after the grid is refilled, so that afterwards only the best-match row can be
        /// selected.
        /// </summary>
        private void clearSelection()
        {
            for (int i = 0; i < grdColors.SelectedRows.Count; i++)
            {
                grdColors.SelectedRows[i].Selected = false;
            }
        }

        private void updateControl()
        {
            // The display's OCX may not exist yet (e.g. before the handle is created); without it
            // nothing is refreshed, so the grid and text boxes keep their previous contents until
            // Subject changes again or the control is loaded.
            if (ctrlBestMatchDisplay.GetOcx() == null)
            {
                return;
            }
            // Stays 0 when there is no best match, so in that case the first row, if any, is
            // selected.
            int selIdx = 0;
            foreach (DataGridViewRow row in this.grdColors.Rows)
            {
                // These bitmaps were created by this control with ToBitmap, so it disposes them
                // itself before the rows holding them are removed.
                Image oldImage = row.Cells[resColColor.Index].Value as Image;
                if (oldImage != null)
                {
                    oldImage.Dispose();
                }
            }
            this.grdColors.Rows.Clear();
            // Removes the previous best-match region and image first, so a set without a best
            // match shows an empty display.
            this.ctrlBestMatchDisplay.StaticGraphics.Clear();
            this.ctrlBestMatchDisplay.Image = null;
            if (result_ != null)
            {
                // Formatted to three decimals, e.g. 0.87654 is shown as "0.877"; the same format
                // is used for every match score.
                txtConfidence.Text = result_.ConfidenceScore.ToString("0.000");
                Cognex.VisionPro.CompositeColorMatch.CogCompositeColorMatchResult resBestMatch = result_.ResultOfBestMatch;
                if (resBestMatch != null)
                {
                    // The best match's position in the set picks the grid row to highlight,
                    // because the rows are added below in the set's own order.
                    selIdx = result_.IndexOf(resBestMatch);
                    txtScore.Text = resBestMatch.MatchScore.ToString("0.000");
                    Cognex.VisionPro.CompositeColorMatch.CogCompositeColorItem compositeColorFeature = resBestMatch.Color;
                    txtName.Text = compositeColorFeature.Name;
                    // The display shows the best match's reference color image, not the image that
                    // was matched.
                    ctrlBestMatchDisplay.Image = compositeColorFeature.Image;
                    ICogRegion region = compositeColorFeature.Region;
                    if (region != null)
                    {
                        ICogGraphic graph = (ICogGraphic)region;
                        // The region is added under a localized group name and drawn over the
                        // reference image.
                        ctrlBestMatchDisplay.StaticGraphics.Add(graph, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.CompositeColorMatch.Implementation.Resources.CogColorMatchControlsResourceKeys), "RkBestRegion"));
                    }
                    // Rescales the view so the whole reference image fits the display.
                    ctrlBestMatchDisplay.Fit(true);
                }
                else
                {
                    txtName.Text = "";
                    txtScore.Text = "";
                }
                for (int i = 0; i < result_.Count; i++)
                {
                    Cognex.VisionPro.CompositeColorMatch.CogCompositeColorMatchResult resEach = result_[i];
                    double matchScore = resEach.MatchScore;
                    Cognex.VisionPro.CompositeColorMatch.CogCompositeColorItem compositeColor = resEach.Color;
                    // Each result gets a fresh bitmap for its grid cell.
                    Bitmap imageBmp = compositeColor.Image.ToBitmap();
                    this.grdColors.Rows.Add(new Object[] { compositeColor.Name, imageBmp, matchScore.ToString("0.000") });
                }
                clearSelection();
                // The range check skips selection when IndexOf gives a position outside the grid.
                // For example, with three results and the best match at index 2, row 2 is
                // selected.
                if (selIdx >= 0 && selIdx < grdColors.Rows.Count)
                {
                    grdColors.Rows[selIdx].Selected = true;
                }
            }
            else
            {
                // With no result set, only the text boxes need clearing here, since the grid and
                // display were already emptied above.
                txtName.Text = "";
                txtScore.Text = "";
                txtConfidence.Text = "";
            }
        }

        /// <summary>
        /// Each header, label and tooltip text comes from the composite color match controls
        /// resource keys through CogLocalizer.
        /// </summary>
        private void localizeGUI()
        {
            resColName.HeaderText = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.CompositeColorMatch.Implementation.Resources.CogColorMatchControlsResourceKeys), "RkColName");
            resColName.ToolTipText = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.CompositeColorMatch.Implementation.Resources.CogColorMatchControlsResourceKeys), "RkColNameToolTip");

            resColColor.HeaderText = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.CompositeColorMatch.Implementation.Resources.CogColorMatchControlsResourceKeys), "RkColColor");
            resColColor.ToolTipText = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.CompositeColorMatch.Implementation.Resources.CogColorMatchControlsResourceKeys), "RkColColorToolTip");

            resColScore.HeaderText = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.CompositeColorMatch.Implementation.Resources.CogColorMatchControlsResourceKeys), "RkColScore");
            resColScore.ToolTipText = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.CompositeColorMatch.Implementation.Resources.CogColorMatchControlsResourceKeys), "RkColScoreToolTip");

            gbBestMatch.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.CompositeColorMatch.Implementation.Resources.CogColorMatchControlsResourceKeys), "RkBestMatch");

            lblBestMatchDisplay.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.CompositeColorMatch.Implementation.Resources.CogColorMatchControlsResourceKeys), "RkBestMatchDisplay");
            toolTip1.SetToolTip(this.lblBestMatchDisplay, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.CompositeColorMatch.Implementation.Resources.CogColorMatchControlsResourceKeys), "RkBestMatchDisplayToolTip"));

            toolTip1.SetToolTip(this.ctrlBestMatchDisplay, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.CompositeColorMatch.Implementation.Resources.CogColorMatchControlsResourceKeys), "RkBestMatchDisplayToolTip"));

            toolTip1.SetToolTip(this.txtScore, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.CompositeColorMatch.Implementation.Resources.CogColorMatchControlsResourceKeys), "RkScoreToolTip"));

            toolTip1.SetToolTip(this.txtName, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.CompositeColorMatch.Implementation.Resources.CogColorMatchControlsResourceKeys), "RkNameScoreToolTip"));

            lblScore.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.CompositeColorMatch.Implementation.Resources.CogColorMatchControlsResourceKeys), "RkScore");
            toolTip1.SetToolTip(this.lblScore, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.CompositeColorMatch.Implementation.Resources.CogColorMatchControlsResourceKeys), "RkLblScoreToolTip"));

            lblName.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.CompositeColorMatch.Implementation.Resources.CogColorMatchControlsResourceKeys), "RkScoreName");
            toolTip1.SetToolTip(this.lblName, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.CompositeColorMatch.Implementation.Resources.CogColorMatchControlsResourceKeys), "RkScoreNameToolTip"));

            toolTip1.SetToolTip(this.txtConfidence, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.CompositeColorMatch.Implementation.Resources.CogColorMatchControlsResourceKeys), "RkTxtConfidenceToolTip"));

            lblConfidence.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.CompositeColorMatch.Implementation.Resources.CogColorMatchControlsResourceKeys), "RkConfidence");
            toolTip1.SetToolTip(this.lblConfidence, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.CompositeColorMatch.Implementation.Resources.CogColorMatchControlsResourceKeys), "RkConfidenceToolTip"));
        }

        /// <summary>
        /// components holds toolTip1, so disposing it also releases the tooltips.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The display is disposed only on explicit Dispose calls, not from the finalizer.
            if (disposing)
            {
                this.ctrlBestMatchDisplay.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout: it places the grid docked on the left, puts the best-match group and
        /// the confidence fields beside it, and loads the display's OCX state from the resources.
        /// Its texts are defaults that localizeGUI replaces.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompositeColorMatchResultCtrl));
            this.grdColors = new System.Windows.Forms.DataGridView();
            this.resColName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.resColColor = new System.Windows.Forms.DataGridViewImageColumn();
            this.resColScore = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gbBestMatch = new System.Windows.Forms.GroupBox();
            this.lblBestMatchDisplay = new System.Windows.Forms.Label();
            this.ctrlBestMatchDisplay = new Cognex.VisionPro.Display.CogDisplay();
            this.txtScore = new System.Windows.Forms.TextBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblScore = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.txtConfidence = new System.Windows.Forms.TextBox();
            this.lblConfidence = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.grdColors)).BeginInit();
            this.gbBestMatch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlBestMatchDisplay)).BeginInit();
            this.SuspendLayout();
            // 
            // grdColors
            // 
            this.grdColors.AllowUserToAddRows = false;
            this.grdColors.AllowUserToDeleteRows = false;
            this.grdColors.AllowUserToResizeRows = false;
            this.grdColors.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.grdColors.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grdColors.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.resColName,
            this.resColColor,
            this.resColScore});
            this.grdColors.Dock = System.Windows.Forms.DockStyle.Left;
            this.grdColors.GridColor = System.Drawing.SystemColors.WindowFrame;
            this.grdColors.Location = new System.Drawing.Point(0, 0);
            this.grdColors.Name = "grdColors";
            this.grdColors.ReadOnly = true;
            this.grdColors.RowHeadersVisible = false;
            this.grdColors.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.grdColors.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdColors.Size = new System.Drawing.Size(230, 369);
            this.grdColors.TabIndex = 0;
            // 
            // resColName
            // 
            this.resColName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.resColName.FillWeight = 81.80867F;
            this.resColName.HeaderText = "Name";
            this.resColName.Name = "resColName";
            this.resColName.ReadOnly = true;
            this.resColName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.resColName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.resColName.ToolTipText = "The name of the reference composite color.";
            // 
            // resColColor
            // 
            this.resColColor.HeaderText = "Color";
            this.resColColor.Name = "resColColor";
            this.resColColor.ReadOnly = true;
            this.resColColor.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.resColColor.ToolTipText = "A visual representation of the reference composite color.";
            this.resColColor.Width = 90;
            // 
            // resColScore
            // 
            this.resColScore.HeaderText = "Score";
            this.resColScore.Name = "resColScore";
            this.resColScore.ReadOnly = true;
            this.resColScore.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.resColScore.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.resColScore.ToolTipText = "The match score for this reference composite color. Zero means no match, one mean" +
    "s perfect match.";
            this.resColScore.Width = 60;
            // 
            // gbBestMatch
            // 
            this.gbBestMatch.Controls.Add(this.lblBestMatchDisplay);
            this.gbBestMatch.Controls.Add(this.ctrlBestMatchDisplay);
            this.gbBestMatch.Controls.Add(this.txtScore);
            this.gbBestMatch.Controls.Add(this.txtName);
            this.gbBestMatch.Controls.Add(this.lblScore);
            this.gbBestMatch.Controls.Add(this.lblName);
            this.gbBestMatch.Location = new System.Drawing.Point(233, 5);
            this.gbBestMatch.Name = "gbBestMatch";
            this.gbBestMatch.Size = new System.Drawing.Size(243, 321);
            this.gbBestMatch.TabIndex = 2;
            this.gbBestMatch.TabStop = false;
            this.gbBestMatch.Text = "Best Match";
            // 
            // lblBestMatchDisplay
            // 
            this.lblBestMatchDisplay.AutoSize = true;
            this.lblBestMatchDisplay.Location = new System.Drawing.Point(19, 72);
            this.lblBestMatchDisplay.Name = "lblBestMatchDisplay";
            this.lblBestMatchDisplay.Size = new System.Drawing.Size(154, 13);
            this.lblBestMatchDisplay.TabIndex = 5;
            this.lblBestMatchDisplay.Text = "Best Match Image and Region:";
            this.toolTip1.SetToolTip(this.lblBestMatchDisplay, "The best match reference composite color image and region.");
            // 
            // ctrlBestMatchDisplay
            // 
            this.ctrlBestMatchDisplay.Location = new System.Drawing.Point(14, 91);
            this.ctrlBestMatchDisplay.Name = "ctrlBestMatchDisplay";
            this.ctrlBestMatchDisplay.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("ctrlBestMatchDisplay.OcxState")));
            this.ctrlBestMatchDisplay.Size = new System.Drawing.Size(215, 220);
            this.ctrlBestMatchDisplay.TabIndex = 4;
            this.toolTip1.SetToolTip(this.ctrlBestMatchDisplay, "The best match reference composite color image and region.");
            // 
            // txtScore
            // 
            this.txtScore.Location = new System.Drawing.Point(105, 48);
            this.txtScore.Name = "txtScore";
            this.txtScore.ReadOnly = true;
            this.txtScore.Size = new System.Drawing.Size(119, 20);
            this.txtScore.TabIndex = 3;
            this.toolTip1.SetToolTip(this.txtScore, "Match score for the best match reference composite color.");
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(105, 22);
            this.txtName.Name = "txtName";
            this.txtName.ReadOnly = true;
            this.txtName.Size = new System.Drawing.Size(119, 20);
            this.txtName.TabIndex = 2;
            this.toolTip1.SetToolTip(this.txtName, "Name of the best match reference composite color.");
            // 
            // lblScore
            // 
            this.lblScore.AutoSize = true;
            this.lblScore.Location = new System.Drawing.Point(19, 51);
            this.lblScore.Name = "lblScore";
            this.lblScore.Size = new System.Drawing.Size(38, 13);
            this.lblScore.TabIndex = 1;
            this.lblScore.Text = "Score:";
            this.toolTip1.SetToolTip(this.lblScore, "Match score for the best match reference composite color.");
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(19, 25);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(38, 13);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Name:";
            this.toolTip1.SetToolTip(this.lblName, "Name of the best match reference composite color.");
            // 
            // txtConfidence
            // 
            this.txtConfidence.Location = new System.Drawing.Point(338, 336);
            this.txtConfidence.Name = "txtConfidence";
            this.txtConfidence.ReadOnly = true;
            this.txtConfidence.Size = new System.Drawing.Size(119, 20);
            this.txtConfidence.TabIndex = 2;
            this.toolTip1.SetToolTip(this.txtConfidence, "A measure of the certainty that the computed best match is correct. Zero means no" +
        " certainty, one means complete certainty.");
            // 
            // lblConfidence
            // 
            this.lblConfidence.AutoSize = true;
            this.lblConfidence.Location = new System.Drawing.Point(252, 339);
            this.lblConfidence.Name = "lblConfidence";
            this.lblConfidence.Size = new System.Drawing.Size(64, 13);
            this.lblConfidence.TabIndex = 0;
            this.lblConfidence.Text = "Confidence:";
            this.toolTip1.SetToolTip(this.lblConfidence, "A measure of the certainty that the computed best match is correct. Zero means no" +
        " certainty, one means complete certainty.");
            // 
            // CompositeColorMatchResultCtrl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.lblConfidence);
            this.Controls.Add(this.txtConfidence);
            this.Controls.Add(this.gbBestMatch);
            this.Controls.Add(this.grdColors);
            this.Name = "CompositeColorMatchResultCtrl";
            this.Size = new System.Drawing.Size(482, 369);
            ((System.ComponentModel.ISupportInitialize)(this.grdColors)).EndInit();
            this.gbBestMatch.ResumeLayout(false);
            this.gbBestMatch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlBestMatchDisplay)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
