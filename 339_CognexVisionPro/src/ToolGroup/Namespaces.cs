// The tool group controls' namespace, which 240's job edit and 133's views import and whose classes are built under
// other names here.
namespace Cognex.VisionPro.ToolGroup.Controls { }
