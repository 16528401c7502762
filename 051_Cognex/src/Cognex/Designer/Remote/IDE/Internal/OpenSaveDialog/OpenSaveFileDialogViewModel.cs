/*
 * Holds the injected remote job provider for the open/save file dialog and lets the dialog reload
 * that provider's remote file system on demand, returning the provider's refresh task so callers
 * can await it.
 */
using System.ComponentModel;
using System.Composition;
using System.Threading.Tasks;
using Cognex.Designer.Remote.Editor.FileManagement.ViewModels;
using Cognex.Designer.Remote.Editor.Projects;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Remote.IDE.Internal.OpenSaveDialog
{
	[Export(typeof(IOpenSaveFileDialogViewModel))]
	public class OpenSaveFileDialogViewModel : ViewModelBase, IOpenSaveFileDialogViewModel, INotifyPropertyChanged
	{
		private readonly IRemoteJobProvider remoteJobProvider;

		[ImportingConstructor]
		public OpenSaveFileDialogViewModel(IRemoteJobProvider sharedProjectsProvider)
		{
			remoteJobProvider = sharedProjectsProvider;
		}

		public Task Refresh()
		{
			return remoteJobProvider.FileSystem.Refresh();
		}
	}
}
