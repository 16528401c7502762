// Namespaces that this part's files (and other tool parts') import with a using directive and that no part declares;
// the files use no type from them.
namespace Cognex.VisionPro.Matcher
{
}
namespace Cognex.VisionPro.Imaging.Internal
{
}
namespace Cognex.VisionPro.Interop.Core
{
}
namespace Cognex.VisionPro.Interop.PMAlign
{
}
namespace Cognex.VisionPro.PMAlign.Internal
{
}
namespace Cognex.VisionPro.PMAlign.Implementation.Internal.FlexDeform.Algorithm
{
}
namespace Cognex.VisionPro.PMAlign.Implementation.Internal.FlexDeform.Results
{
}
namespace Cognex.VisionPro.Utility.CustomCollection
{
}
