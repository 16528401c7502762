/*
 * Declares hardware-level platform operations: a Cognex hardware check, restarts, closing the
 * application, factory reset, device flashing and power-state reset.
 */
namespace Cognex.Telvaren.Platform
{
    public interface IHardwareService
    {
        bool IsCognexHardware();
        void RestartPlatform();
        void RestartApplication();
        bool SupportsRemovableMedia();        
        void ApplicationClose();
        void ResetToFactoryDefaults();
        void FlashDevice(int cycles, int cycleTime);
        void ResetPowerState();
    }
}
