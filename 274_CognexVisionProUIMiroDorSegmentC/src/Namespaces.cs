// Namespaces that this part's files import with a using directive and that no part declares; the files use no type
// from them.
namespace MivaNix.ImageProcessing.Core
{
}
namespace Cognex.VisionProUI.Display
{
}
namespace Cognex.VisionProUI.MiroDor.Segment.Controls.Common
{
}
