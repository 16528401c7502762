/*
 * Conveyor belt control modes, with Unknown as the zero default.
 */
namespace Cognex.DisplacementSensorFieldCalibrator.Models
{
    public enum eConveryorBeltType
    {
        Unknown,
        ControlledByPlugin,
        ControlledManually,
        NoControl_RunsContinuously
    }
}
