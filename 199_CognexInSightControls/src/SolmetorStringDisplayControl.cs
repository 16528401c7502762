/*
 * Shows the value of a string or float cell of the InSight spreadsheet results in a read-only
 * LabelX. UpdateControl finds the cell at CellLocation, sorts it by type, and scans the tags
 * covering it for a comment and, for float cells, a decimal-place format. It then sets the label's
 * text, alignment, enabled state and tooltip. No changes are written back to the InSight.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace Cognex.InSight.Controls
{
    /// <summary>
    /// A spreadsheet editor control to display a string cell's data,
    /// based on its current location.
    /// </summary>
    public class SolmetorStringDisplayControl : SolmetorEditControlBase
    {
        #region Member data

        /// <summary>
        /// Holds toolTip1 so that Dispose releases it along with the container.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ToolTip toolTip1;
        /// <summary>
        /// Fills the control; its current text sets PreferredWidth and its tooltip carries the cell
        /// comment.
        /// </summary>
        private LabelX lblValue;

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblValue = new DevComponents.DotNetBar.LabelX();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // lblValue
            // 
            this.lblValue.BorderType = DevComponents.DotNetBar.eBorderType.Raised;
            this.lblValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblValue.Location = new System.Drawing.Point(0, 0);
            this.lblValue.Name = "lblValue";
            this.lblValue.Size = new System.Drawing.Size(204, 32);
            this.lblValue.TabIndex = 2;
            // 
            // SolmetorStringDisplayControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblValue);
            this.Name = "SolmetorStringDisplayControl";
            this.Size = new System.Drawing.Size(204, 32);
            this.ResumeLayout(false);

        }
        #endregion

        #region Construction

        /// <summary>
        /// Explicit constructor for IDE support.
        /// </summary>
        public SolmetorStringDisplayControl()
        {
            // Builds the label and tooltip before any property can use them.
            InitializeComponent();
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Gets the desired width of the string control.
        /// </summary>
        /// <remarks>
		/// NOTE: Even if this control's text changes,
		/// this width will remain the same.
		/// </remarks>
		public override int PreferredWidth
        {
            get
            {
                // Only 8 pixels are added to the text width; for example, text measuring 100.9
                // pixels gives 8 + 100 = 108.
                const int BORDERSIZE = 8;
                int width = BORDERSIZE;
                // The Graphics measures the label's current text in its font and is disposed by
                // the using block.
                using (System.Drawing.Graphics g = lblValue.CreateGraphics())
                {
                    System.Drawing.SizeF sz = g.MeasureString(lblValue.Text, lblValue.Font);
                    width += (int)sz.Width;
                }
                return width;
            }
        }

        /// <summary>
        /// Does nothing unless the InSight is set, not Offline and has results, and the location is
        /// valid; otherwise both cell variables stay null and the label is cleared.
        /// </summary>
        protected override void UpdateControl()
        {
            Cell.SolmetorCellString strCell = null;
            Cell.SolmetorCellFloat fCell = null;
            // Stays at three decimal places unless a format tag covering this cell supplies a
            // different count.
            int decimalPlaces = 3;
            string toolTip = string.Empty;

            if ((null != this.InSight) && (SolmetorInSightState.Offline != this.InSight.State) && this.InSight.Results != null)
            {
                // Look for the specified cell.
                if (this.CellLocation.IsValid)
                {
                    // Find the corresponding cell.
                    Cell.SolmetorCell cell = this.InSight.Results.Cells[this.CellLocation];

                    // Validate the cell type.
                    if (cell != null)
                    {
                        // For string cells only comments are taken from the tags, because string
                        // text needs no number format.
                        if (cell is Cell.SolmetorCellString)
                        {
                            strCell = cell as Cell.SolmetorCellString;

                            // Look for a comment attached to this cell.
                            foreach (Cognex.InSight.Internal.SolmetorCellTag tag in this.InSight.Results.CellTags)
                            {
                                SolmetorCellRange cr = tag.CellRange;
                                if (cr.Contains(this.CellLocation))
                                {
                                    Cognex.InSight.Internal.SolmetorComment comment = Cognex.InSight.Internal.SolmetorComment.FromTag(tag);
                                    if (comment != null)
                                    {
                                        toolTip = comment.Text;
                                    }
                                }
                            }
                        }
                        else if (cell is Cell.SolmetorCellFloat)
                        {
                            // For float cells each covering tag may give both a format and a
                            // comment, so one tag is read both ways.
                            fCell = cell as Cell.SolmetorCellFloat;

                            // Look for decimal places and comment attached to this cell.
                            foreach (Cognex.InSight.Internal.SolmetorCellTag tag in this.InSight.Results.CellTags)
                            {
                                if (tag.CellRange.Contains(this.CellLocation))
                                {
                                    // When several covering tags carry a format, the last one in
                                    // CellTags sets the decimal places.
                                    Cognex.InSight.Internal.SolmetorCellFormat fmt = Cognex.InSight.Internal.SolmetorCellFormat.FromTag(tag);
                                    if (fmt != null)
                                    {
                                        decimalPlaces = fmt.DecimalPlaces;
                                    }
                                    Cognex.InSight.Internal.SolmetorComment comment = Cognex.InSight.Internal.SolmetorComment.FromTag(tag);
                                    if (comment != null)
                                    {
                                        toolTip = comment.Text;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (strCell != null)
            {
                // Text is aligned to the near edge, while float values use the far edge.
                lblValue.TextAlignment = System.Drawing.StringAlignment.Near;
                lblValue.Text = strCell.Text;
                lblValue.Enabled = strCell.Enabled;

                // With a comment present, the tooltip is built from a two-item pattern: the cell
                // text first, then the comment.
                if (toolTip.Length > 0)
                {
                    this.toolTip1.SetToolTip(this.lblValue, 
                        string.Format(Cognex.InSight.Controls.Edit.Strings.NL("{0}\n{1}"), strCell.Text, toolTip));
                }
                else
                {
                    // Without a comment the tooltip still shows the full cell text, which the
                    // label itself may cut off.
                    this.toolTip1.SetToolTip(this.lblValue, strCell.Text);
                }
            }
            else if (fCell != null)
            {
                // Numbers are aligned to the far edge of the label.
                lblValue.TextAlignment = System.Drawing.StringAlignment.Far;
                // The pieces "{0:f", the decimal count and "}" are joined into a fixed-point
                // format; with 2 decimal places, 3.14159 shows as 3.14.
                string format = string.Format(Cognex.InSight.Controls.Edit.Strings.NL("{0}{1}{2}"),
                    Cognex.InSight.Controls.Edit.Strings.NL("{0:f"),
                    decimalPlaces,
                    Cognex.InSight.Controls.Edit.Strings.NL("}"));
                // A float cell flagged as an error shows blank text instead of a number.
                if (fCell.Error)
                {
                    lblValue.Text = string.Empty;
                }
                else
                {
                    lblValue.Text = string.Format(format, fCell.Value);
                }
                lblValue.Enabled = fCell.Enabled;
                // The float tooltip shows only the comment, not the value, unlike the string
                // branch.
                this.toolTip1.SetToolTip(this.lblValue, toolTip);
            }
            else
            {
                // This branch also assigns toolTip here. In this case it is always the empty
                // initial value.
                lblValue.Text = string.Empty;
                // Disabled so the label looks inactive when offline or when the cell is neither a
                // string nor a float.
                lblValue.Enabled = false;
                this.toolTip1.SetToolTip(this.lblValue, toolTip);
            }
        }
        #endregion
    }
}
