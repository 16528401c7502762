/*
 * Marks a file-selection prompt for opening a file, adding nothing to its base.
 */
namespace Cognex.Launcher.Controls.ViewModels.Common
{
    public class OpenFileViewModel : FileViewModel { }
}
