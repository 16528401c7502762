using System.ComponentModel;
using Cognex.Designer.Core;
using Cognex.Designer.InSight.Properties;

namespace Cognex.Designer.InSight
{
    /// <summary>
    /// Orientation selection.
    /// </summary>
    public enum Orientation
    {
        /// <summary>
        /// The camera output is unaltered.
        /// </summary>
        [Cognex.Designer.Core.DisplayName(typeof(Cognex.Designer.InSight.Properties.Resources), "Normal")]
        Normal,
        /// <summary>
        /// The output is flipped top to bottom.
        /// </summary>
        [Cognex.Designer.Core.DisplayName(typeof(Cognex.Designer.InSight.Properties.Resources), "FlippedVertically")]
        FlippedVertically,
        /// <summary>
        /// The output is flipped left to right.
        /// </summary>
        [Cognex.Designer.Core.DisplayName(typeof(Cognex.Designer.InSight.Properties.Resources), "FlippedHorizontally")]
        FlippedHorizontally,
        /// <summary>
        /// The output is flipped top to bottom and left to right.
        /// </summary>
        [Cognex.Designer.Core.DisplayName(typeof(Cognex.Designer.InSight.Properties.Resources), "Rotated180")]
        Rotated180
    }
}
