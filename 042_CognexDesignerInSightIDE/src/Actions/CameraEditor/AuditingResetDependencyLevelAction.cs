using Cognex.Designer.IDE.MainMenu;
using System.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;

namespace Cognex.Designer.InSight.IDE.Actions.CameraEditor
{
    /// <summary>
    /// Exported as an IMenuAction; Initialize sets only the caption here, and neither Path nor
    /// Position is assigned anywhere in this file.
    /// </summary>
    [Export(typeof(IMenuAction))]
    class AuditingResetDependencyLevelAction : DisplayAction
    {
        /// <summary>
        /// Initializes the display action
        /// </summary>
        protected override void Initialize()
        {
            // set display and tooltip name 
            DisplayName = Cognex.Designer.InSight.IDE.Properties.Resources._ResetDependencyLevels;
        }
    }
}
