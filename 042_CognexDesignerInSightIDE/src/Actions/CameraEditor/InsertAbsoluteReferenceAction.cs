/*
 * Defines the absolute-reference menu entry, exported as an IMenuAction for System.Composition.
 * Initialize assigns a resource-string name, the inherited MenuPath and position 124.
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
    class InsertAbsoluteReferenceAction : DisplayAction
    {
        #region IMenuAction overrides
        protected override void Initialize()
        {
            DisplayName = Cognex.Designer.InSight.IDE.Properties.Resources._AbsoluteReference;
            Path = MenuPath;
            // The value 124 is one below the relative-reference action's 125, the only consecutive
            // pair of positions in this folder.
            Position = 124;
        }
        #endregion
    }
}
