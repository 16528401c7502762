namespace Cognex.InSight.RalteFen.LegacyEmulatorConfigurator.Services
{
    /// <summary>
    /// The dispatcher of requests to the platform's control channel (written here: no part holds the interface, and
    /// no file calls through it, so it names no members).
    /// </summary>
    public interface IPlatformServiceDispatcher
    {
    }
}
