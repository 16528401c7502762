// Namespaces that this part's files (and other tool parts') import with a using directive and that no part declares;
// the files use no type from them.
namespace Cognex.Rbbt.Core
{
}
namespace Cognex.VisionProUI.Controls.Internal.Messages
{
}
namespace Cognex.VisionProUI.Implementation.ViewFramework
{
}
namespace MivaNix.Core.Implementation
{
}
namespace MivaNix.Implementation.Serialization
{
}
namespace Cognex.VisionProUI.MiroDor.OCR.Controls.Extensions
{
}
namespace Cognex.VisionProUI.Controls.Internal.Collections
{
}
namespace MivaNix.Tool.Implementation
{
}
