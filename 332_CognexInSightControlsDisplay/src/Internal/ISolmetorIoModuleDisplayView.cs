/*
 * Declares a view of an I/O module: an InSight to show, write-only text and enabled flag, and a
 * configure-click event.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    using Cognex.InSight;

    public interface ISolmetorIoModuleDisplayView
    {
        event SolmetorIoConfigureModuleEventHandler ConfigureModuleClicked;

        SolmetorInSight InSight { get; set; }
        string DisplayedText { set; }
        bool IOModuleEnabled { set; }
    }
}
