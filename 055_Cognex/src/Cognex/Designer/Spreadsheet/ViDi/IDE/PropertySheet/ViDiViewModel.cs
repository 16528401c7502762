/*
 * Prepares the property sheet for this cell and its training workspace, with every step run inside
 * a progress operation that ends when the method returns. InitializeAsync initializes the base
 * sheet and resolves WorkspaceName. It then either deploys an existing workspace, flags a
 * runtime-only one, or creates an empty workspace and deploys it. Initialize instead imports a
 * workspace file, keeps one chosen stream under the default training stream name, and then deploys
 * or cancels.
 */
using Cognex.Common.Commands;
using Cognex.Designer.Spreadsheet.Framework.Shared;
using Cognex.Designer.Spreadsheet.ViDi.Editor;
using Cognex.Designer.Spreadsheet.ViDi.IDE.Properties;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils.Operations;
using Cognex.Diagnostics.Logging;
using Cognex.InSight.Controls.ViewModels;
using Cognex.InSight.Controls.ViewModels.Common;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using ViDi2.Training;

namespace Cognex.Designer.Spreadsheet.ViDi.IDE.PropertySheet
{
  public class ViDiViewModel : ViDiViewModelBase
  {
    public override string Name => Resources.ViDiCellEditor_PropertySheetTitle;

    /// <summary>
    /// Order matters: the base sheet and WorkspaceName must be set up before the existence checks
    /// below read WorkspaceName.
    /// </summary>
    public override async Task InitializeAsync()
    {
      using ((ITopLevelProgressableOperation) this.StandardPropertySheetViewModel.OperationProgressManager.StartOperation(Resources.NAME_ViDi_PreloadingWorkspacesAndCameras))
      {
        await ((TopLevelViewModel) this.StandardPropertySheetViewModel).InitializeAsync();
        await this.InitializeWorkspaceName();
        if (this.DoesWorkspaceExist(this.WorkspaceName))
        {
          ViDiViewModelBase.Log.Info("Workspace already exists: " + this.WorkspaceName);
          await this.Deploy();
        }
        else if (!this.WorkspaceManagementProvider.DoesTrainingWorkspaceExist(this.WorkspaceName) && ((IViDiWorkspaceManagementProvider) this.WorkspaceManagementProvider).GetRuntimeWorkspace(this.WorkspaceName).Exists)
        {
          // Reached when DoesWorkspaceExist is false, no training workspace has this name, but the
          // runtime workspace exists; nothing is deployed in this case.
          this.IsRuntimeOnlyWorkspace = true;
        }
        else if (this.InitializeEmptyWorkspace())
        {
          // Deploys only when InitializeEmptyWorkspace reports success; on false the sheet is left
          // without a deployed workspace.
          await this.Deploy();
        }
        // Re-evaluates whether the editor can be launched, since the workspace state may have
        // changed above.
        this.LaunchVidiEditorCommand.RaiseCanExecuteChanged();
        await this.WarnUserIfNoTrainingLicense();
      }
    }

    public async Task Initialize(FileInfo fileToImport)
    {
      using ((ITopLevelProgressableOperation) this.StandardPropertySheetViewModel.OperationProgressManager.StartOperation(Resources.Importing))
      {
        await ((TopLevelViewModel) this.StandardPropertySheetViewModel).InitializeAsync();
        await this.InitializeWorkspaceName();
        bool imported;
        try
        {
          imported = await this.TryImportWorkspaceAsync(fileToImport.FullName);
        }
        catch (Exception ex1)
        {
          // Any exception from the import is logged, shown through a broadcast error dialog, and
          // treated as a failed import.
          imported = false;
          ViDiViewModelBase.Log.ErrorException(Resources.ViDiViewModel_ImportErrorTitle + ex1.Message, ex1);
          Cognex.InSight.Controls.ViewModels.Common.ErrorMessageViewModel viewModel = new Cognex.InSight.Controls.ViewModels.Common.ErrorMessageViewModel()
          {
            Exception = ex1,
            Heading = Resources.ViDiViewModel_ImportErrorTitle,
            Message = string.Format(Resources.ViDiViewModel_ImportErrorFormatMessage, (object) ex1.Message)
          };
          await this.Broadcaster.BroadcastAndWaitForCompletion((BaseCompletableViewModel) viewModel);
        }
        // A false result covers a missing training license, no stream chosen, or an exception; all
        // of these cancel the changes.
        if (imported)
          await this.Deploy();
        else
          await this.CancelChangesAsync();
      }
    }

