/*
 * Binds a grid cell's editing control to the inherited property provider. Setting Cell unregisters
 * previously registered controls and points the provider's subject at the new cell's subject. It
 * then registers the cell's editing control with the cell's watcher and value, and copies the
 * cell's electric, error icon and subject-in-use settings onto that control.
 */
using System;
using System.Windows.Forms;

namespace Cognex.VisionProUI.Controls.Implementation
{
    internal class GridViewEditControlImpl : EditControlImpl
    {
        private IGridViewCell mCell;

        public IGridViewCell Cell
        {
            get
            {
                return mCell;
            }
            set
            {
                mCell = value;
                RefreshFromCell();
            }
        }

        private void RefreshFromCell()
        {
            // Unregistering comes before the subject changes, so earlier bindings are dropped;
            // assigning null leaves nothing registered and a null subject.
            this.MPropertyProvider.UnRegisterControls();
            this.MPropertyProvider.Subject = mCell != null ? mCell.Subject : null;

            if (mCell != null)
            {
                Control control =
                    (Control)mCell.GridViewEditingControl;

                // The cell must own the editing control at its own row and column. Otherwise this
                // throws, after the subject has already been replaced.
                if (control == null ||
                    mCell.OwnGridViewEditingControl(mCell.RowIndex, mCell.ColumnIndex) == false)
                {
                    throw new Exception("Unexpected error in EditGrid");
                }

                // Copy Tag.
                control.Tag = ((DataGridViewCell)mCell).Tag;

                // Target Binding.
                base.MPropertyProvider.RegisterControl(control, mCell.PropertyWatcher, mCell.Value);

                // Electric Indicator.
                this.MPropertyProvider.ElectricProvider.SetElectric(control, mCell.Electric);

                // The three icon setters are skipped when Electric is false.
                if (mCell.Electric)
                {
                    this.MPropertyProvider.ElectricProvider.SetElectricIconAlignment(control, mCell.ElectricIconAlignment);
                    this.MPropertyProvider.ElectricProvider.SetElectricIconHidden(control, mCell.ElectricIconHidden);
                    this.MPropertyProvider.ElectricProvider.SetElectricIconPadding(control, mCell.ElectricIconPadding);
                }

                // ErrorProvider.
                this.MPropertyProvider.ErrorProvider.SetIconAlignment(control, mCell.ErrorIconAlignment);
                this.MPropertyProvider.ErrorProvider.SetIconPadding(control, mCell.ErrorIconPadding);

                // Subject in use mode.
                this.MPropertyProvider.SetSubjectInUseMode(control, mCell.SubjectInUseMode);
            }
        }

        public GridViewEditControlImpl()
            : base()
        {
        }
    }
}
