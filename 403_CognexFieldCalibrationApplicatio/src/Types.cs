/*
 * Declares the option enums shared by the application: acquisition type, frustum model, image meld
 * mode, trigger type and trigger source.
 */
using System;

namespace Cognex.FieldCalibrationApplication.Core
{
    public enum AcquisitionType { Range, RangeWithGrey, Peak, PeakWithGrey };
    public enum FrustumModel { TS5, TS10, TS20, TS40, TS100 };
    public enum ImageMeldMode { MaxZ, MinZ, NearestImageCenter, Priority };
    /// <summary>
    /// HardwareSW and Freerun are aliases with the same values as Hardware and Continuous, so they
    /// compare equal to them.
    /// </summary>
    public enum TriggerType { Software, Hardware, Continuous, HardwareSW = Hardware, Freerun = Continuous };
    public enum TriggerSource { Default, DS1000OutputBank };
}
