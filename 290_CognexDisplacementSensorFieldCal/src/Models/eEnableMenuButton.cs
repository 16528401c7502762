/*
 * Menu button enablement sets; None, none, Null, NotSet, Default and Init_Default are all aliases
 * of Unknown, value zero.
 */
namespace Cognex.DisplacementSensorFieldCalibrator.Models
{
    public enum eEnableMenuButton
    {
        Unknown,
        All,
        SetupOnly,
        CalibrateOnly,
        ValidateOnly,
        SetupAndCalibrate,
        None = Unknown,
        none = Unknown,
        Null = Unknown,
        NotSet = Unknown,
        Default = Unknown,
        Init_Default = Unknown,
    }
}