    private async Task<bool> TryImportWorkspaceAsync(string fileName)
    {
      // Importing needs HasViDiControl; without it the error is logged and shown, and false is
      // returned before the file is opened.
      if (!this.WorkspaceManagementProvider.HasViDiControl)
      {
        ViDiViewModelBase.Log.Error(Resources.CannotImportWorkspaceWithoutTrainingLicense);
        MessageBoxHelper.ShowError(Resources.CannotImportWorkspaceWithoutTrainingLicense, Resources.NoViDiTrainingLicense);
        return false;
      }
      FileStream streamFile = (FileStream) null;
      bool imported;
      try
      {
        // FileShare.ReadWrite still lets other handles read and write the file; the stream is
        // disposed in the finally block whatever happens.
        streamFile = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
        // The Add call runs via Task.Run, so the awaiting thread is not held while the workspace
        // is read from the stream.
        IWorkspace workspaceToAdd = await Task.Run<IWorkspace>((Func<IWorkspace>) (() => ((IWorkspaceList) this.WorkspaceManagementProvider.Workspaces).Add(this.WorkspaceName, (Stream) streamFile)));
        string deployedStreamName = await this.SelectStreamAsync(fileName, workspaceToAdd);
        bool noStreamSelected = deployedStreamName == null;
        if (!noStreamSelected)
        {
          // Drops every stream except the chosen one; for example, with streams A, B and C and B
          // chosen, only B is kept and then renamed.
          foreach (string name in ((ViDi2.INameList<ViDi2.Training.IStream>) workspaceToAdd.Streams).Names)
          {
            if (name != deployedStreamName)
              ((IStreamList) workspaceToAdd.Streams).Remove(name);
          }
          ((ViDi2.INameList<ViDi2.Training.IStream>) workspaceToAdd.Streams)[deployedStreamName].Name = Resources.ViDiViewModel_DefaultTrainingStreamName;
        }
        // The name is recorded in _createdWorkspaces even when no stream was chosen, because the
        // workspace was already added.
        this._createdWorkspaces.Add(this.WorkspaceName);
        imported = !noStreamSelected;
      }
      finally
      {
        if (streamFile != null)
          ((System.IO.Stream) streamFile).Dispose();
      }
      return imported;
    }

    private async Task<string> SelectStreamAsync(string fileName, IWorkspace ws)
    {
      string name;
      // A lone stream is used without asking; otherwise a dialog shows the file name and lists the
      // streams.
      if (((ReadOnlyCollection<string>) ((ViDi2.INameList<ViDi2.Training.IStream>) ws.Streams).Names).Count == 1)
      {
        name = ((ViDi2.INameList<ViDi2.Training.IStream>) ws.Streams).Names[0];
      }
      else
      {
        StreamSelectionViewModel vm = new StreamSelectionViewModel(Path.GetFileName(fileName), ws);
        // Only an explicit true result counts as a choice; false or no result yields null, meaning
        // no stream selected.
        if (await this.Broadcaster.BroadcastAndWaitForCompletion((BaseCompletableViewModel) vm) == true)
          name = vm.SelectedStream;
        else
          name = (string) null;
      }
      return name;
    }

    /// <summary>
    /// Only forwards to the base implementation.
    /// </summary>
    protected override async Task CancelChangesAsync() => await base.CancelChangesAsync();
  }
}
