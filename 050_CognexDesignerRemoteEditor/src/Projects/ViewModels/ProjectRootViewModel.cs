/*
 * View model for one root folder of a project tree. It lets the user delete, copy, cut, paste and
 * drag-drop whole projects between URIs that IsFtp accepts and local folders. The command bindings
 * and relay commands built in the constructor route to private handlers. Copy and cut build a data
 * object that holds the selected projects' URIs and, as a file drop list, temp-folder downloads of
 * those projects. Drop and paste read that data back and pass each item through CopyOrMoveUri.
 * SelectedProjects is assigned from outside and read by every clipboard and delete action.
 * Selecting a project in one root clears the selection in the other roots of
 * FileSystem.RootFolders.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Cognex.Designer.Remote.Internal;
using Cognex.Designer.UI.Utils;
using MessageBoxResult = System.Windows.MessageBoxResult;
using Cognex.Designer.Remote.Editor.Projects.Helpers;

namespace Cognex.Designer.Remote.Editor.Projects.ViewModels
{
    using Diagnostics.Logging;
    using Resources = Cognex.Designer.Remote.Editor.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

    [SuppressMessage(
        "StyleCop.CSharp.ReadabilityRules",
        "SA1126:PrefixCallsCorrectly",
        Justification = "Easier to read this way.")]
    public class ProjectRootViewModel : ControllerItemViewModel
    {
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(ProjectRootViewModel));
        private readonly CommandBindingCollection commandBindings;
        private readonly ObservableCollection<ControllerItemViewModel> projects;
        private readonly RelayCommand<IDataObject> dropCommand;
        private readonly RelayCommand<DragDropBehavior.DragEnterOverExitArgs> dragEnterCommand;
        private readonly RelayCommand<Action<IDataObject>> getCopyDataCommand;
        private readonly ICommand pasteCommand;
        /// <summary>
        /// Single selection; the setter keeps at most one root with a non-null value across
        /// FileSystem.RootFolders.
        /// </summary>
        private ProjectViewModel selectedProject;
        /// <summary>
        /// Multi-selection list assigned from outside; it is stored by reference and enumerated by
        /// delete, copy, cut and drag-start.
        /// </summary>
        private IList selectedProjects;

        public ProjectRootViewModel()
        {
            // Delete, Copy and Cut are always enabled, even with an empty selection; those
            // handlers return early or show an error instead. Paste is enabled only while the
            // clipboard holds a file drop list, which the data objects from CreateCopyDataObject
            // always include.
            this.commandBindings = new CommandBindingCollection
            {
                new CommandBinding(ApplicationCommands.Delete, this.OnDeleteProject, (sender, args) => { args.CanExecute = true; }),
                new CommandBinding(ApplicationCommands.Copy, this.OnCopyProject, (sender, args) => { args.CanExecute = true; }),
                new CommandBinding(ApplicationCommands.Cut, this.OnCutProject, (sender, args) => { args.CanExecute = true; }),
                new CommandBinding(ApplicationCommands.Paste, this.OnPasteProject, (sender, args) => { args.CanExecute = Clipboard.ContainsFileDropList(); }),
            };
            this.dropCommand = new RelayCommand<IDataObject>(this.DropCommandPerformed);
            this.dragEnterCommand = new RelayCommand<DragDropBehavior.DragEnterOverExitArgs>(this.DragEnterCommandPerformed);
            this.getCopyDataCommand = new RelayCommand<Action<IDataObject>>(this.GetCopyDataCommandPerformed);
            // Only the object overload of DropCommandPerformed converts to Action<object>, so this
            // command ignores its parameter and pastes whatever the clipboard currently holds.
            this.pasteCommand = new RelayCommand<object>(this.DropCommandPerformed, o => Clipboard.ContainsFileDropList());
            this.projects = new ObservableCollection<ControllerItemViewModel>();
        }

        public CommandBindingCollection CommandBindings
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.commandBindings; }
        }

        public ObservableCollection<ControllerItemViewModel> Projects
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.projects; }
        }

        public RelayCommand<IDataObject> DropCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.dropCommand; }
        }

        public RelayCommand<DragDropBehavior.DragEnterOverExitArgs> DragEnterCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.dragEnterCommand; }
        }

        public RelayCommand<Action<IDataObject>> GetCopyDataCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.getCopyDataCommand; }
        }

        public ICommand PasteCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.pasteCommand; }
        }

        public ProjectViewModel SelectedProject
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.selectedProject; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Only a non-null value clears the other roots. Their setters then receive null
                // and skip this loop, so the cascade stops after one level. Every entry in
                // RootFolders must be a ProjectRootViewModel or the foreach cast throws, and
                // FileSystem must be non-null on this path.
                this.selectedProject = value;
                if (this.selectedProject != null)
                {
                    foreach (ProjectRootViewModel root in this.FileSystem.RootFolders)
                    {
                        if (root == this)
                        {
                            continue;
                        }

                        root.SelectedProject = null;
                    }
                }

                // The change notification comes first, then FileSystem.NotifySelectionChanged.
                // That second call is skipped when FileSystem is null.
                this.OnPropertyChanged(nameof(this.SelectedProject));
                this.NotifyFileSystemSelectionChanged();
            }
        }

        public IList SelectedProjects
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.selectedProjects; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Only the field is updated and PropertyChanged is raised; the file system is not
                // told, unlike the single selection.
                this.selectedProjects = value;
                this.OnPropertyChanged(nameof(this.SelectedProjects));
            }
        }

        /// <summary>
        /// Performs the drag enter command.
        /// </summary>
        /// <param name="args">The required arguments.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DragEnterCommandPerformed(DragDropBehavior.DragEnterOverExitArgs args)
        {
            // Uses the same acceptance test as the real drop, so the drag feedback matches what
            // PerformDropCommandInternal will accept. The callback is optional.
            bool canCopyOrMove = this.CanCopyOrMoveData(args.Ido);

            if (args.CanDropHandler != null)
            {
                args.CanDropHandler(canCopyOrMove);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DropCommandPerformed(object args)
        {
            // The parameter is ignored. The paste command always drops the current clipboard
            // contents.
            this.PerformDropCommand(Clipboard.GetDataObject());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DropCommandPerformed(IDataObject args)
        {
            this.PerformDropCommand(args);
        }

        /// <summary>
        /// Shows the wait cursor for the whole transfer, including overwrite prompts, downloads and
        /// uploads. The finally block restores the default cursor even when an exception escapes.
        /// The result becomes e.Handled in OnPasteProject.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool PerformDropCommand(IDataObject args)
        {
            bool returnValue = false;
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                returnValue = this.PerformDropCommandInternal(args);
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }

            return returnValue;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool PerformDropCommandInternal(IDataObject args)
        {
            bool returnValue;
            // The gate also accepts a data object that carries only a single Uri. Such data
            // matches neither branch below, so the method returns false.
            if (!this.CanCopyOrMoveData(args))
            {
                return false;
            }

            try
            {
                returnValue = false;

                // The presence of this format, not its value, marks a cut.
                // CreateCopyDataObject(true) adds it.
                bool shouldMove = args.GetDataPresent(Resources.MoveQuestionChoice);

                // List<Uri> is checked before FileDrop. Data made by this class carries both
                // formats, so it is transferred from the original URIs and not from the temp
                // downloads. Because `&=` does not short-circuit, every item is still attempted
                // after one fails, and the result is true only if all of them succeed.
                if (args.GetDataPresent(typeof(List<Uri>)))
                {
                    returnValue = true;
                    List<Uri> dropData = args.GetData(typeof(List<Uri>)) as List<Uri>;
                    foreach (Uri d in dropData)
                    {
                        returnValue &= this.CopyOrMoveUri(d, this.FullPath, shouldMove);
                    }
                }
                else if (args.GetDataPresent(DataFormats.FileDrop))
                {
                    // Copying files to the remote controller.
                    DragDropEffects preferredEffect = DragDropBehavior.GetPreferredDropEffect(args);

                    returnValue = true;
                    foreach (string localFile in (string[])args.GetData(DataFormats.FileDrop))
                    {
                        Uri src = new Uri(localFile);
                        returnValue &= this.CopyOrMoveUri(src, this.FullPath, shouldMove);

                        // returnValue is cumulative, so once one item fails, no later source is
                        // deleted even if its own copy worked. A failed delete is only logged and
                        // does not change the result.
                        if (returnValue && preferredEffect == DragDropEffects.Move)
                        {
                            try
                            {
                                if (File.Exists(localFile))
                                    File.Delete(localFile);
                                else
                                    Directory.Delete(localFile, true);
                            }
                            catch (Exception ex)
                            {
                                Logger.Error(Resources.UnableToDeleteFolder, ex);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception from the dialogs, file system or transfers is logged, and the
                // result is then set to true. A failed paste is therefore still reported as
                // handled.
                Logger.Error(Resources.UNABLETOPUBLISH, ex);
                returnValue = true;
            }

            return returnValue;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CanCopyOrMoveData(IDataObject args)
        {
            bool returnValue = false;

            try
            {
                // Exceptions thrown by the data object while it is queried count as "cannot drop".
                // A null data object gives false.
                returnValue = args != null && (args.GetDataPresent(DataFormats.FileDrop) || args.GetDataPresent(typeof(Uri)));
            }
            catch (Exception ex)
            {
                Logger.Error("CanCopyData(IDataObject)", ex);
            }

            return returnValue;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CopyOrMoveUri(Uri src, Uri dest, bool shouldMove)
        {
            // Both URIs are required; a null argument throws ArgumentNullException.
            if (src == null || dest == null)
            {
                throw new ArgumentNullException();
            }

            if (dest.IsBaseOf(src))
            {
                return true;
            }

            Uri target = null;

            if (dest.IsFtp())
            {
                target = new Uri(dest, src.GetProjectName());
                if (src == target)
                {
                    return true;
                }

                // If a project with this name already exists remotely, the user must answer Yes or
                // the item is skipped with false. The user is never asked when the target is
                // absent.
                if (this.FileSystem.Exists(target) && MessageBoxHelper.ShowWarningQuestion(
                    string.Format(Resources.ProjectAlreadyExistsOverwritePromptFormatString, target.LocalPath),
                    Resources.OverwriteWarning) != MessageBoxResult.Yes)
                {
                    return false;
                }
            }

            // This is the same overwrite prompt for a local destination. On Yes, CopyUriDataHelper
            // deletes the existing folder before copying.
            if (UriExtensions.IsFile(dest) && Directory.Exists(Path.Combine(dest.LocalPath, src.GetProjectName())))
            {
                if (MessageBoxHelper.ShowWarningQuestion(
                    string.Format(Resources.ProjectAlreadyExistsOverwritePromptFormatString, Path.Combine(dest.LocalPath, src.GetProjectName())),
                    Resources.OverwriteWarning) != MessageBoxResult.Yes)
                {
                    return false;
                }
            }

            bool shouldDeleteLocalCopy = false;
            string localDest = string.Empty;
            string projectName = src.GetProjectName();
            // The source is first staged as a local path. An FTP source is downloaded into the
            // shared temp ProjForPublish folder and marked for cleanup. A local source is used in
            // place.
            if (src.IsFtp())
            {
                localDest = Path.Combine(Path.GetTempPath(), "ProjForPublish", projectName);
                shouldDeleteLocalCopy = true;
                this.FileSystem.DownloadTree(src, localDest);
            }
            else if (UriExtensions.IsFile(src))
            {
                localDest = src.LocalPath;
                // Trailing separators are trimmed so that FileInfo and Path.GetFileName yield the
                // folder name. Example: C:\P\A\ becomes C:\P\A, whose file name is A.
                localDest = localDest.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            }

            if (dest.IsFtp())
            {
                // A single file is put inside a new directory named after the project, at
                // target/fileName. A directory is uploaded as a whole tree to dest plus the
                // project name. Anything else throws FileNotFoundException.
                FileInfo fileInfo = new FileInfo(localDest);
                if (fileInfo.Exists)
                {
                    this.FileSystem.MakeDirectory(target);
                    Uri targetFile = new Uri(target.AbsoluteUri + "/" + fileInfo.Name);
                    this.FileSystem.UploadFile(localDest, targetFile);
                }
                else if (Directory.Exists(localDest))
                {
                    this.FileSystem.UploadTree(localDest, new Uri(dest, projectName));
                }
                else
                {
                    throw new FileNotFoundException(Resources.UnableToLocateFileOrFolder, localDest);
                }
            }
            else if (UriExtensions.IsFile(dest))
            {
                // A local destination gets a recursive copy of the staged folder into dest\<folder
                // name>.
                this.CopyUriDataHelper(localDest, dest.LocalPath);
            }

            // Only a move between different hosts asks FileSystem.OnRefreshOtherFileSystem about
            // the source. For file URIs the host is empty.
            if (shouldMove && src.Host != dest.Host)
            {
                this.FileSystem.OnRefreshOtherFileSystem(src);
            }

            try
            {
                // Cleanup of the temp download runs only for FTP sources. A failure is logged at
                // debug level and never fails the transfer.
                if (shouldDeleteLocalCopy)
                {
                    Directory.Delete(localDest, true);
                }
            }
            catch (Exception ex)
            {
                Logger.DebugException("MoveFileOrPath(Uri, Uri)", ex);
            }

            // A move removes the source only after the copy has finished. A failed removal is only
            // logged, and the method still returns true.
            if (shouldMove)
            {
                try
                {
                    if (src.IsFtp())
                    {
                        this.FileSystem.Delete(src);
                    }
                    else if (UriExtensions.IsFile(src))
                    {
                        if (File.Exists(src.LocalPath))
                            File.Delete(src.LocalPath);
                        else
                            Directory.Delete(src.LocalPath, true);
                    }
                }
                catch (Exception ex)
                {
                    Logger.DebugException("MoveFileOrPath(Uri, Uri)", ex);
                }
            }

            // The refresh is started on the thread pool and not awaited. The cast picks the
            // Func<Task> overload of Task.Run, which unwraps the async refresh.
            Task.Run((Func<Task>) this.FileSystem.Refresh);
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CopyUriDataHelper(string src, string dest)
        {
            // The copy lands in dest\<last segment of src>. Any existing folder there is deleted
            // first, which keeps this safe to rerun. It also means the overwrite the user just
            // confirmed replaces the folder instead of merging into it.
            string d = Path.Combine(dest, Path.GetFileName(src));

            if (Directory.Exists(d))
            {
                Directory.Delete(d, true);
            }

            Directory.CreateDirectory(d);

            foreach (string fileName in Directory.GetFiles(src))
            {
                string name = Path.GetFileName(fileName);
                if (!string.IsNullOrEmpty(name))
                {
                    File.Copy(fileName, Path.Combine(d, name));
                }
            }

            // Each subfolder recurses with d as its parent, so the whole tree is rebuilt under d.
            foreach (string subdir in Directory.GetDirectories(src))
            {
                this.CopyUriDataHelper(subdir, d);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void NotifyFileSystemSelectionChanged()
        {
            this.FileSystem?.NotifySelectionChanged();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeleteSelectedProjects()
        {
            try
            {
                // This builds the name list for the prompt: the first name follows a newline and
                // each later one follows a comma and a newline. For A and B that gives "\nA,\nB".
                // Items that are not ProjectViewModel add an empty name. If SelectedProjects is
                // null, the exception is caught below and shown as an error.
                StringBuilder projects = new StringBuilder();
                bool first = true;
                foreach (object o in this.SelectedProjects)
                {
                    if (first)
                    {
                        first = false;
                        projects.Append(Environment.NewLine);
                    }
                    else
                    {
                        projects.Append("," + Environment.NewLine);
                    }

                    projects.Append((o as ProjectViewModel)?.DisplayName);
                }

                if (MessageBoxHelper.ShowWarningQuestion(
                    string.Format(Resources.PromptToDeleteProjectFormatString, projects.ToString()), Resources.CONFIRMDELETION) == MessageBoxResult.Yes)
                {
                    // Deletion happens only after Yes. Each project's remote path is deleted in
                    // turn, and one refresh follows all of them. A failure partway through leaves
                    // the earlier deletions in place and reports the error.
                    foreach (object o in this.SelectedProjects)
                    {
                        if (o is ProjectViewModel projectItem)
                        {
                            this.FileSystem.Delete(projectItem.FullPath);
                        }
                    }

                    Task.Run((Func<Task>) this.FileSystem.Refresh);
                }
            }
            catch (Exception ex)
            {
                MessageBoxHelper.ShowError(ex.Message, Resources.Error);
                Logger.Error(Resources.NOPROJECTSELECTED, ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CutSelectedProjects()
        {
            // Cut is a copy that adds the move marker. Nothing is removed until the paste, where
            // CopyOrMoveUri deletes the source. The clipboard is left unchanged when there is
            // nothing to copy.
            IDataObject data = this.CreateCopyDataObject(true);
            if (data != null)
            {
                Clipboard.SetDataObject(data);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CopySelectedProjects()
        {
            try
            {
                IDataObject returnValue = this.CreateCopyDataObject();
                if (returnValue != null)
                {
                    Clipboard.SetDataObject(returnValue);
                }
            }
            catch (Exception ex)
            {
                Logger.Error("GetUriCopyDataCommandPerformed(Action<IDataObject>)", ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetCopyDataCommandPerformed(Action<IDataObject> args)
        {
            if (args == null)
            {
                return;
            }

            // Used when a drag starts. The callback receives the data object and must finish with
            // the temp folders before it returns, because the folders listed in FileDrop are
            // deleted right after. Clipboard copies, by contrast, leave their temp folders in
            // place.
            IDataObject returnValue = this.CreateCopyDataObject();
            if (returnValue == null)
            {
                return;
            }

            args.Invoke(returnValue);

            string[] filePath = returnValue.GetData(DataFormats.FileDrop) as string[];
            if (filePath != null)
            {
                foreach (string f in filePath)
                {
                    if (Directory.Exists(f))
                    {
                        Directory.Delete(f, true);
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private IDataObject CreateCopyDataObject(bool shouldMove = false)
        {
            List<Uri> uriList;
            DataObject data;
            // Null is returned when the selection is null, empty, or holds no ProjectViewModel.
            // Callers treat null as "nothing to copy".
            if (this.SelectedProjects != null && this.SelectedProjects.Count != 0)
            {
                uriList = new List<Uri>();

                foreach (object o in this.SelectedProjects)
                {
                    if (o is ProjectViewModel projectItem)
                    {
                        uriList.Add(projectItem.FullPath);
                    }
                }

                if (uriList.Count == 0)
                {
                    return null;
                }

                // List<Uri> is the primary format. It lets PerformDropCommandInternal copy
                // server-side from the original URIs.
                data = new DataObject(typeof(List<Uri>), uriList);

                if (shouldMove)
                {
                    data.SetData(Resources.MoveQuestionChoice, true);
                }

                List<string> localFolders = new List<string>();
                foreach (Uri uri in uriList)
                {
                    // Each project is downloaded to the system temp ProjForPublish\<project name>
                    // folder, after any old copy is deleted, so that other applications receive
                    // real folders through FileDrop. Two selected projects with the same name
                    // share one folder, and the later download replaces the earlier one.
                    string localFolder = Path.Combine(Path.GetTempPath(), "ProjForPublish", uri.GetProjectName());
                    try
                    {
                        if (Directory.Exists(localFolder))
                        {
                            Directory.Delete(localFolder, true);
                        }

                        this.FileSystem.DownloadTree(uri, localFolder);
                        localFolders.Add(localFolder);
                    }
                    catch (Exception ex)
                    {
                        // One failed download cancels the whole operation with an error box.
                        // Folders already downloaded for earlier URIs stay in temp.
                        Logger.Error("CreateCopyDataObject(bool)", ex);
                        MessageBoxHelper.ShowError(ex.Message, Resources.Error);
                        return null;
                    }
                }

                data.SetData(DataFormats.FileDrop, localFolders.ToArray());
            }
            else
            {
                return null;
            }

            return data;        
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDeleteProject(object sender, ExecutedRoutedEventArgs e)
        {
            this.DeleteSelectedProjects();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCopyProject(object sender, ExecutedRoutedEventArgs e)
        {
            this.CopySelectedProjects();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCutProject(object sender, ExecutedRoutedEventArgs e)
        {
            this.CutSelectedProjects();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPasteProject(object sender, ExecutedRoutedEventArgs e)
        {
            // Handled is true only when every item was transferred, or when an exception was
            // caught in PerformDropCommandInternal.
            e.Handled = this.PerformDropCommand(Clipboard.GetDataObject());
        }
    }
}
