using Cognex.InSight.Controls.Display.Internal;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
    /// <summary>
    /// The I/O module panel of the EZ-Builder's communication and I/O pages: the display's module
    /// panel (attached module, address, update rate, configure link) as these pages place it.
    /// </summary>
    public class EasyIoModuleDisplayControl : SolmetorIoModuleDisplayControl
    {
    }
}
