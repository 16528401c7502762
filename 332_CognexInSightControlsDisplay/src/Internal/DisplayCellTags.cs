using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Holds the association of cell tag to graphics
    /// </summary>
    internal sealed class DisplayCellTags : DynamicValueComputed
    {
        private readonly DisplayActiveResultSet mResultSet;
        private SolmetorCellTagCollection mValue;

        public DisplayCellTags(DisplayActiveResultSet resultSet)
            : base(resultSet)
        {
            mResultSet = resultSet;
        }

        /// <summary>
        /// Holds a read-only view of the cell tag collection.
        /// </summary>
        public SolmetorCellTagCollection Value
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
            if (mResultSet.Value != null && mResultSet.Value.CellTags != null)
            {
                SolmetorCellTagCollection newValue = mResultSet.Value.CellTags;
                if (mValue != newValue)
                {
                    mValue = newValue;
                    OnChanged();
                }
            }
            else
            {
                // A fresh empty collection is made only when the current one is null or not empty,
                // which avoids raising Changed on every pass with nothing loaded.
                if (mValue == null || mValue.Count > 0)
                {
                    mValue = new SolmetorCellTagCollection();
                    OnChanged();
                }
            }
        }
    }
}
