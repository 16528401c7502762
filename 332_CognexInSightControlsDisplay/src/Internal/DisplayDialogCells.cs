using System.Collections.Generic;
using Cognex.InSight;
using Cognex.InSight.Cell;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Holds all the dialog cells in the active result set.
    /// </summary>
    internal sealed class DisplayDialogCells : DynamicValueComputed
    {
        private readonly DisplayCells mCells;
        private SolmetorCellDialog[] mValue;

        public DisplayDialogCells(DisplayCells cells)
            : base(cells)
        {
            mCells = cells;

            // This starts as an empty array instead of null, so Value and the length comparison in
            // Update never see null.
            mValue = new SolmetorCellDialog[0];
        }

        /// <summary>
        /// Holds a read-only view of the cells to display.
        /// </summary>
        public SolmetorCellDialog[] Value
        {
            get
            {
                Validate();
                return mValue;
            }
        }

        /// <summary>
        /// Return the first dialog cell whose dialog range contains <c>location</c>.
        /// </summary>
        /// <param name="location">The location of the cell being edited.  Could be a result cell or another dialog.</param>
        /// <returns>The containing dialog cell, or null if none contains <c>location</c>.</returns>
        public SolmetorCellDialog FindDialogContaining(SolmetorCellLocation location)
        {
            // Dialogs are searched in cell-collection order. When several ranges overlap, the
            // first one found wins.
            foreach (var dialog in this.Value)
            {
                if (dialog.DialogRange.Contains(location))
                {
                    return dialog;
                }
            }

            return null;
        }

        protected override void Update()
        {
            List<SolmetorCellDialog> dialogs = new List<SolmetorCellDialog>(20);
            if (mCells.Value != null)
            {
                // Only SolmetorCellDialog cells are kept, in the collection's own order.
                foreach (SolmetorCell cell in mCells.Value)
                {
                    SolmetorCellDialog dialog = cell as SolmetorCellDialog;
                    if (dialog != null)
                        dialogs.Add(dialog);
                }
            }

            var newValue = dialogs.ToArray();

            // The comparison is by reference and position, so the same dialogs in a new order
            // still count as a change.
            bool changed = newValue.Length != mValue.Length;
            if (!changed)
            {
                for (int i = 0; i < newValue.Length; ++i)
                {
                    if (!ReferenceEquals(mValue[i], newValue[i]))
                    {
                        changed = true;
                        break;
                    }
                }
            }
            
            if (changed)
            {
                mValue = newValue;
                OnChanged();
            }
        }
    }
}
