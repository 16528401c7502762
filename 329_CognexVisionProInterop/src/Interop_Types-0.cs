/*
 * Defines acquisition option enums. Members without explicit values count up from 0 in declaration
 * order, so inserting one shifts every value after it.
 */
namespace Cognex.VisionPro.Interop
{
    using System.Runtime.CompilerServices;
    using System.Security;

    public enum CogAcqLaserModeConstants
    {
        cogAcqLaserModeLaserOff,
        cogAcqLaserModeLaserOn,
        cogAcqLaserModeLaserStrobed
    }

    public enum CogAcqOffsetClampConstants
    {
        cogAcqOffsetClampNone,
        cogAcqOffsetClampClamp,
        cogAcqOffsetClampBoth
    }

    public enum CogAcqTriggerModelConstants
    {
        cogAcqTriggerModelManual,
        cogAcqTriggerModelAuto,
        cogAcqTriggerModelSemi,
        cogAcqTriggerModelSlave,
        cogAcqTriggerModelFreeRun
    }

    public enum CogAcqVideoFormatOptionConstants
    {
        /// <summary>
        /// The values are distinct powers of two but are not listed in numeric order: 0x10 comes
        /// before 4 and 8.
        /// </summary>
        cogAcqVideoFormatOptionCameraManufacturer = 1,
        cogAcqVideoFormatOptionCameraModel = 2,
        cogAcqVideoFormatOptionCameraOptions = 0x10,
        cogAcqVideoFormatOptionCameraResolution = 4,
        cogAcqVideoFormatOptionCameraDriveType = 8
    }

    public enum CogAddSpaceConstants
    {
        /// <summary>
        /// The explicit values put IgnoreDuplicate at 2 and ReplaceDuplicate at 1, the reverse of
        /// their listed order.
        /// </summary>
        cogAddSpaceDuplicateIsError,
        cogAddSpaceIgnoreDuplicate = 2,
        cogAddSpaceReplaceDuplicate = 1
    }

    public enum CogAcqROIModeConstants
    {
        cogAcqROIModeAutomatic,
        cogAcqROIModeManual
    }
}
