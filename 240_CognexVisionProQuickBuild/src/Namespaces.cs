// A namespace that this part's files import with a using directive and that no part declares; the files use no type
// from it.
namespace Cognex.VisionPro.QuickBuild.Internal
{
}
