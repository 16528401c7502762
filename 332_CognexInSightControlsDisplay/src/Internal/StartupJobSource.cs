/*
 * Tells whether a startup job comes from the sensor or from a job server.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    public enum StartupJobSource
    {
        Sensor,

        JobServer,
    }
}
