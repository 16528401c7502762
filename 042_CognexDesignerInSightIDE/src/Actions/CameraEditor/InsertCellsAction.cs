/*
 * Defines the Cells menu entry, exported as an IMenuAction so System.Composition can find it.
 * Initialize sets a resource-string name, the inherited MenuPath and position 116.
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
    class InsertCellsAction : DisplayAction
    {
        #region IMenuAction overrides
        protected override void Initialize()
        {
            DisplayName = Cognex.Designer.InSight.IDE.Properties.Resources.C_ells;
            Path = MenuPath;
            // The value 116 lies between Zoom at 110 and Rows at 118.
            Position = 116;
        }
        #endregion
    }
}
