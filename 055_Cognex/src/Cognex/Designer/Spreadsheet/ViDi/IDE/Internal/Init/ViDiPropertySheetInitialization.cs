/*
 * Builds the edit dialogs for ViDi spreadsheet functions, and shows the stream-selection dialog
 * when asked to handle that view model. Each dialog factory first assembles a shared configuration
 * from the generic property sheet settings, a tool API bound to the socket sheet's property sheet
 * resource node, and the workspace provider and synchronizer from the service locator. It then
 * creates the matching view model and blocks until that view model's initialization finishes. Only
 * the property sheet dialog can start from a workspace file named in the dialog options.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Spreadsheet.ViDi.IDE.PropertySheet;
using Cognex.Designer.UI.Utils;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.ViewModels;
using Cognex.InSight.Controls.Wpf;
using Cognex.Designer.Spreadsheet.ViDi.PropertySheet;
using Cognex.Designer.Utils;
using Cognex.ServiceLocator;
using System;
using System.Composition;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Interop;

namespace Cognex.Designer.Spreadsheet.ViDi.IDE.Internal.Init
{
  [Export(typeof(IInitialization))]
  [Export(typeof(IViewModelHandler))]
  public class ViDiPropertySheetInitialization : IInitialization, IViewModelHandler
  {
    [ImportingConstructor]
    public ViDiPropertySheetInitialization(ViDiLibraryInitialization unused)
    {
    }

    internal static ViDiPropertySheetConfiguration CreateConfiguration(FunctionEditDialogCreateParams c)
    {
      PropertySheetConfiguration propertySheetConfiguration = PropertySheetFactory.CreateConfiguration(c);

      // The casts require the InSight socket and its sheet to be the Solmetor types, and any other
      // type throws InvalidCastException.
      var socket = (Cognex.InSight.Internal.SolmetorCogSocket)c.InSight.CogSocket;
      ViDiToolApi toolApi = new ViDiToolApi((Cognex.InSight.ResourceNode)((Cognex.InSight.SolmetorCogSocketSheet)socket.Sheet).PropertySheetResourceNode);

      IViDiWorkspaceManagementProvider viDiWorkspaceProvider = Locator.Current.GetInstance<IViDiWorkspaceManagementProvider>();

      IViDiWorkspaceSynchronizer viDiWorkspaceSynchronizer = Locator.Current.GetInstance<IViDiWorkspaceSynchronizer>();

      return new ViDiPropertySheetConfiguration(propertySheetConfiguration, toolApi, viDiWorkspaceProvider, viDiWorkspaceSynchronizer);
    }

    internal static ViDiDialog CreatePropertySheetDialog(FunctionEditDialogCreateParams c)
    {
      ViDiViewModel r = new ViDiViewModel(CreateConfiguration(c));
      FileInfo workspaceFile = GetWorkspacePath(c);

      if (workspaceFile != null)
      {
        // Broadcast watching on the display's dialog provider lasts only while the workspace file
        // initializes. The display must be a SolmetorInSightDisplay, or the cast throws.
        using (ViewModelBroadcastHandler.WatchForBroadcasts(((SolmetorInSightDisplay)c.Display).DialogProvider, r.Broadcaster))
          Task.Run(async () => await r.Initialize(workspaceFile)).Wait();
      }
      else
      {
        // Task.Run runs the async initialization off the caller's synchronization context, and
        // Wait blocks the caller until it finishes, wrapping any failure in an AggregateException.
        Task.Run(async () => await r.InitializeAsync()).Wait();
      }

      // A view model that already completed during initialization yields null instead of a dialog,
      // so callers must handle a missing dialog.
      return !r.HasCompleted ? new ViDiDialog(r) : null;
    }

    internal static ViDiDialog CreateReadDialog(FunctionEditDialogCreateParams c)
    {
      ViDiReadViewModel viDiReadViewModel = new ViDiReadViewModel(CreateConfiguration(c));
      Task.Run(async () => await viDiReadViewModel.InitializeAsync()).Wait();
      return new ViDiDialog(viDiReadViewModel);
    }

    internal static ViDiDialog ViDiCheckDialogShow(FunctionEditDialogCreateParams c)
    {
      ViDiCheckViewModel viDiCheckViewModel = new ViDiCheckViewModel(CreateConfiguration(c));
      Task.Run(async () => await viDiCheckViewModel.InitializeAsync()).Wait();
      return new ViDiDialog(viDiCheckViewModel);
    }

    internal static ViDiDialog CreateDetectDialog(FunctionEditDialogCreateParams c)
    {
      ViDiDetectViewModel viDiDetectViewModel = new ViDiDetectViewModel(CreateConfiguration(c));
      Task.Run(async () => await viDiDetectViewModel.InitializeAsync()).Wait();
      return new ViDiDialog(viDiDetectViewModel);
    }

    internal static ViDiDialog CreateClassifyDialog(FunctionEditDialogCreateParams c)
    {
      ViDiClassifyViewModel viDiClassifyViewModel = new ViDiClassifyViewModel(CreateConfiguration(c));
      Task.Run(async () => await viDiClassifyViewModel.InitializeAsync()).Wait();
      return new ViDiDialog(viDiClassifyViewModel);
    }

    private static FileInfo GetWorkspacePath(FunctionEditDialogCreateParams c)
    {
      if (c.Options == null)
        return (FileInfo) null;
      
      object val;
      // Missing options or a missing key both give null, which sends CreatePropertySheetDialog
      // down the InitializeAsync path.
      if (!c.Options.TryGetValue(ViDiTrainByImageToolUIIntermediateProperties.WorkspaceFile, out val))
        return (FileInfo) null;
      
      string str = val as string;
      // Non-string and empty values also give null. The file's existence is not checked here.
      return str == null || string.IsNullOrEmpty(str) ? null : new FileInfo(str);
    }

    /// <summary>
    /// Returns false for any view model other than StreamSelectionViewModel, leaving it unhandled
    /// here, and returns true once the modal ViDi dialog has been shown for it.
    /// </summary>
    bool IViewModelHandler.TryHandle(IDialogProvider dialogProvider, BaseViewModel viewModel)
    {
      StreamSelectionViewModel viewModel1 = viewModel as StreamSelectionViewModel;
      if (viewModel1 == null)
        return false;

      ViDiStreamSelectionDialog streamSelectionDialog = new ViDiStreamSelectionDialog(viewModel1);
      dialogProvider.ShowModalWindow((Window) streamSelectionDialog);
      return true;
    }
  }
}
