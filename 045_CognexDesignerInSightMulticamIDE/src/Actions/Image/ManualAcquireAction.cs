/*
 * Registers a display-based menu action for the camera editor. Its constructor sets the
 * visibility, the menu position and a XAML resource path, all taken from the base class.
 */
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.InSight.IDE.Actions;


namespace Cognex.Designer.InSight.Multicam.IDE.Actions.Image {
    /// <summary>
    /// Manual Acquire
    /// </summary>
    [Export( typeof( IMenuAction ) )]
    class ManualAcquireAction : DisplayAction {
    public ManualAcquireAction() {
      ActionVisibility = ActionVisibility.CameraEditor;
      Position = 4.0;
      SolmetorActionPath = "/Resources;component/Themes/Resources.xaml";
    }
   }
}
