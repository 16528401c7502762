using System.Windows.Forms;
using Cognex.InSight.Controls.UI;

namespace Cognex.InSight.EZBuilderView.Protocols
{
    /// <summary>
    /// The editor of one format buffer item that the input buffer page embeds: its data type, element
    /// index (shown only where the protocol addresses elements) and element size, each with its label.
    /// </summary>
    public class FormatIODataItemControl : UserControl
    {
        private readonly TableLayoutPanel mLayout = new TableLayoutPanel();
        private readonly Cognex.Controls.Label mDataTypeLabel = new Cognex.Controls.Label();
        private readonly Cognex.Controls.Label mElementIndexLabel = new Cognex.Controls.Label();
        private readonly Cognex.Controls.Label mElementSizeLabel = new Cognex.Controls.Label();
        private readonly DropDownList mDataType = new DropDownList();
        private readonly NumericEdit mElementIndex = new NumericEdit();
        private readonly NumericEdit mElementSize = new NumericEdit();
        private bool mShowElementIndex = true;

        public FormatIODataItemControl()
        {
            mDataTypeLabel.Text = Resources.EZBuilderView.FormatIODataItem_DataType;
            mElementIndexLabel.Text = Resources.EZBuilderView.FormatIODataItem_ElementIndex;
            mElementSizeLabel.Text = Resources.EZBuilderView.ElementSizeBytes;
            mLayout.ColumnCount = 2;
            mLayout.RowCount = 3;
            mLayout.Dock = DockStyle.Fill;
            mLayout.AutoSize = true;
            AddRow(mDataTypeLabel, mDataType, 0);
            AddRow(mElementIndexLabel, mElementIndex, 1);
            AddRow(mElementSizeLabel, mElementSize, 2);
            Controls.Add(mLayout);
            AutoSize = true;
        }

        private void AddRow(Control label, Control editor, int row)
        {
            label.AutoSize = true;
            editor.Dock = DockStyle.Fill;
            mLayout.Controls.Add(label, 0, row);
            mLayout.Controls.Add(editor, 1, row);
        }

        public Cognex.Controls.Label ElementSizeLabel
        {
            get { return mElementSizeLabel; }
        }

        public DropDownList DataType
        {
            get { return mDataType; }
        }

        public NumericEdit ElementIndex
        {
            get { return mElementIndex; }
        }

        public NumericEdit ElementSize
        {
            get { return mElementSize; }
        }

        /// <summary>Whether the element index row is shown.</summary>
        public bool ShowElementIndex
        {
            get { return mShowElementIndex; }
            set { mShowElementIndex = mElementIndexLabel.Visible = mElementIndex.Visible = value; }
        }
    }
}
