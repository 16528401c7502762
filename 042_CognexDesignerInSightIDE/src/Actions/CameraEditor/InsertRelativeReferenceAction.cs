/*
 * Defines the relative-reference menu entry, exported as an IMenuAction so System.Composition can
 * find it. Initialize assigns a resource-string name, the inherited MenuPath and position 125.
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
    class InsertRelativeReferenceAction : DisplayAction
    {
        #region IMenuAction overrides
        protected override void Initialize()
        {
            DisplayName = Cognex.Designer.InSight.IDE.Properties.Resources.Re_lativeReference;
            Path = MenuPath;
            // At 125, this is the highest position set by any action in this folder.
            Position = 125;
        }
        #endregion
    }
}
