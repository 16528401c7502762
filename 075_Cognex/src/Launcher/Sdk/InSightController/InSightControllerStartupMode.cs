/*
 * Names a controller's startup modes, with Program as 0 and Run as 1.
 */
namespace Cognex.Launcher.Sdk.InSightController {
    public enum InSightControllerStartupMode {
        Program = 0,
        Run = 1,
    }
}
