/*
 * Bit flags for allowed pose movements, where All equals 7, the sum of all three bits.
 */
using System;

namespace Cognex.InSight.Controls.Display.CalibrateGrid
{
    [Flags]
    public enum SolmetorPoseLocationMovementFlags
    {
        None = 0,
        SideToSide = 1,
        UpAndDown = 2,
        Rotation = 4,
        All = SideToSide | UpAndDown | Rotation,
    }
}
