// Namespaces that this part's files (and other tool parts') import with a using directive and that no part declares;
// the files use no type from them.
namespace Cognex.VisionPro.Implementation.Controls
{
}
