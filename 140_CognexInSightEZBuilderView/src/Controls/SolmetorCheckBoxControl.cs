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
        private readonly ToolTip mToolTip = new ToolTip();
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

        /// <summary> The caption shown instead of the check box cell's own, where <see cref="UseCheckBoxText"/> is set. </summary>
        public string CheckBoxText { get; set; }

        /// <summary> Whether <see cref="CheckBoxText"/> is shown instead of the check box cell's caption. </summary>
        public bool UseCheckBoxText { get; set; }

        /// <summary> The caption shown where the cell is a list box (its first entry unchecked, any other checked). </summary>
        public string ListBoxText { get; set; }

        /// <summary> The tooltip shown where the cell is a list box. </summary>
        public string ListBoxToolTip { get; set; }

        /// <summary> Shows the cell's state and caption. </summary>
        protected override void UpdateValue()
        {
            base.UpdateValue();
            SolmetorCellCheckBox cell = GetCell<SolmetorCellCheckBox>();
            SolmetorCellListBox listBox = cell == null ? GetCell<SolmetorCellListBox>() : null;
            mUpdating = true;
            try
            {
                if (listBox != null)
                {
                    chkValue.Checked = listBox.Value > 0;
                    chkValue.Text = ListBoxText ?? string.Empty;
                    mToolTip.SetToolTip(chkValue, ListBoxToolTip);
                    return;
                }
                chkValue.Checked = cell != null && cell.Checked;
                chkValue.Text = UseCheckBoxText ? CheckBoxText ?? string.Empty : cell != null ? cell.Text : string.Empty;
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
            if (GetCell<SolmetorCellListBox>() != null)
            {
                InSight.SetListBoxIndex(CellLocation, chkValue.Checked ? 1 : 0);
            }
            else
            {
                InSight.SetCheckBox(CellLocation, chkValue.Checked);
            }
            UpdateInSight();
        }
    }
}
