// The tool group controls' namespace, which 240's job edit and 133's views import and whose classes are built under
// other names here.
namespace Cognex.VisionPro.ToolGroup.Controls { }
// Namespaces that 339's tracking collection edit imports and that no part declares (it uses no type from them).
namespace Cognex.VisionPro.ToolGroup.Controls.Implementation { }
namespace Cognex.VisionPro.Inspection.Controls.Implementation { }
