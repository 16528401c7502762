// A namespace that this part's SLMP configurator imports with a using directive and that no part declares; the file
// uses no type from it.
namespace Cognex.VisionPro.Core.Implementation
{
}
