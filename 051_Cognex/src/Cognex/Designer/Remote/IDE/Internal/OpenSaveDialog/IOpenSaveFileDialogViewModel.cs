using System.Threading.Tasks;

namespace Cognex.Designer.Remote.IDE.Internal.OpenSaveDialog
{
    /// <summary>
    /// The open/save dialog's view model, as OpenSaveFileDialogViewModel implements it: the dialog refreshes the
    /// device's file system each time it opens.
    /// </summary>
    public interface IOpenSaveFileDialogViewModel
    {
        /// <summary>Refreshes the device file system.</summary>
        Task Refresh();
    }
}
