/*
 * Backs the launcher's recent-projects tab. It keeps a collection of recent project directories,
 * exposes a capped view of that collection, and offers commands to create a project, open a
 * project folder, import a system file, load a system file, or reopen a recent project. Each
 * command property lazily wraps a private handler. The handler runs the dialogs, checks or creates
 * the target folder, and passes the folder to the base class's StartDesignerProject.
 * SubCollectionChanged keeps ContainsRecentProject and the FilteredRecentProjects change
 * notification in step with RecentProjects. After a folder-creation failure, the new, import and
 * load-system flows restart themselves recursively.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using Cognex.Designer.UI.Utils;

using Cognex.Designer.Utils.IO;
using Cognex.Designer.Utils.Project;


namespace Cognex.Designer.Launcher.Controls.ViewModel
{
  using Resources = Cognex.Designer.Launcher.Controls.Properties.Resources; // the global namespace Resources hides it otherwise
  public class RecentTabViewModel : BaseProjectsViewModel
  {
    //================================================================================================
    // Private Properties
    //================================================================================================
    private readonly ObservableCollection<ProjectDirViewModel> _recentProjects;
    /// <summary>
    /// Set only from SubCollectionChanged, where it becomes true when RecentProjects has at least
    /// one entry.
    /// </summary>
    private bool _containsRecentProject;
    private RelayCommand _importProjectCommand;
    private RelayCommand _loadProjectCommand;
    private RelayCommand _loadSystemCommand;
    /// <summary>
    /// Caps FilteredRecentProjects; with zero or a negative value, Take yields an empty sequence.
    /// </summary>
    private int _maxRecentProjectCount;
    private RelayCommand _newProjectCommand;
    private RelayCommand<ProjectDirViewModel> _recentProjectClickedCommand;


    //================================================================================================
    // Public Properties
    //================================================================================================
    public ObservableCollection<ProjectDirViewModel> RecentProjects
    {
      get { return _recentProjects; }
    }

    public IEnumerable<ProjectDirViewModel> FilteredRecentProjects
    {
      // Take is lazy and is evaluated again on every get, so bindings refresh only when a change
      // notification for this property is raised. For example, with 12 entries and a cap of 5, it
      // yields the first 5 in collection order.
      get { return RecentProjects.Take(MaxRecentProjectCount); }
    }

    public bool ContainsRecentProject
    {
      get { return _containsRecentProject; }
      set
      {
        // The notification is raised even when the value does not change.
        _containsRecentProject = value;
        OnPropertyChanged("ContainsRecentProject");
      }
    }

    //
    // Command called to create a new project.
    //
    public RelayCommand NewProjectCommand
    {
      // The command is built on first access and the same instance is returned afterwards, so
      // bindings always see one object; the other command properties follow the same pattern.
      get { return _newProjectCommand ?? (_newProjectCommand = new RelayCommand(ExecuteNewProjectCommand)); }
    }

    //
    // Command called to open (also called "load") an existing project folder.
    //
    public RelayCommand LoadProjectCommand
    {
      get { return _loadProjectCommand ?? (_loadProjectCommand = new RelayCommand(ExecuteLoadProjectCommand)); }
    }

    //
    // Command called to import a saved system file into a new project folder.
    //
    public RelayCommand ImportProjectCommand
    {
      get { return _importProjectCommand ?? (_importProjectCommand = new RelayCommand(ExecuteImportProjectCommand)); }
    }

    /// <summary>
    /// Command that copies a system file into a new project folder, like ImportProjectCommand, but
    /// also passes the load-system label to StartDesignerProject.
    /// </summary>
    public RelayCommand LoadSystemCommand
    {
      get { return _loadSystemCommand ?? (_loadSystemCommand = new RelayCommand(ExecuteLoadSystemCommand)); }
    }

    //
    // Command called when a recently opened project is clicked.
    //
    public RelayCommand<ProjectDirViewModel> RecentProjectClickedCommand
    {
      get
      {
        // The command parameter is the clicked ProjectDirViewModel and may be null.
        return _recentProjectClickedCommand ??
               (_recentProjectClickedCommand = new RelayCommand<ProjectDirViewModel>(RecentProject_Click));
      }
    }

    public int MaxRecentProjectCount
    {
      get { return _maxRecentProjectCount; }
      set
      {
        // FilteredRecentProjects is derived from this cap, so both properties must be notified.
        _maxRecentProjectCount = value;
        OnPropertyChanged("MaxRecentProjectCount");
        OnPropertyChanged("FilteredRecentProjects");
      }
    }

    //================================================================================================
    // Private Functions
    //================================================================================================

    /*
    *
    * Populate the recent projects collection
    *
    */
    private void UpdateRecentProjects()
    {
      // Clearing first stops repeated calls from duplicating entries.
      _recentProjects.Clear();
      var recentProjects = Utilities.GetRecentProjects();

      foreach (var directory in recentProjects)
      {
        var projectDirViewModel = new ProjectDirViewModel();
        projectDirViewModel.SetModel(directory);

        // Directories with no project file are skipped, so the list can be shorter than the one
        // Utilities returns.
        if (!projectDirViewModel.HasProjectFile) continue;

        _recentProjects.Add(projectDirViewModel);
      }
    }

    private void ExecuteNewProjectCommand(object Category)
    {
      // The command parameter is ignored.
      OpenNewProject();
    }

    private void OpenNewProject()
    {
      var projectNameForm = new ProjectSelection();
      projectNameForm.Owner = System.Windows.Application.Current.MainWindow;
      projectNameForm.WindowStartupLocation = WindowStartupLocation.CenterScreen;
      // The suggested location is under the user's Documents folder, followed by a root folder and
      // a subfolder taken from the resources.
      projectNameForm.ProjectPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal),
        Resources.RecentTabViewModel_DefaultProjectRoot, Resources.RecentTabViewModel_DefaultProjectSubFolder);

      var result = projectNameForm.ShowDialog();

      // ShowDialog returns bool?, so both a null result and false cancel the flow.
      if (result != true) return;

      var projectDirectory = Path.Combine(projectNameForm.ProjectPath, projectNameForm.ProjectName);

      // An existing folder is reused only after the user answers Yes; no folder is created in that
      // case.
      if (Directory.Exists(projectDirectory))
      {
        var message = string.Format(Resources.BaseProjectsViewModel_OnProjectNameExist, projectDirectory);
        var answer = MessageBoxHelper.ShowQuestion(message, Resources.BaseProjectsViewModel_ConfirmationMessageTitle);

        if (answer != MessageBoxResult.Yes)
          return;
      }
      else
      {
        string errorMessage;
        // A failure is reported through a non-empty errorMessage rather than an exception.
        FileHelper.SafeCreateFolder(projectDirectory, out errorMessage);

        if (!string.IsNullOrEmpty(errorMessage))
        {
          MessageBoxHelper.ShowError(errorMessage, Resources.BaseProjectsViewModel_ErrorTitle);
          // Reopens the dialog from scratch with the default path, so the user can choose another
          // name. Each failure adds one call level until the user succeeds or cancels.
          OpenNewProject();
          return;
        }
      }

      // Passes the project file name from the resources and the new-project label along with the
      // folder.
      StartDesignerProject(projectDirectory, Resources.ProjectDirViewModel_ProjectFileName,
        Resources.RecentTabViewModel_NewProject);
    }

    private void ExecuteImportProjectCommand(object Category)
    {
      OpenImportSystem();
    }

    private void OpenLoadProject()
    {
      using (var dialog = new FolderBrowserDialog())
      {
        dialog.SelectedPath = Utilities.DefaultProjectFolder;
        dialog.Description = Resources.BaseProjectsViewModel_SelectProjectFolderDescription;

        if (dialog.ShowDialog() != DialogResult.OK) return;

        // Only folders that already contain a project file are accepted; any other folder shows an
        // error and starts nothing.
        if (ProjectUtilities.ContainsProjectFile(dialog.SelectedPath))
        {
          StartDesignerProject(dialog.SelectedPath);
        }
        else
        {
          MessageBoxHelper.ShowError(Resources.BaseProjectsViewModel_SelectProjectFolder,
            Resources.BaseProjectsViewModel_SelectProjectFolderTitle);
        }
      }
    }

    private void ExecuteLoadProjectCommand(object Category)
    {
      OpenLoadProject();
    }

    //
    // Let the user confirm or change the name and the location of the project to create.
    //
    private bool SelectProjectLocation(ref string projectName, ref string projectDirectory)
    {
      // Returns false and leaves both ref values unchanged on cancel. On OK, it reads the results
      // straight from the form's text boxes; the path box starts at DefaultProjectFolder.
      var projectNameForm = new ProjectSelection();
      projectNameForm.ProjectName = projectName;
      projectNameForm.ProjectPathTextBox.Text = Utilities.DefaultProjectFolder;

      var result = projectNameForm.ShowDialog();

      if (result != true) return false;

      projectName = projectNameForm.ProjectNameTextBox.Text;
      projectDirectory = projectNameForm.ProjectPathTextBox.Text;
      return true;
    }

    private void OpenImportSystem()
    {
      try
      {
        var fileDialog = new Microsoft.Win32.OpenFileDialog();
        fileDialog.InitialDirectory = Utilities.DefaultProjectFolder;
        fileDialog.DefaultExt = Resources.BaseProjectsViewModel_LoadSystem_DefaultExt;
        fileDialog.Filter = Resources.BaseProjectsViewModel_LoadSystem_Filter;
        fileDialog.Multiselect = false;

        if (fileDialog.ShowDialog() != true) return;

        var fileName = fileDialog.SafeFileName;
        // The project name is the file name cut at the last case-insensitive match of the default
        // extension. If the extension does not occur, LastIndexOf returns -1 and Substring throws,
        // and the catch below reports the exception as a warning.
        var projectName = fileName.Substring(0,
          fileName.LastIndexOf(Resources.BaseProjectsViewModel_LoadSystem_DefaultExt, StringComparison.OrdinalIgnoreCase));
        var projectDirectory = Utilities.DefaultProjectFolder;

        if (!SelectProjectLocation(ref projectName, ref projectDirectory)) return;

        var targetFolder = Path.Combine(projectDirectory, projectName);

        // Same rule as OpenNewProject: create a missing folder, or ask for confirmation before
        // reusing an existing one.
        if (!Directory.Exists(targetFolder))
        {
          string creationError;
          FileHelper.SafeCreateFolder(targetFolder, out creationError);

          if (!string.IsNullOrEmpty(creationError))
          {
            MessageBoxHelper.ShowError(creationError, Resources.BaseProjectsViewModel_ErrorTitle);
            // Restarts the whole import, file dialog included, after a creation error.
            OpenImportSystem();
            return;
          }
        }
        else if (MessageBoxHelper.ShowQuestion(
                   string.Format(Resources.BaseProjectsViewModel_OnProjectNameExist, targetFolder),
                   Resources.BaseProjectsViewModel_ConfirmationMessageTitle) != MessageBoxResult.Yes)
        {
          return;
        }

        // Passes the target folder and the full path of the chosen system file, with no label
        // argument.
        StartDesignerProject(targetFolder, fileDialog.FileName);
      }
      catch (Exception e)
      {
        // Any exception thrown by the dialogs, the name parsing or StartDesignerProject ends here
        // and is shown as a warning.
        MessageBoxHelper.ShowError(e.Message, Resources.BaseProjectsViewModel_WarningTitle);
      }
    }

    private void OpenLoadSystem()
    {
      try
      {
        var openFileDialog = new Microsoft.Win32.OpenFileDialog();
        openFileDialog.InitialDirectory = Utilities.DefaultProjectFolder;
        openFileDialog.DefaultExt = Resources.BaseProjectsViewModel_LoadSystem_DefaultExt;
        openFileDialog.Filter = Resources.BaseProjectsViewModel_LoadSystem_Filter;
        openFileDialog.Multiselect = false; // Don't allow multiple selections on load

        var result = openFileDialog.ShowDialog();

        // GetValueOrDefault treats a null dialog result as a cancel.
        if (!result.GetValueOrDefault()) return;

        var projectName = openFileDialog.SafeFileName.Substring(0,
          openFileDialog.SafeFileName.LastIndexOf(Resources.BaseProjectsViewModel_LoadSystem_DefaultExt,
            StringComparison.OrdinalIgnoreCase));
        // The same name derivation as the import flow; a file name without the default extension
        // throws into the catch below.
        var projectDirectory = Utilities.DefaultProjectFolder;

        if (!SelectProjectLocation(ref projectName, ref projectDirectory)) return;

        var projectFolder = Path.Combine(projectDirectory, projectName);

        if (Directory.Exists(projectFolder))
        {
          var message = string.Format(Resources.BaseProjectsViewModel_OnProjectNameExist, projectFolder);
          var answer = MessageBoxHelper.ShowQuestion(message, Resources.BaseProjectsViewModel_ConfirmationMessageTitle);

          if (answer != MessageBoxResult.Yes)
            return;
        }
        else
        {
          // Declares the error string inline; a non-empty value signals that creation failed.
          FileHelper.SafeCreateFolder(projectFolder, out string errorMessage);

          if (!string.IsNullOrEmpty(errorMessage))
          {
            MessageBoxHelper.ShowError(errorMessage, Resources.BaseProjectsViewModel_ErrorTitle);
            // Restarts the load-system flow from the file dialog.
            OpenLoadSystem();
            return;
          }
        }

        // The combined path is the same as projectFolder. The third argument marks this as a
        // load-system start rather than a plain import.
        StartDesignerProject(Path.Combine(projectDirectory, projectName), openFileDialog.FileName,
          Resources.BaseProjectsViewModel_LoadSystem);
      }
      catch (Exception e)
      {
        MessageBoxHelper.ShowError(e.Message, Resources.BaseProjectsViewModel_WarningTitle);
      }
    }

    private void ExecuteLoadSystemCommand(object Category)
    {
      OpenLoadSystem();
    }

    private void RecentProject_Click(ProjectDirViewModel recentProjectViewModel)
    {
      // A null parameter is ignored, so nothing opens.
      if (recentProjectViewModel != null)
      {
        OpenRecentProject(recentProjectViewModel.Model);
      }
    }

    /*
    *
    * Open the recent project
    *
    */
    private void OpenRecentProject(DirectoryInfo selectedDirectory)
    {
      if (selectedDirectory == null) return;

      // Checked again at click time because the folder or its project file may have been removed
      // since the list was built.
      if (ProjectUtilities.ContainsProjectFile(selectedDirectory.FullName))
      {
        StartDesignerProject(selectedDirectory.FullName);
      }
      else
      {
        MessageBoxHelper.ShowError(
          string.Format(Resources.RecentTabViewModel_OpenRecentProject_ProjectDirNotFound,
            selectedDirectory.FullName),
          Resources.RecentTabViewModel_OpenRecentProject_OpenProjectErrorTitle);
      }
    }

    private void SubCollectionChanged(object sender,
      NotifyCollectionChangedEventArgs e)
    {
      // Recomputed on every collection change, so adds, removes and clears all update the flag and
      // the filtered view.
      ContainsRecentProject = RecentProjects.Count > 0;
      OnPropertyChanged("FilteredRecentProjects");
    }
  }
}
