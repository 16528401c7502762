using System;
using Cognex.VisionPro;

namespace Cognex.VisionPro3D
{
    ///<summary>
    /// Specifies which diagnostic datums are recorded in the
    /// <see cref="Cog3DAlignTool.CurrentRecordEnable">CurrentRecordEnable</see> property.
    /// </summary>
    [Flags()]
    public enum Cog3DAlignCurrentRecordConstants
    {
        /// <summary>
        /// No diagnostic datum will be recorded.
        /// </summary>
        None = 0,

        /// <summary>
        /// Record input image.
        /// </summary>
        InputVisionData = 1,

        /// <summary>
        /// Record train image.
        /// </summary>
        TrainVisionData = 2,

        /// <summary>
        /// Enables all settings.
        /// </summary>
        All = (-1)
    }
}
