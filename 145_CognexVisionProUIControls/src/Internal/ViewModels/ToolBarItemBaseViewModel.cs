/*
 * Common base type for toolbar items, with no members of its own.
 */
namespace Cognex.VisionProUI.Controls.Internal.ViewModels
{
    public class ToolBarItemBaseViewModel : MultiThreadedViewModel
    {
    }
}
