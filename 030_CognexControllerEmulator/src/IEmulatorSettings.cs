/*
 * Contract for emulator settings: log and data names, camera types, the executable path, a factory
 * for the configuration UI, and the current and default configurations.
 */
using System.Windows.Controls;

namespace Cognex.Controller.Emulator
{
    public interface IEmulatorSettings
    {
        string LogFileName { get; }
        string EmultorDataFolderName { get; }
        string[] CameraTypes { get; }
        UserControl CreateConfigWindow();

        IEmulatorConfiguration EmulatorConfiguration { get; set; }
        IEmulatorConfiguration DefaultEmulatorConfiguration { get; }
        string EmulatorExecutable { get; }
    }
}
