using System;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.InSight.Cell;

namespace Cognex.InSight.EZBuilderView.Controls
{
    /// <summary> Implements a drop-down edit control for a list box cell: its items, and its selection. </summary>
    [Designer(typeof(SolmetorEditControlBase.Designer))]
    public class SolmetorComboBoxControl : SolmetorEditControlBase
    {
        private EasyBuilderComboBox cboValue;
        private string[] mItems = new string[0];
        private bool mUpdating;

        /// <summary> Creates a new <see cref="SolmetorComboBoxControl"/>. </summary>
        /// <summary>The Windows Forms list inside (the screens read its selection and items directly).</summary>
        public ComboBox RootComboBoxControl
        {
            get { return cboValue.RootControl as ComboBox; }
        }

        public SolmetorComboBoxControl()
        {
            CreateComboBox(mItems);
            Size = new System.Drawing.Size(150, 21);
        }

        /// <summary> A new drop-down holding the items, in place of the one shown before. </summary>
        private void CreateComboBox(string[] items)
        {
            if (cboValue != null)
            {
                cboValue.SelectedIndexChanged -= cboValue_SelectedIndexChanged;
                Controls.Remove(cboValue.RootControl);
                cboValue.Dispose();
            }
            cboValue = EasyBuilderControlFactory.Factory.CreateComboBox();
            cboValue.RootControl.Dock = DockStyle.Fill;
            cboValue.AddRange(items);
            cboValue.SelectedIndexChanged += cboValue_SelectedIndexChanged;
            cboValue.AddToParent(this);
            mItems = items;
        }

        /// <summary> The width the drop-down needs. </summary>
        public override int PreferredWidth
        {
            get { return cboValue.GetPreferredWidth(); }
        }

        /// <summary> Shows the cell's items (refilled when they change) and its selected item. </summary>
        protected override void UpdateValue()
        {
            base.UpdateValue();
            SolmetorCellListBox cell = GetCell<SolmetorCellListBox>();
            string[] items = cell != null ? cell.Items : new string[0];
            mUpdating = true;
            try
            {
                if (!System.Linq.Enumerable.SequenceEqual(items, mItems))
                {
                    CreateComboBox(items);
                }
                cboValue.SelectedIndex = cell != null && cell.Value >= 0 && cell.Value < items.Length ? cell.Value : -1;
            }
            finally
            {
                mUpdating = false;
            }
        }

        private void cboValue_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A selection the user made is written to the sensor; one shown from the cell is not.
            if (mUpdating || InSight == null || !CellLocation.IsValid || cboValue.SelectedIndex < 0)
            {
                return;
            }
            InSight.SetListBoxIndex(CellLocation, cboValue.SelectedIndex);
            UpdateInSight();
        }
    }
}
