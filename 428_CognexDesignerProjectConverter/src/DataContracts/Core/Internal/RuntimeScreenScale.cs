using System.Diagnostics.CodeAnalysis;
using Cognex.Designer.ProjectConverter.DataContracts.Core;

namespace Cognex.Designer.ProjectConverter.DataContracts.Core.Internal
{
    /// <summary>
    /// Defines the relationship between a masked image and the view that will be used
    /// to display it at run-time
    /// </summary>
    public enum RuntimeScreenScale
    {
        /// <summary>
        /// Constant for runtime image scaling of NONE
        /// </summary>
        None,

        /// <summary>
        /// Constant for runtime image scaling of STRETCH
        /// </summary>
        Stretch,

        /// <summary>
        /// Constant for runtime image scaling of FIT
        /// </summary>
        Fit
    }
}
