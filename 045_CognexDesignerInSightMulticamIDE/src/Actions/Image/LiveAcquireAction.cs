/*
 * Defines the Live Video menu entry, an action exported for composition whose constructor only
 * fills in inherited menu settings: where it is visible, its label, path and position, and the
 * display member it names.
 */
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.InSight.IDE;
using Cognex.Designer.InSight.IDE.Actions;
using Cognex.Designer.InSight.Multicam.IDE;
using Cognex.Designer.InSight.Multicam.IDE.Properties;
using System.Composition;



namespace Cognex.Designer.InSight.Multicam.IDE.Actions.Image
{
    using Resources = Cognex.Designer.InSight.Multicam.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

    [Export(typeof(IMenuAction))]
    internal class LiveAcquireAction : DisplayAction
    {
        public LiveAcquireAction()
        {
            this.ActionVisibility = ActionVisibility.CameraEditor;
            this.DisplayName = Resources._LiveVideo;
            this.Path = MenuPath;
            this.Position = 10;
            // nameof turns the member name into a string at compile time, so renaming LiveAcquire
            // breaks the build instead of leaving a stale name here.
            this.SolmetorActionPath = nameof(Cognex.InSight.Controls.Display.SolmetorInSightDisplayEdit.LiveAcquire);
            this.PutSeparatorAfterItem = false;
        }
    }
}
