// Namespaces that this part's files (and other tool parts') import with a using directive and that no part declares;
// the files use no type from them.
namespace Cognex.VisionPro.Core
{
}
namespace Cognex.VisionPro.Exceptions.Internal
{
}
namespace Cognex.VisionPro.ImageProcessingDev.Internal
{
}
namespace Cognex.VisionPro.Utility.Internal
{
}
