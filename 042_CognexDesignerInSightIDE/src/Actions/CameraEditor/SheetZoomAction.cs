/*
 * Defines the Zoom menu entry, exported as an IMenuAction for System.Composition. Initialize gives
 * it a resource-string name, the inherited MenuPath and position 110.
 */
using Cognex.InSight.Remoting;
using Cognex.Designer.IDE.MainMenu;
using System.Linq.Expressions;
using System.Composition;
using Cognex.InSight;
using Cognex.Designer.InSight.IO;

namespace Cognex.Designer.InSight.IDE.Actions.CameraEditor
{
    [Export(typeof(IMenuAction))]
    class SheetZoomAction : DisplayAction
    {
        #region IMenuAction overrides
        protected override void Initialize()
        {
            DisplayName = Cognex.Designer.InSight.IDE.Properties.Resources._Zoom;
            Path = MenuPath;
            // The value 110 is below every Insert action's position in this folder.
            Position = 110;
        }
        #endregion
    }
}
