using Cognex.Designer.IDE.MainMenu;
using System.Composition;
using System.Linq.Expressions;


namespace Cognex.Designer.InSight.IDE.Actions.CameraEditor
{
    /// <summary>
    /// Exported as an IMenuAction; this Initialize sets only the menu path and never assigns a
    /// caption or a position.
    /// </summary>
    [Export(typeof(IMenuAction))]
    class AuditingShowDependencyErrorsAction : DisplayAction
    {
        /// <summary>
        /// Initializes the display action
        /// </summary>
        protected override void Initialize()
        {
            // set menu path and position
            this.Path = MenuPath;
        }
    }
}
