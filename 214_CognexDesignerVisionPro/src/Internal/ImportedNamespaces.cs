// Namespaces of the designer's libraries that files of this part import but use nothing from
// (no part declares them): declared here so that those imports resolve.
namespace Cognex.Designer.Imaging.Playback
{
}

namespace Cognex.Designer.Formulas
{
}

namespace Cognex.Designer.Communications.Devices
{
}
