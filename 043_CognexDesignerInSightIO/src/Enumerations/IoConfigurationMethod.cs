/*
 * Names how a setting such as pulse or output delay is configured.
 */
namespace Cognex.Designer.InSight.IO.Enumerations
{
    public enum IoConfigurationMethod
    {
        None = 0,
        PerLine = 1,
        PerCall = 2,
    }
}
