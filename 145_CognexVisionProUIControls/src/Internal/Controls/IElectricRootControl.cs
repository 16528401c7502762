// Marks the control at the root of an edit whose controls run the tool on each change (electric mode): the WPF tool
// edit base (145) declares it and implements nothing for it, so it has no members. No part held it.
namespace Cognex.VisionProUI.Controls.Internal.Controls
{
    public interface IElectricRootControl
    {
    }
}
