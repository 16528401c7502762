/*
 * Toolbar separator entry, with no members beyond its base type.
 */
namespace Cognex.VisionProUI.Controls.Internal.ViewModels
{
    public class ToolBarSeparatorViewModel : ToolBarItemBaseViewModel
    {
    }
}
