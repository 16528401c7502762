/*
 * Reports through one read-only flag whether calibration is allowed.
 */
namespace Cognex.InSight.EZBuilderView.CalibrationMethods
{
    internal interface ILiteUICalibrationMgr
    {
        bool IsAllowed { get; }
    }
}
