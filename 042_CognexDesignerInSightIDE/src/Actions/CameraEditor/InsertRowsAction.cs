/*
 * Defines the Rows menu entry, exported as an IMenuAction so System.Composition can discover it.
 * Initialize sets a resource-string name, the inherited MenuPath and position 118.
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
    class InsertRowsAction : DisplayAction
    {
        #region IMenuAction overrides
        protected override void Initialize()
        {
            DisplayName = Cognex.Designer.InSight.IDE.Properties.Resources._Rows;
            Path = MenuPath;
            // The value 118 falls between Cells at 116 and Comment at 121.
            Position = 118;
        }
        #endregion
    }
}
