/*
 * Defines the Comment menu entry, exported as an IMenuAction so System.Composition can find it.
 * Initialize supplies a resource-string name, the inherited MenuPath and position 121.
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
    class InsertCommentAction : DisplayAction
    {
        #region IMenuAction overrides
        protected override void Initialize()
        {
            DisplayName = Cognex.Designer.InSight.IDE.Properties.Resources.Co_mment;
            Path = MenuPath;
            // The value 121 falls between Rows at 118 and absolute reference at 124.
            Position = 121;
        }
        #endregion
    }
}
