/*
 * Collects a name and location for a new project, either a folder on a controller's media or a
 * local folder, and produces the project's file URI. Each input setter reruns a full validation
 * pass that records per-property errors. The accept command can run only while no errors are
 * recorded, and an ErrorsChanged handler re-raises AcceptCommand's change notice. Accepting builds
 * the .cdproj URI, asks before overwriting an existing file, stores ProjectUri and raises
 * RequestClose with true; cancelling raises it with false. Whenever the media selector reports a
 * RootFolders change, its first root becomes the selected folder.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Remote;
using Cognex.Designer.Remote.Editor.FileManagement.Helpers;
using Cognex.Designer.Remote.Editor.FileManagement.ViewModels;
using Cognex.Designer.Remote.Editor.Projects.ViewModels;
using Cognex.Designer.Remote.Editor.Properties;
using Cognex.Designer.Remote.FileSystem;
using Cognex.Designer.Remote.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils.IO;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;
using Microsoft.WindowsAPICodePack.Dialogs;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows;
using System.Windows.Input;

namespace Cognex.Designer.Remote.Editor.ProjectSelection.ViewModel
{
	public partial class NewProjectViewModel : NotifyObject, IRequestClose, INewProjectViewModel
	{
		/// <summary>
		/// Passes nulls for everything; outside design mode the chained constructor rejects the
		/// null controllerInfo with ArgumentNullException.
		/// </summary>
		public NewProjectViewModel()
			: this(null, null, null)
		{
		}

		public NewProjectViewModel(ControllerInfo controllerInfo, IRemoteConnectionServiceController connection, IRemoteAuthentication authentication)
		{
			m_log = LogManager.GetLogger<NewProjectViewModel>();

			m_controllerInfo = controllerInfo;
			m_connection = connection;

			// With no authentication the credential is built from a null user name and a null
			// password.
			m_mediaSelector = new ProjectFileSystemViewModel(
				controllerInfo,
				connection,
				DeviceFolders.GetFolders(),
				new NetworkCredential(authentication?.LastUserName, authentication?.LastPassword),
				Locator.Current.GetInstance<ProjectDirectoryFactoryProvider>(),
				Locator.Current.GetInstance<IFileSystemManagerFactory>(),
				true
			);

			// Attached before the defaults below are set, so a root list published at any later
			// point replaces the selection with its first entry, or with null when the list is
			// empty.
			m_mediaSelector.PropertyChanged += (b, c) =>
			{
				if (c.PropertyName == "RootFolders")
				{
					SelectedFolder = m_mediaSelector.RootFolders.FirstOrDefault();
				}
			};

			// Each of these setters runs ValidateUserInput only if the value actually changes.
			ProjectName = string.Empty;
			HostBasePath = ProjectFileSystemViewModel.DefaultLocalProjectsFolder;
			OnController = true;

			m_acceptCommand = new RelayCommand(p_acceptCommand_Executed, p_acceptCommand_CanExecute);
			m_browseHostCommand = new RelayCommand(p_browseHostCommand_Executed);
			m_cancelCommand = new RelayCommand(p_cancelCommand_Executed);

			// Attached only after the default setters have run, so errors recorded by those first
			// validations do not reach this handler.
			ErrorsChanged += new EventHandler<DataErrorsChangedEventArgs>(_newProjectViewModel_ErrorsChanged);

			if (Cognex.Designer.UI.Utils.WpfApplication.IsInDesignMode())
			{
				ProjectName = Cognex.Designer.Remote.Editor.Properties.Resources.AnInvalidJobName;
				OnController = false;
			}
			else
			{
				if (controllerInfo == null) { throw new ArgumentNullException("controllerInfo"); }
			}

			// Runs every check once more against the final defaults, including the design-mode
			// values.
			ValidateUserInput();
		}

		private readonly ControllerInfo m_controllerInfo;
		private readonly IRemoteConnectionServiceController m_connection;
		/// <summary>
		/// Extra character refused in project names, on top of what FileHelper.ValidateFilename
		/// rejects.
		/// </summary>
		private static readonly char[] s_InvalidPathChars = new char[] { '#' };
		private readonly ILogger m_log;

		private string m_hostBasePath;
		private bool m_onController;
		private string m_projectName;
		private Uri m_projectUri;
		private readonly ICommand m_acceptCommand;
		private readonly ICommand m_browseHostCommand;
		private readonly ICommand m_cancelCommand;
		private readonly ProjectFileSystemViewModel m_mediaSelector;
		private FileManagementRootViewModel m_selectedFolder;

		public ICommand AcceptCommand
		{
			get { return m_acceptCommand; }
		}

		public ICommand BrowseHostCommand
		{
			get { return m_browseHostCommand; }
		}

		public ICommand CancelCommand
		{
			get { return m_cancelCommand; }
		}

		public Uri ProjectUri
		{
			get { return m_projectUri; }
			private set
			{
				SetBackingField(ref m_projectUri, value, "ProjectUri");
			}
		}

		public string HostBasePath
		{
			get { return m_hostBasePath; }
			set
			{
				if (SetBackingField(ref m_hostBasePath, value, "HostBasePath"))
				{
					ValidateUserInput();
				}
			}
		}

		public ProjectFileSystemViewModel MediaSelector
		{
			get { return m_mediaSelector; }
		}

		public bool OnController
		{
			get { return m_onController; }
			set { if (SetBackingField(ref m_onController, value, "OnController")) { ValidateUserInput(); } }
		}

		public string ProjectName
		{
			get { return m_projectName; }
			set { if (SetBackingField(ref m_projectName, value, "ProjectName")) { ValidateUserInput(); } }
		}

		public FileManagementRootViewModel SelectedFolder
		{
			get { return m_selectedFolder; }
			set
			{
				if (SetBackingField(ref m_selectedFolder, value, "SelectedFolder"))
				{
					ValidateUserInput();
				}
			}
		}

		#region IRequestClose Members

		public event RequestCloseEventHandler RequestClose;

		public void AcceptAndClose()
		{
			try
			{
				Uri projectUri;

				if (OnController)
				{
					// Trimming avoids a doubled slash: a folder URI ending in "/media/" with the
					// name Job1 gives ".../media/Job1.cdproj".
					projectUri = new Uri(SelectedFolder.FullPath.AbsoluteUri.TrimEnd('/') + "/" + ProjectName + ".cdproj");

					// FileExists returns false on any exception, so a failed existence check goes
					// ahead without asking about an overwrite.
					if (FileExists(projectUri))
					{
						if (MessageBoxHelper.ShowQuestion(
							string.Format(Cognex.Designer.Remote.Editor.Properties.Resources.AlreadyExistsDoYouWishToOverwriteItWarningFormatString, projectUri.LocalPath),
							Cognex.Designer.Remote.Editor.Properties.Resources.OverwriteWarning
							)
							!= MessageBoxResult.Yes)
						{
							return;
						}
					}
				}
				else
				{
					// DirectoryInfo serves only to turn the combined path into a full path before
					// it becomes a URI.
					var info = new DirectoryInfo(Path.Combine(HostBasePath, ProjectName + ".cdproj"));

					projectUri = new Uri(info.FullName);

					if (File.Exists(projectUri.LocalPath))
					{
						if (MessageBoxHelper.ShowQuestion(
							string.Format(Cognex.Designer.Remote.Editor.Properties.Resources.AlreadyExistsDoYouWishToOverwriteItWarningFormatString, projectUri.LocalPath), 
							Cognex.Designer.Remote.Editor.Properties.Resources.OverwriteWarning
							)
							== MessageBoxResult.Yes)
						{
							// do nothing -> accept
						}
						else
						{
							return;
						}
					}
				}

				// Reached only when no file exists or the user agreed to overwrite; declining
				// returns earlier with the dialog left open and ProjectUri unchanged.
				ProjectUri = projectUri;

				OnRequestClose(true);
			}
			catch (Exception ex)
			{
				// Any failure, such as building a URI from the name, is logged and shown, and the
				// dialog stays open.
				m_log.WarnException("AcceptAndClose", ex);
				MessageBoxHelper.ShowError(ex.Message, Cognex.Designer.Remote.Editor.Properties.Resources.Error);
			}
		}

		public void CancelAndClose()
		{
			OnRequestClose(false);
		}

		protected virtual void OnRequestClose(bool? dialogResult)
		{
			RequestClose?.Invoke(this, new RequestCloseEventArgs(dialogResult));
		}

		#endregion IRequestClose Members

		#region Events

		private void p_browseHostCommand_Executed(object obj)
		{
			// Browsing is offered only for local folders; in controller mode the user gets an
			// error message instead.
			if (OnController)
			{
				MessageBoxHelper.ShowError(Cognex.Designer.Remote.Editor.Properties.Resources.NotYetImplemented, Cognex.Designer.Remote.Editor.Properties.Resources.BrowseController);
			}
			else
			{
				// A cancelled dialog returns null, and HostBasePath keeps its value.
				var path = browse(HostBasePath);
				if (!string.IsNullOrEmpty(path))
				{
					HostBasePath = path;
				}
			}
		}

		private static string browse(string s)
		{
			var dialog = new CommonOpenFileDialog();

			// Configure open folder dlg box
			dialog.IsFolderPicker = true;
			dialog.InitialDirectory = s;

			if (dialog.ShowDialog() == CommonFileDialogResult.Ok)
			{
				return dialog.FileName;
			}
			return null;
		}

		private void p_acceptCommand_Executed(object obj)
		{
			AcceptAndClose();
		}

		/// <summary>
		/// Mirrors the error state kept by ValidateUserInput.
		/// </summary>
		private bool p_acceptCommand_CanExecute(object obj)
		{
			return !HasErrors;
		}

		private void p_cancelCommand_Executed(object obj)
		{
			CancelAndClose();
		}

		private void _newProjectViewModel_ErrorsChanged(object sender, DataErrorsChangedEventArgs e)
		{
			// The command object never changes, so this notice prompts bindings to re-read its
			// CanExecute after the errors change.
			OnPropertyChanged("AcceptCommand");
		}

		#endregion Events

		#region Methods

		/// <summary>
		/// Order matters: VerifyTemporaryProjectPath reads the ProjectName and HostBasePath errors,
		/// so it must run after the checks that set them.
		/// </summary>
		private void ValidateUserInput()
		{
			VerifyMedia();
			VerifyHostPath();
			VerifyProjectName();
			VerifyTemporaryProjectPath();
		}

		/// <summary>
		/// The media error applies only in controller mode; otherwise it is cleared so that a stale
		/// error cannot keep Accept disabled.
		/// </summary>
		private void VerifyMedia()
		{
			if (OnController)
			{
				if (SelectedFolder == null)
				{
					SetPropertyError(Cognex.Designer.Remote.Editor.Properties.Resources.NoMediaHasBeenSelected, "SelectedFolder");
				}
				else
				{
					SetPropertyError(null, "SelectedFolder");
				}
			}
			else
			{
				SetPropertyError(null, "SelectedFolder");
			}
		}

		private void VerifyHostPath()
		{
			if (OnController)
			{
				// The host path is ignored on the controller, and clearing its error here lets
				// VerifyTemporaryProjectPath always run in that mode.
				SetPropertyError(null, "HostBasePath");
			}
			else
			{
				string message;

				if (!FileHelper.ValidateLocalFolderPath(HostBasePath, out message))
				{
					SetPropertyError(message, "HostBasePath");
				}
				else
				{
					SetPropertyError(null, "HostBasePath");
				}
			}
		}

		private void VerifyProjectName()
		{
			string message;

			if (!FileHelper.ValidateFilename(ProjectName, out message, s_InvalidPathChars))
			{
				SetPropertyError(message, "ProjectName");
			}
			else
			{
				// Counts UTF-8 bytes, not characters: 128 copies of "é" take 256 bytes and are
				// refused, while 200 ASCII letters pass. The ".cdproj" suffix is not counted.
				if (Encoding.UTF8.GetByteCount(ProjectName) >= 255)
				{
					SetPropertyError(Cognex.Designer.Remote.Editor.Properties.Resources.TheJobFileNameIsTooLong, "ProjectName");
				}
				else
				{
					SetPropertyError(null, "ProjectName");
				}
			}
		}

		private void VerifyTemporaryProjectPath()
		{
			// Leaves an existing name error in place rather than replacing it.
			if (!string.IsNullOrEmpty(GetPropertyError("ProjectName")))
			{
				return;
			}

			if (string.IsNullOrEmpty(GetPropertyError("HostBasePath")))
			{
				string message;

				// Uses the controller's temporary folder in both modes, since the new project is
				// first written there.
				if (!ValidateTemporaryProjectPath(Path.Combine(m_controllerInfo.TemporaryProjectFolder, ProjectName), ProjectName, out message))
				{
					SetPropertyError(message, "ProjectName");
				}
			}
		}

		#endregion Methods

		/// <summary>
		/// Any exception from the lookup is treated as the file being absent.
		/// </summary>
		private bool FileExists(Uri uri)
		{
			try
			{
				return m_mediaSelector.Exists(uri); // the built connection has no file system calls: asked through the FTP file system
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// A new project is first written to the controller's temporary project folder under its name: the name is
		/// refused when that full path cannot be made on this machine (a path of MAX_PATH, 260 characters, or more).
		/// </summary>
		private static bool ValidateTemporaryProjectPath(string path, string projectName, out string message)
		{
			message = null;
			string full;
			try
			{
				// An invalid path throws here, and that exception's message becomes the name
				// error.
				full = Path.GetFullPath(path);
			}
			catch (System.Exception ex)
			{
				message = ex.Message;
				return false;
			}

			// A temporary folder path of 250 characters, a separator and a nine-character name
			// give 260 characters and are refused.
			if (full.Length >= 260)
			{
				message = "The job name '" + projectName + "' makes the temporary project path '" + full + "' too long.";
				return false;
			}

			return true;
		}
	}
}
