using System;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.InSight.Cell;

namespace Cognex.InSight.EZBuilderView.Controls
{
    /// <summary> Implements a check box edit control for a check box cell. </summary>
    [Designer(typeof(SolmetorEditControlBase.Designer))]
    public class SolmetorCheckBoxControl : SolmetorEditControlBase
    {
        private readonly CheckBox chkValue;
        private bool mUpdating;

        /// <summary> Creates a new <see cref="SolmetorCheckBoxControl"/>. </summary>
        public SolmetorCheckBoxControl()
        {
            chkValue = new CheckBox { Dock = DockStyle.Fill, AutoSize = false };
            chkValue.CheckedChanged += chkValue_CheckedChanged;
            Controls.Add(chkValue);
            Size = new System.Drawing.Size(150, 21);
        }

        /// <summary> The width the check box with its caption needs. </summary>
        public override int PreferredWidth
        {
            get { return chkValue.GetPreferredSize(System.Drawing.Size.Empty).Width; }
        }

        /// <summary> Shows the cell's state and caption. </summary>
        protected override void UpdateValue()
        {
            base.UpdateValue();
            SolmetorCellCheckBox cell = GetCell<SolmetorCellCheckBox>();
            mUpdating = true;
            try
            {
                chkValue.Checked = cell != null && cell.Checked;
                chkValue.Text = cell != null ? cell.Text : string.Empty;
            }
            finally
            {
                mUpdating = false;
            }
        }

        private void chkValue_CheckedChanged(object sender, EventArgs e)
        {
            // A change the user made is written to the sensor; one shown from the cell is not.
            if (mUpdating || InSight == null || !CellLocation.IsValid)
            {
                return;
            }
            InSight.SetCheckBox(CellLocation, chkValue.Checked);
            UpdateInSight();
        }
    }
}
