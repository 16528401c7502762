using Cognex.InSight.Explorer;
using Cognex.InSight.Controls.Display;

namespace Cognex.InSight.EZBuilderView.LinksTreeView
{
    /// <summary>
    /// Determines the status of a node destination compatibility
    /// </summary>
    internal enum NodeCompatibleType
    {
        /// <summary>
        /// The node is compatible
        /// </summary>
        Compatible,

        /// <summary>
        /// The node has the same parent
        /// </summary>
        SameParent,

        /// <summary>
        /// The node recursivelly said linker
        /// </summary>
        CircularReference,

        /// <summary>
        /// The node does not have the same data type as the linker has
        /// </summary>
        DifferentDataType,

        /// <summary>
        /// The node is not compatible
        /// </summary>
        NotCompatible
    }
}
