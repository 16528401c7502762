/*
 * Defines the Function menu entry, exported as an IMenuAction for System.Composition. Initialize
 * sets only a resource-string name and the inherited MenuPath.
 */
using Cognex.Designer.IDE.MainMenu;
using System.Composition;
using System.Linq.Expressions;
using Cognex.InSight.Controls.ViewModels;
using Cognex.InSight.Controls.Display;
using Cognex.Designer.InSight.IO;

namespace Cognex.Designer.InSight.IDE.Actions.CameraEditor
{
    [Export(typeof(IMenuAction))]
    class InsertFunctionAction : DisplayAction
    {
        #region IMenuAction overrides
        protected override void Initialize()
        {
            DisplayName = Cognex.Designer.InSight.IDE.Properties.Resources._Function;
            // Position is never assigned here, so it keeps whatever value DisplayAction gives it.
            Path = MenuPath;
        }
        #endregion
    }
}
