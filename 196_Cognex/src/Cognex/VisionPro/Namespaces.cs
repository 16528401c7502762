// A namespace that PellaRioDataContainer imports with a using directive and that no part declares; the file uses
// no type from it.
namespace Cognex.VisionPro.Serialization.Internal
{
}
