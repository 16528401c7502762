/*
 * Defines the Auditing menu entry. The IMenuAction export lets System.Composition find it, and
 * Initialize gives it a resource-string name, the inherited MenuPath and a position.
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
    class AuditingAction : DisplayAction
    {
        #region IMenuAction overrides
        protected override void Initialize()
        {
            DisplayName = Cognex.Designer.InSight.IDE.Properties.Resources._Auditing;
            Path = MenuPath;
            // The value 70 is not used by any other action in this folder.
            Position = 70;
        }
        #endregion
    }
}
