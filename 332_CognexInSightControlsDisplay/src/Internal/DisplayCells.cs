using Cognex.InSight.Cell;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Holds the cell data from the active result set.
    /// </summary>
    internal sealed class DisplayCells : DynamicValueComputed
    {
        private readonly DisplayActiveResultSet mResultSet;
        private SolmetorCellCollection mValue;

        public DisplayCells(DisplayActiveResultSet resultSet)
            : base(resultSet)
        {
            mResultSet = resultSet;
        }

        /// <summary>
        /// Holds a read-only view of the cells to display.
        /// </summary>
        public SolmetorCellCollection Value
        {
            get
            {
                Validate();
                return mValue;
            }
        }

        /// <summary>
        /// Updates the value of this variable.
        /// </summary>
        protected override void Update()
        {
            // An empty cell collection is treated like a missing one: the value becomes null, and
            // no empty collection is kept.
            if (mResultSet.Value != null && mResultSet.Value.Cells.Count > 0)
            {
                SolmetorCellCollection newValue = mResultSet.Value.Cells;
                // This is a reference comparison, so a new collection object raises Changed even
                // when it holds equal contents.
                if (mValue != newValue)
                {
                    mValue = newValue;
                    OnChanged();
                }
            }
            else
            {
                if (mValue != null)
                {
                    mValue = null;
                    OnChanged();
                }
            }
        }
    }
}
