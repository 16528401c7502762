/*
 * Names of the calibration settings: type, shape, units and dimension.
 */
using System;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    public enum CalibrationParameters
    {
        Type,
        Shape,
        Units,
        Dimension
    }
}
