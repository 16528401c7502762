// A namespace that this part's files import with a using directive and that no part declares (the firmware update's
// resources class); the files use no type from it.
namespace Cognex.InSight.FirmwareUpdate.Properties
{
}
