using System;
using Cognex.VisionPro;

namespace Cognex.VisionPro3D
{
    /// <summary>
    /// Specifies what kinds of tool state are recorded in diagnostic
    /// and control records.
    /// </summary>
    [Flags()]
    public enum Cog3DAlignLastRunRecordConstants
    {
        /// <summary>
        /// No diagnostic datum will be recorded.
        /// </summary>
        None = 0,

        /// <summary>
        /// Enables all settings.
        /// </summary>
        All = (-1)
    }
}
