using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.InSight.Properties;

namespace Cognex.Designer.InSight.Recoder
{
    using Resources = Cognex.Designer.InSight.Properties.Resources;
    /// <summary>
    /// Specifies where the recording will be made from a RecorderBlock.
    /// </summary>
    public enum RecorderBlockTarget
    {
        /// <summary>
        /// Recording will be made locally from a RecorderBlock.
        /// </summary>
        [Description(typeof(Resources), "LocalVisionController")]
        Local,
        /// <summary>
        /// Recording will be made remotely on the sensor being used from a RecorderBlock.
        /// </summary>
        [Description(typeof(Resources), "RemoteFTPSFTP")]
        Remote,
        /// <summary>
        /// Recording will be made on the vision controller unit along with the sensor device from a RecorderBlock.
        /// </summary>
        [Description(typeof(Resources), "LocalRemote")]
        LocalAndRemote
    }
}
