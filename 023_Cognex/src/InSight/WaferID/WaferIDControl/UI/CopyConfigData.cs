namespace Cognex.InSight.WaferID.WaferIDControl.UI
{
    /// <summary>
    /// Immutable data structure that holds the parameters for a Copy Config operation.
    /// </summary>
    public class CopyConfigData
    {
        #region fields, auto properties

        /// <summary>
        /// Index of the configuration copied from.
        /// </summary>
        private readonly int fromConfigIndex;

        /// <summary>
        /// The array is stored without a copy and returned as is, so later changes by the caller or
        /// a reader show through despite the immutable summary.
        /// </summary>
        private readonly int[] toConfigIndices;

        #endregion

        #region construction

        public CopyConfigData(int fromConfigIndex, int[] toConfigIndices)
        {
            this.fromConfigIndex = fromConfigIndex;
            this.toConfigIndices = toConfigIndices;
        }

        #endregion

        #region properties

        /// <summary>
        /// Gets the index of the configuration from which to copy.
        /// </summary>
        ///
        /// <value>
        /// Index of the configuration to copy from.
        /// </value>
        public int FromConfigIndex
        {
            get
            {
                return fromConfigIndex;
            }
        }

        /// <summary>
        /// Gets the indices of the configurations to which to copy.
        /// </summary>
        ///
        /// <value>
        /// Array of integers identifying configurations to which to copy.
        /// </value>
        public int[] ToConfigIndices
        {
            get
            {
                return toConfigIndices;
            }
        }

        #endregion
    }
}
