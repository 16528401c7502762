/*
 * Marks a file-selection prompt for saving a file, adding nothing to its base.
 */
namespace Cognex.Launcher.Controls.ViewModels.Common
{
    public class SaveFileViewModel : FileViewModel { }
}
