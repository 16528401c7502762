/*
 * Contracts for a named emulator configuration and for camera entries that pair a camera name with
 * a port.
 */
namespace Cognex.Controller.Emulator
{
    public interface ICamenumItem
    {
        string CameraName { get; set; }

        int Port { get; set; }
    }

    public interface IEmulatorConfiguration
    { 
        bool IsEnabled { get; }
        string Name { get; set; }
        CamenumConfig GetCamEnumConfig();
    }
}
