using Cognex.Designer.IDE.MainMenu;
using System.Composition;
using System.Linq.Expressions;

namespace Cognex.Designer.InSight.IDE.Actions.CameraEditor
{
    /// <summary>
    /// Exported as an IMenuAction; this class sets caption, path and position for the entry that
    /// decreases the dependency levels shown.
    /// </summary>
    [Export(typeof(IMenuAction))]
    class AuditingDecreaseDependencyLevelAction : DisplayAction
    {
        /// <summary>
        /// Initializes the display action
        /// </summary>
        protected override void Initialize()
        {
            // set display and tooltip name 
            DisplayName = Cognex.Designer.InSight.IDE.Properties.Resources._DecreaseDependencyLevels;

            // set menu path and position
            this.Path = MenuPath;
            // At 40 this follows Increase at 30; both leave gaps of ten, so new auditing entries
            // can be placed between them without renumbering.
            this.Position = 40;
        }
    }
}
