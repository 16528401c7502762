/*
 * Adds a Save As command to the File menu, enabled only in Edit mode. When run, it first applies
 * pending document changes and asks the dialog service for a target URI. It then saves the project
 * and sends the application changes to the controller while a background waiter shows a saving
 * message. A failed deployment only raises a warning, but a failed save is kept and reported in an
 * error list dialog once the waiter has been disposed.
 */
namespace Cognex.Designer.InSight.IDE.Exports.Menu
{
  using System;
  using JetBrains.Annotations;
  using System.ComponentModel;
  using System.Composition;
  using System.Runtime.CompilerServices;

  using Cognex.Designer.Core.Project;
  using Cognex.Designer.Editor.Modes;
  using Cognex.Designer.IDE.Documents;
  using Cognex.Designer.IDE.Internal;
  using Cognex.Designer.IDE.MainMenu;
  using Cognex.Designer.InSight.IDE.Properties;
  using Cognex.Designer.Remote;
  using Cognex.Designer.Remote.Editor.Projects;
  using Cognex.Designer.Themes;
  using Cognex.Designer.UI.Utils;
  using Cognex.Diagnostics.Logging;

  using Resources = Cognex.Designer.InSight.IDE.Properties.Resources;

  [Export(typeof(IMenuAction))]
  internal class SaveAsProjectAction : MenuActionBase
  {
    #region Fields

    private readonly IBackgroundWaiter _backgroundWaiter;
    private readonly IProjectDialogService _dialogService;
    private readonly IDevEnvModeProvider _modeProvider;

    private readonly IDocumentManager _documentManager;
    private readonly IProjectSource _projectSource;
    private readonly IWindowManager _windowManager;
    private readonly IDeploymentService _deploymentService;
    private readonly ILogger _logger;

    #endregion

    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="SaveAsProjectAction"/> class.
    /// </summary>
    /// <param name="modeProvider">The mode provider.</param>
    /// <param name="documentManager">The document manager.</param>
    /// <param name="projectSource">The project source.</param>
    /// <param name="waiter">The waiter.</param>
    /// <param name="dialogService">The dialog service.</param>
    /// <param name="windowManager">The window manager.</param>
    /// <param name="deploymentService">The deployment service.</param>
    [ImportingConstructor]
    public SaveAsProjectAction([NotNull]IDevEnvModeProvider modeProvider, [NotNull]IDocumentManager documentManager, [NotNull]IProjectSource projectSource, [NotNull]IBackgroundWaiter waiter,
      [NotNull]IProjectDialogService dialogService, [NotNull]IWindowManager windowManager, [NotNull]IDeploymentService deploymentService)
    {
      PutSeparatorAfterItem = true;

      DisplayName = Resources.Save_As;
      Path = Resources.Menu_File;

      Image = AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.InSight.IDE;component/Themes/Images/Save_As.png"));

      Position = 1.2;
      _modeProvider = modeProvider;
      _documentManager = documentManager;
      _projectSource = projectSource;

      _backgroundWaiter = waiter;

      _dialogService = dialogService;
      _windowManager = windowManager;

      _deploymentService = deploymentService;

      ToolTip = Resources.SaveAs;
      ActionType = ActionType.Secondary;

      _logger = LogManager.GetLogger<SaveAsProjectAction>();
    }

    #endregion

    #region Methods

    /// <summary>
    /// Saves the project file in the file specified by the user.
    /// </summary>
    /// <param name="obj">The parameter of the command</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnExecute(object obj)
    {
      // If applying unsaved changes returns false, the action stops before any dialog is shown or
      // anything is saved.
      if (!_documentManager.ApplyUnsavedChanges())
        return;

      // Holds the save failure so that the error dialog is opened only after the wait job has been
      // disposed, not while the waiter is still showing.
      Exception blockingError = null;

      Uri projectUri = _dialogService.SaveAs();

      // A null URI from the dialog ends the action without saving.
      if (projectUri == null)
        return;

      using (IDisposable waitJob = _backgroundWaiter.Wait(Resources.Saving))
      {
        try
        {
          _projectSource.Save(projectUri);

          try
          {
            // Wait blocks until the deployment task finishes and rethrows its failure here. The
            // inner catch therefore treats any deployment error as non-blocking, because the
            // project has already been saved at this point.
            _deploymentService.SendToController().Wait();
            _logger.Info("Application changes sent to controller");
          }
          catch (Exception)
          {
            // The warning appears while the waiter is still active, and the save is still treated
            // as successful.
            MessageBoxHelper.ShowWarning(Resources.SaveProject_DeploymentFailed, Resources.Warning);
          }
        }
        catch (Exception ex)
        {
          // Any exception from Save, or one that escapes the inner block, is recorded instead of
          // rethrown, so the using block still disposes the wait job.
          blockingError = ex;
        }
      }

      if (blockingError != null)
      {
        var errorDialog = new ErrorListWindow
        {
          ButtonsToUse = ErrorDialogButtons.Ok
        };

        errorDialog.Title = Resources.SaveErrors;
        errorDialog.ErrorMessage = string.Format(Resources.OneOrMoreErrorsOccurredWhileSavingPleaseReview + Resources.AndManuallyRevertToAPreviousVersionIfRequired, new object[] { });

        // The dialog lists a single item that carries the exception itself along with its message.
        errorDialog.Collection = new[] { new ErrorItem(blockingError.Message, blockingError, Resources.SaveError) };

        _windowManager.ShowCenteredDialog(errorDialog);

        return;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override bool CanExecute(object obj)
    {
      // Save As is available only in Edit mode; in any other mode the command is disabled.
      return _modeProvider.Mode == DevEnvMode.Edit;
    }

    #endregion

  }
}
