// Namespaces that this part's files import with a using directive and that no part declares; the files use no
// type from them.
namespace Cognex.DisplacementSensorFieldCalibrator.Models.FileNameStrings
{
}

namespace Cognex.DisplacementSensorFieldCalibrator.Utilities
{
}

namespace Cognex.VisionPro.Display.Controls
{
}
