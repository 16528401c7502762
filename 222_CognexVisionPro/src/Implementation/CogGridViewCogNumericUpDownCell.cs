using System;
using System.Windows.Forms;

namespace Cognex.VisionPro.Implementation
{
    /// <summary>
    /// A grid cell bound like the text box cell (subject, path, electric mark) that edits its number in a
    /// CogGridViewCogNumericUpDownEditingControl, within its Minimum and Maximum, spinning by Increment (the
    /// numeric columns of the edit controls' grids).
    /// </summary>
    public class CogGridViewCogNumericUpDownCell : CogGridViewTextBoxCell
    {
        private double mMinimum;
        private double mMaximum = 100;
        private double mIncrement = 1;

        public override Type EditType
        {
            get { return typeof(CogGridViewCogNumericUpDownEditingControl); }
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
            CogGridViewCogNumericUpDownCell c = base.Clone() as CogGridViewCogNumericUpDownCell;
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
            CogGridViewCogNumericUpDownEditingControl ctl = DataGridView.EditingControl as CogGridViewCogNumericUpDownEditingControl;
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
    /// A grid column of CogGridViewCogNumericUpDownCell: the text box column's binding properties, and the range
    /// and step of its cells, set on the template and on every cell of the column.
    /// </summary>
    public class CogGridViewCogNumericUpDownColumn : CogGridViewTextBoxColumn
    {
        public CogGridViewCogNumericUpDownColumn()
        {
            CellTemplate = new CogGridViewCogNumericUpDownCell();
        }

        private CogGridViewCogNumericUpDownCell NumericCellTemplate
        {
            get
            {
                CogGridViewColumnHelpers.ThrowIfNoCellTemplate(this);
                return (CogGridViewCogNumericUpDownCell)CellTemplate;
            }
        }

        public double Minimum
        {
            get { return NumericCellTemplate.Minimum; }
            set { CogGridViewColumnHelpers.SetColumnPropInternal(this, "Minimum", value); }
        }

        public double Maximum
        {
            get { return NumericCellTemplate.Maximum; }
            set { CogGridViewColumnHelpers.SetColumnPropInternal(this, "Maximum", value); }
        }

        public double Increment
        {
            get { return NumericCellTemplate.Increment; }
            set { CogGridViewColumnHelpers.SetColumnPropInternal(this, "Increment", value); }
        }

        public override DataGridViewCell CellTemplate
        {
            get { return base.CellTemplate; }
            set
            {
                if (value != null && !(value is CogGridViewCogNumericUpDownCell))
                    throw new InvalidCastException("Value provided for CellTemplate must be of type CogGridViewCogNumericUpDownCell");
                base.CellTemplate = value;
            }
        }
    }
}
