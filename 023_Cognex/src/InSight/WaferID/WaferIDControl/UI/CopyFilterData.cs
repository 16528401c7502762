namespace Cognex.InSight.WaferID.WaferIDControl.UI
{
    /// <summary>
    /// Immutable data structure that holds the parameters for a Copy Filter operation.
    /// </summary>
    public class CopyFilterData
    {
        #region fields, auto properties

        /// <summary>
        /// Index into the filter name array shown in the dialog.
        /// </summary>
        private readonly int fromFilterIndex;

        /// <summary>
        /// The array is stored as given and handed out by the property, so changes made by the
        /// caller are seen through this object.
        /// </summary>
        private readonly int[] toFilterIndices;

        #endregion

        #region construction

        public CopyFilterData(int fromFilterIndex, int[] toFilterIndices)
        {
            this.fromFilterIndex = fromFilterIndex;
            this.toFilterIndices = toFilterIndices;
        }

        #endregion

        #region properties

        /// <summary>
        /// Gets the index of the filter from which to copy.
        /// </summary>
        ///
        /// <value>
        /// Index of the filter to copy from.
        /// </value>
        public int FromFilterIndex
        {
            get
            {
                return fromFilterIndex;
            }
        }

        /// <summary>
        /// Gets the indices of the filters to which to copy.
        /// </summary>
        ///
        /// <value>
        /// Array of integers identifying filters to which to copy.
        /// </value>
        public int[] ToFilterIndices
        {
            get
            {
                return toFilterIndices;
            }
        }

        #endregion
    }
}
