using Cognex.Designer.IDE.MainMenu;
using System.Composition;
using System.Linq.Expressions;

namespace Cognex.Designer.InSight.IDE.Actions.CameraEditor
{
    /// <summary>
    /// Exported as an IMenuAction; this class sets the caption and position, but Path is never
    /// assigned anywhere in this file.
    /// </summary>
    [Export(typeof(IMenuAction))]
    class AuditingIncreaseDependencyLevelAction : DisplayAction
    {
        /// <summary>
        /// Initializes the display action
        /// </summary>
        protected override void Initialize()
        {
            // set display and tooltip name 
            DisplayName = Cognex.Designer.InSight.IDE.Properties.Resources._IncreaseDependencyLevels;

            // set menu position
            this.Position = 30;
        }
    }
}
