using Cognex.Designer.Core;
using Cognex.Designer.InSight.Properties;

namespace Cognex.Designer.InSight.Recoder
{
    using Resources = Cognex.Designer.InSight.Properties.Resources;
    /// <summary>
    /// <see cref="RecorderBlock"/> recording mode.
    /// </summary>
    public enum BlockRecordMode
    {
        /// <summary>
        /// Designer will wait for the image to be recorded before continuing job.
        /// </summary>
        [Description(typeof(Resources), "Synchronous")]
        Synchronous,
        /// <summary>
        /// Designer will not wait for image to be recorded and continue job.
        /// </summary>
        [Description(typeof(Resources), "Asynchronous")]
        Asynchronous
    }
}
