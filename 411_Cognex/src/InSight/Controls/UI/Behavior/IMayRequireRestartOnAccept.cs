/*
 * Exposes one read-only flag, SensorRestartRequired, for implementers to report.
 */
namespace Cognex.InSight.Controls.UI.Behavior
{
    public interface IMayRequireRestartOnAccept
    {
        bool SensorRestartRequired { get; }
    }
}
