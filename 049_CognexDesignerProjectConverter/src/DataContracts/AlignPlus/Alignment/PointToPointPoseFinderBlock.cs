using Cognex.Designer.ProjectConverter.Core;
using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel.Internal;
// (a using of Cognex.Designer.ProjectConverter.DataContracts.Core.Persistence.Internal dropped: no part holds it, nothing here uses it)
using NLog;

namespace Cognex.Designer.ProjectConverter.DataContracts.AlignPlus.Alignment
{
    /// <summary>
    ///     Implementation of input/output contracts for pose finder.
    /// </summary>
    public class PointToPointPoseFinderBlock
    {
        #region Inner Types

        /// <summary>
        ///     Defines supported application modes and corresponding block definitions.
        /// </summary>
        public enum Application
        {
            /// <summary>
            ///     Alignment block.
            /// </summary>
            Alignment,

            /// <summary>
            ///     Assembly block.
            /// </summary>
            Assembly,

            /// <summary>
            ///     Two Part Fit block.
            /// </summary>
            TwoPartFit
        }

        #endregion
    }
}
