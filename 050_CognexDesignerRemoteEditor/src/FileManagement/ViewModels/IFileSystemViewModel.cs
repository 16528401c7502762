using System;
using System.ComponentModel;
using System.Threading.Tasks;

namespace Cognex.Designer.Remote.Editor.FileManagement.ViewModels
{
    /// <summary>
    /// The controller's file system as the job provider hands it to the open/save dialogs (as FileSystemViewModel
    /// implements it): the connection it uses, whether a file or folder is there, and a reload of its folders.
    /// </summary>
    public interface IFileSystemViewModel : INotifyPropertyChanged
    {
        /// <summary>Gets the connection to the controller.</summary>
        IRemoteConnectionServiceController Connection { get; }

        /// <summary>Determines whether a file or folder is at the path.</summary>
        bool Exists(Uri path);

        /// <summary>Reloads the folders' contents.</summary>
        Task Refresh();
    }
}
