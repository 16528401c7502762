namespace Cognex.Designer.InSight.IDE.Exports.Menu
{
    using Resources = Cognex.Designer.InSight.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    using Images = Cognex.Designer.Themes.Images; // Cognex.Designer.IDE.Internal.Images holds no NewDocument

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
  using Cognex.Designer.Remote.Editor.Projects;
  using Cognex.Designer.Themes;
  using Cognex.Designer.UI.Utils;
  using JetBrains.Annotations;

  /// <summary>
  /// Exported as an IMenuAction so the main menu discovers it through composition; the constructor
  /// arguments are supplied by the importing container.
  /// </summary>
  [Export(typeof(IMenuAction))]
  internal class NewProjectAction : MenuActionBase
  {
    #region Fields

    private readonly IDocumentManager _documentManager;
    private readonly IProjectDialogService _projectDialog;
    private readonly IDevEnvModeProvider _modeProvider;
    private readonly IBackgroundWaiter _backgroundWaiter;
    private readonly IProjectSource _projectSource;
    private readonly ModeController _modeController;

    #endregion

    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="NewProjectAction"/> class.
    /// </summary>
    /// <param name="projectDialog">The project dialog.</param>
    /// <param name="modeProvider">The mode provider.</param>
    /// <param name="backgroundWaiter">The background waiter.</param>
    /// <param name="documentManager">The document manager.</param>
    /// <param name="projectSource">The project source</param>
    /// <param name="modeController">The mode controller.</param>
    [ImportingConstructor]
    public NewProjectAction([NotNull]IProjectDialogService projectDialog, [NotNull]IDevEnvModeProvider modeProvider, [NotNull]IBackgroundWaiter backgroundWaiter, [NotNull]IDocumentManager documentManager,
      [NotNull]IProjectSource projectSource, [NotNull]ModeController modeController)
    {
      DisplayName = Resources._New;
      Path = Resources.Menu_File;

      Image = AssemblyResourceLoader.GetImage(new Uri(Images.NewDocument));

      ActionType = ActionType.Secondary;
      // Position 0.1 orders this item within the File menu relative to other actions' Position
      // values.
      Position = 0.1;
      ToolTip = Resources.NewProject;

      _projectDialog = projectDialog;
      _modeProvider = modeProvider;
      _backgroundWaiter = backgroundWaiter;
      _documentManager = documentManager;
      _projectSource = projectSource;
      _modeController = modeController;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Determines if the action can execute.
    /// </summary>
    /// <param name="obj">The parameter of the command</param>
    /// <returns>True if the action can execute.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override bool CanExecute(object obj)
    {
      // Creating a project is only offered in Edit mode; in any other mode the command stays
      // disabled.
      return _modeProvider.Mode == DevEnvMode.Edit;
    }

    /// <summary>
    /// Clears current project and resets it.
    /// </summary>
    /// <param name="obj">The parameter of the command</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnExecute(object obj)
    {
      // Pending document edits are applied first; if that returns false, nothing else runs and the
      // current project is left untouched.
      if (!_documentManager.ApplyUnsavedChanges())
        return;

      Uri projectUri = _projectDialog.New();

      // A null URI means no location was chosen, so no project is created and the mode is not
      // reset.
      if (projectUri == null)
        return;

      // The wait notice lasts only for the creation call; disposing the job removes it, also when
      // New throws.
      using (IDisposable waitJob = _backgroundWaiter.Wait(Resources.Initializing))
      {
        _projectSource.New(projectUri);
      }

      // Runs only after creation returns; an exception from New skips the switch to the startup
      // state.
      _modeController.SwitchToStartupState();
    }

    #endregion
  }
}
