using Cognex.Designer.Core;
using Cognex.Designer.InSight.IO.Properties;

namespace Cognex.Designer.InSight.IO.Enumerations
{
    using Resources = Cognex.Designer.InSight.IO.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// The values that are supported for the <see cref="IO.IO.StrobeStart"/> property.
    /// </summary>
    public enum StrobeStartPosition
    {
        /// <summary>
        /// Start the strobe pulse when the trigger is detected.
        /// </summary>
        [DisplayName(typeof(Resources), "Trigger")]
        Trigger,

        /// <summary>
        /// Start the strobe pulse when the acquisition is started.
        /// </summary>
        [DisplayName(typeof(Resources), "AcquisitionStart")]
        AcquisitionStart,
    }
}
