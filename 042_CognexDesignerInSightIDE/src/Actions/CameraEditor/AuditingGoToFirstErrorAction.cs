using Cognex.Designer.IDE.MainMenu;
using System.Composition;
using System.Linq.Expressions;

namespace Cognex.Designer.InSight.IDE.Actions.CameraEditor
{
    /// <summary>
    /// Exported as an IMenuAction; this class sets the caption and menu path for the
    /// go-to-first-error entry under auditing and never assigns Position.
    /// </summary>
    [Export(typeof(IMenuAction))]
    class AuditingGoToFirstErrorAction : DisplayAction
    {
        /// <summary>
        /// Initializes the display action
        /// </summary>
        protected override void Initialize()
        {
            // set display and tooltip name 
            DisplayName = Cognex.Designer.InSight.IDE.Properties.Resources._GoToFirstError;

            // set menu path and position
            this.Path = MenuPath;
        }
    }
}
