using System;
using System.Windows.Forms;

namespace Cognex.VisionProUI.Controls.Implementation
{
    /// <summary>
    /// A grid cell bound like the text box cell (subject, path, electric mark) that edits its number in a
    /// GridViewNumericUpDownEditingControl, within its Minimum and Maximum, spinning by Increment (the
    /// numeric columns of the edit controls' grids; on the model of part 222's numeric cell).
    /// </summary>
    public class GridViewNumericUpDownCell : GridViewTextBoxCell
    {
        private double mMinimum;
        private double mMaximum = 100;
        private double mIncrement = 1;

        public override Type EditType
        {
            get { return typeof(GridViewNumericUpDownEditingControl); }
        }

        public double Minimum
        {
            get { return mMinimum; }
            set { mMinimum = value; }
        }

        public double Maximum
        {
            get { return mMaximum; }
            set { mMaximum = value; }
        }

        public double Increment
        {
            get { return mIncrement; }
            set { mIncrement = value; }
        }

        public override object Clone()
        {
            GridViewNumericUpDownCell c = base.Clone() as GridViewNumericUpDownCell;
            if (c != null)
            {
                c.mMinimum = mMinimum;
                c.mMaximum = mMaximum;
                c.mIncrement = mIncrement;
            }
            return c;
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            GridViewNumericUpDownEditingControl ctl = DataGridView.EditingControl as GridViewNumericUpDownEditingControl;
            if (ctl == null)
                return;
            // The range first, so that the cell's value is not clamped to the previous cell's range.
            ctl.Minimum = mMinimum;
            ctl.Maximum = mMaximum;
            ctl.Increment = mIncrement;
            if (initialFormattedValue != null && !(initialFormattedValue is string && ((string)initialFormattedValue).Length == 0))
                ctl.EditingControlFormattedValue = initialFormattedValue;
        }

        /// <summary>The text alignment of the editing control for a cell style's content alignment.</summary>
        public static HorizontalAlignment TranslateAlignment(DataGridViewContentAlignment align)
        {
            switch (align)
            {
                case DataGridViewContentAlignment.TopRight:
                case DataGridViewContentAlignment.MiddleRight:
                case DataGridViewContentAlignment.BottomRight:
                    return HorizontalAlignment.Right;
                case DataGridViewContentAlignment.TopCenter:
                case DataGridViewContentAlignment.MiddleCenter:
                case DataGridViewContentAlignment.BottomCenter:
                    return HorizontalAlignment.Center;
                default:
                    return HorizontalAlignment.Left;
            }
        }
    }

    /// <summary>
    /// A grid column of GridViewNumericUpDownCell: the text box column's binding properties, and the range
    /// and step of its cells, set on the template and on every cell of the column.
    /// </summary>
    public class GridViewNumericUpDownColumn : GridViewTextBoxColumn
    {
        public GridViewNumericUpDownColumn()
        {
            CellTemplate = new GridViewNumericUpDownCell();
        }

        private GridViewNumericUpDownCell NumericCellTemplate
        {
            get
            {
                GridViewColumnHelpers.ThrowIfNoCellTemplate(this);
                return (GridViewNumericUpDownCell)CellTemplate;
            }
        }

        public double Minimum
        {
            get { return NumericCellTemplate.Minimum; }
            set { GridViewColumnHelpers.SetColumnPropInternal(this, "Minimum", value); }
        }

        public double Maximum
        {
            get { return NumericCellTemplate.Maximum; }
            set { GridViewColumnHelpers.SetColumnPropInternal(this, "Maximum", value); }
        }

        public double Increment
        {
            get { return NumericCellTemplate.Increment; }
            set { GridViewColumnHelpers.SetColumnPropInternal(this, "Increment", value); }
        }

        public override DataGridViewCell CellTemplate
        {
            get { return base.CellTemplate; }
            set
            {
                if (value != null && !(value is GridViewNumericUpDownCell))
                    throw new InvalidCastException("Value provided for CellTemplate must be of type GridViewNumericUpDownCell");
                base.CellTemplate = value;
            }
        }
    }
}
