using System;
using Cognex.VisionPro;

namespace Cognex.VisionPro3D
{
    /// <summary>
    /// Specifies what kinds of tool state are recorded in diagnostic
    /// and control records.
    /// </summary>
    [Flags()]
    public enum Cog3DAlignLastRunRecordDiagConstants
    {
        /// <summary>
        /// No diagnostic datum will be recorded.
        /// </summary>
        None = 0,

        /// <summary>
        /// Record the input image by reference.
        /// </summary>
        InputVisionDataByReference = 1,

        /// <summary>
        /// Record a deep copy of the input image.
        /// </summary>
        InputVisionDataDeepCopy = 2,

        /// <summary>
        /// Enables all settings.
        /// </summary>
        All = (-1)
    }
}
