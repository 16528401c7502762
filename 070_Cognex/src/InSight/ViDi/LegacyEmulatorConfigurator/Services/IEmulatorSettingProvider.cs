namespace Cognex.InSight.ViDi.LegacyEmulatorConfigurator.Services
{
    /// <summary>
    /// The reader and writer of the emulator's settings file (written here: no part holds the interface, and no file
    /// calls through it, so it names no members).
    /// </summary>
    public interface IEmulatorSettingProvider
    {
    }
}
