/*
 * Names one controller service error code, NotCompatible, as a negative int.
 */
namespace Cognex.Launcher.Sdk.Services.InSightController {
    public enum ErrorCodes {
        NotCompatible = -2147475312,
    }
}
