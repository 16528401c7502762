/*
 * Provides the New menu command, bound to Ctrl+N, which starts the project dialog service's
 * new-project flow only while the development environment is in face editing mode. The constructor
 * receives both services by import and also sets the item's text, tooltip, icon, menu path,
 * position and action type.
 */
using System;
using System.Composition;
using System.Windows.Input;  // KeyGesture
using System.Windows.Media;  // ImageSource

using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Internal;  // AssemblyResourceLoader
using Cognex.Designer.IDE.MainMenu;  // IMenuAction, ActionType
using Cognex.Designer.Properties;  // Resources String Table
using Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection;
using Cognex.Designer.Themes;  // Images constants

namespace NewProjectMenu
{
  [Export(typeof(IMenuAction))]
  [Shared]
  internal class NewProjectMenuAction : MenuActionBase
  {
    private readonly IDevEnvModeProvider m_modeProvider;
    private readonly IProjectDialogService m_projectService;

    /// <summary>
    /// The mode provider is kept for CanExecute and the dialog service for OnExecute.
    /// </summary>
    [ImportingConstructor]
    public NewProjectMenuAction(IDevEnvModeProvider modeProvider, IProjectDialogService projectService)
    {
      m_modeProvider = modeProvider;
      m_projectService = projectService;

      DisplayName = Resources.NewText;
      ToolTip = Resources.NewTextTip;

      KeyGesture = new KeyGesture(Key.N, ModifierKeys.Control);
      Image = AssemblyResourceLoader.GetImage(new System.Uri(Cognex.Designer.Themes.Images.NewDocument));
      Path = Resources.NewMenu;
      Position = 0.100;

      ActionType = ActionType.NewDocument;
    }

    protected override bool CanExecute(object o)
    { 
      return (m_modeProvider.Mode == DevEnvMode.FaceEditing);
    }

    protected override void OnExecute(object o)
    {
      m_projectService.New();
    }
  }
}
