/*
 * Shows a color match result set: the best match's name and score, a confidence value, the
 * observed color in a read-only color editor, and one grid row per reference color with a color
 * swatch column. Setting Subject stores the set and calls updateControl, which rebuilds the grid
 * and selects the highest-scoring row. The grid's CellFormatting handler reads result_ by row
 * index to paint the swatches, so grid rows must stay in the same order as the set. The
 * constructor must call InitializeComponent before localizeGUI, because localizeGUI writes into
 * controls that InitializeComponent creates.
 */
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.ColorMatch;
using Cognex.VisionPro.ColorMatch.Implementation.Resources;

namespace Cognex.VisionPro.Implementation.Internal
{
    [System.Obsolete("This class is obsolete.  Please use ColorMatchResultCtrlV2 instead.")]
    public partial class ColorMatchResultCtrl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// The displayed set; it can be null, and then the text boxes are blank and the grid is
        /// empty.
        /// </summary>
        CogColorMatchResultSet result_;
        int maxScoreIndex_;

        public ColorMatchResultCtrl() :
            base()
        {
            //This call is required by the Windows.Forms Designer.
            InitializeComponent();
            localizeGUI();
        }

        /// <summary>
        /// Gets or sets the CogColorMatchResultSet to be edited/displayed in the control.
        /// </summary>
        /// 
        public CogColorMatchResultSet Subject
        {
            get
            {
                return result_;
            }
            set
            {
                // This is assigned before updateControl runs, because CellFormatting can fire
                // while rows are added and it indexes result_.
                result_ = value;
                updateControl();
            }
        }

        /// <summary>
        /// Gets or sets whether or not tooltips are shown in the control.
        /// </summary>
        public bool ShowToolTips
        {
            get
            {
                return toolTip1.Active;
            }
            set
            {
                // The tooltip component, the grid's cell tooltips and the embedded color editor
                // are switched together, so one flag governs every tooltip in the control.
                toolTip1.Active = value;
                grdColors.ShowCellToolTips = value;
                ctrlSimpleColorEdit1.ShowToolTips = value;
            }
        }

        /*** Event Handlers ***/
        private void grdColors_CellFormatting(object sender, System.Windows.Forms.DataGridViewCellFormattingEventArgs e)
        {
            // Column 2 holds only a "  " placeholder. Setting the foreground equal to the
            // background hides that text, and matching the selection colors keeps the swatch
            // visible when its row is selected.
            if (e.ColumnIndex == 2) // color column
            {
                e.CellStyle.BackColor = ((CogSimpleColor)result_[e.RowIndex].Color).SystemColorValue;
                e.CellStyle.ForeColor = e.CellStyle.BackColor;
                e.CellStyle.SelectionBackColor = e.CellStyle.BackColor;
                e.CellStyle.SelectionForeColor = e.CellStyle.BackColor;
            }
        }

        private void clearSelection()
        {
            // Deselects any rows that are already selected before updateControl selects the best
            // row.
            for (int i = 0; i < grdColors.SelectedRows.Count; ++i)
                grdColors.SelectedRows[i].Selected = false;
        }


        // Display the result
        private void updateControl()
        {
            double maxScore = 0;
            int maxIdx = 0;
            // The grid is cleared before the null check, so a null subject leaves no stale rows.
            grdColors.Rows.Clear();
            if (result_ != null)
            {
                // set name and score
                txtName.Text = ((CogSimpleColor)result_.ResultOfBestMatch.Color).Name;
                // Scores are shown with three decimals, so 0.91234 displays as "0.912".
                txtScore.Text = result_.ResultOfBestMatch.MatchScore.ToString("0.000");
                txtConfidence.Text = result_.ConfidenceScore.ToString("0.000");
                ctrlSimpleColorEdit1.Subject = result_.RunColor;

                // display the result table
                for (int i = 0; i < result_.Count; ++i)
                {
                    // The strict comparison keeps the first of tied scores. For scores 0.4, 0.9
                    // and 0.9, maxIdx ends at 1. If no score is above 0, maxIdx stays at 0 and the
                    // first row is selected.
                    double s = result_[i].MatchScore;
                    if (s > maxScore)
                    {
                        maxScore = s;
                        maxIdx = i;
                    }

                    CogSimpleColorItem col = result_[i].Color;
                    // Rows are added in the set's own order, so a row index equals the result
                    // index that CellFormatting uses.
                    grdColors.Rows.Add(new object[] { ((CogSimpleColor)col).Name,
                        ((CogSimpleColor)col).ColorSpace.ToString(), "  ", s.ToString("0.000") });
                }

                clearSelection();
                // The highlighted row comes from this scan of the row scores, separately from
                // ResultOfBestMatch, which supplies the name and score text boxes.
                grdColors.Rows[maxIdx].Selected = true;
                maxScoreIndex_ = maxIdx;
            }
            else
            {
                txtName.Text = "";
                txtScore.Text = "";
                txtConfidence.Text = "";
                ctrlSimpleColorEdit1.Subject = null;
            }
        }

        /// <summary>
        /// Localize the GUI 
        /// </summary>
        private void localizeGUI()
        {
            // These lines replace the designer's English captions, column headers and tooltips
            // with strings looked up by resource key, so any text set in the designer is
            // overwritten at construction.
            gbBestMatch.Text = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkBestMatch");
            toolTip1.SetToolTip(txtScore, CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkScoreToolTip"));
            toolTip1.SetToolTip(txtName, CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkNameToolTip"));
            lblScore.Text = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RklblScore");
            toolTip1.SetToolTip(lblScore, CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RklblScoreToolTip"));
            lblName.Text = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RklblName");
            toolTip1.SetToolTip(lblName, CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RklblNameToolTip"));
            toolTip1.SetToolTip(txtConfidence, CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkConfidenceToolTip"));
            lblObservedColor.Text = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkObservedColor");
            toolTip1.SetToolTip(lblObservedColor, CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkObservedColorToolTip"));
            lblConfidence.Text = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkConfidence");
            toolTip1.SetToolTip(lblConfidence, CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkConfidencelblToolTip"));
            
            resColName.HeaderText = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkNameHeader");
            resColName.ToolTipText = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkNameToolTipText");
            resColSpace.HeaderText = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkSpaceHeader");
            resColSpace.ToolTipText = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkSpaceToolTipText");
            resColColor.HeaderText = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkColorHeader");
            resColColor.ToolTipText = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkColorToolTipText");
            resColScore.HeaderText = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkColScoreHeader");
            resColScore.ToolTipText = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkColScoreToolTip");
        }
    }
}
