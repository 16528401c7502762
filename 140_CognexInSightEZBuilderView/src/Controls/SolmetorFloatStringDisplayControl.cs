using System.Drawing;
using System.Windows.Forms;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Internal;


namespace Cognex.InSight.EZBuilderView.Controls
{
    /// <summary>
    /// Provides base functionality for controls that display the value of a float or string cell.
    /// </summary>
    abstract public class SolmetorFloatStringDisplayControl : SolmetorEditControlBase
    {

        /// <summary>
        /// Gets the preferred width of the Label object, taking the text value, font, etc. into account.
        /// </summary>
        protected static int CalculatePreferredWidth(Cognex.InSight.Controls.UI.Label lblValue)
        {
            // Eight pixels of padding plus the measured text width, truncated: text measuring 41.7
            // px gives 49.
            int preferredWidth = 8;    // Account for some padding.
            using (Graphics graphics = lblValue.CreateGraphics())
            {
                SizeF labelSize = graphics.MeasureString(lblValue.Text, lblValue.Font);
                preferredWidth += (int)labelSize.Width;
            }
            return preferredWidth;
        }

        /// <summary>
        /// Updates the string or float value; and, if applicable, a tooltip from a cell.
        /// </summary>
        /// <param name="lblValue">The label which is to display the values.</param>
        /// <param name="toolTip">The tooltip for the label.</param>
        protected void UpdateValue(Cognex.InSight.Controls.UI.Label lblValue, System.Windows.Forms.ToolTip toolTip)
        {
            // A cell that is neither string nor float leaves the label text and tooltip empty and
            // the alignment unchanged.
            string commentText = string.Empty;
            ContentAlignment alignment = lblValue.TextAlignment;
            string valueText = string.Empty;

            SolmetorCell cell = GetCell();

            if (cell is SolmetorCellString)
            {
                valueText = cell.Text;
                alignment = ContentAlignment.MiddleLeft;

                // For strings the tooltip shows the value, then the comment on a new line, or the
                // value alone when there is no comment.
                commentText = GetComment(cell);
                if (commentText.Length > 0)
                {
                    // Concatenate the text of the string and comment fields
                    // for display in the tool tip.
                    commentText = string.Format("{0}\n{1}", valueText, commentText);
                }
                else
                {
                    commentText = valueText;
                }
            }
            else if (cell is SolmetorCellFloat)
            {
                int decimalPlaces = GetFormatDecimalPlaces(cell);

                // Floats are right-aligned and formatted in the current culture with the cell's
                // decimal places. Their tooltip holds only the comment.
                valueText = SolmetorCellNumberFormatter.CurrentCulture.Format(((SolmetorCellFloat)cell).Value, decimalPlaces);
                alignment = ContentAlignment.MiddleRight;
                commentText = GetComment(cell);
            }

            lblValue.TextAlignment = alignment;
            lblValue.Text = valueText;
            toolTip.SetToolTip(lblValue, commentText);
        }
    }
}
