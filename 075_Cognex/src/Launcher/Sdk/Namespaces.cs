// A namespace that the package helper (Services/InSight3d) imports and that only a file not built yet declares
// (InSight3d/FirmwareUpdateService.cs); the helper uses no type from it.
namespace Cognex.Launcher.Sdk.InSight3d
{
}
