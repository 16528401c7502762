using Cognex.Designer.IDE.MainMenu;
using Cognex.InSight.Controls;
using Cognex.Designer.InSight.IDE.Properties;
using Cognex.Designer.InSight.IDE.SpreadsheetBlock;
using System.Composition;
using System.Linq;

namespace Cognex.Designer.InSight.IDE.Actions.Edit
{
    using Resources = Cognex.Designer.InSight.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

    /// <summary>
    /// Class that provides the action to Push the old values to use with Edit, not this is different from load from camera
    /// </summary>
    [Export(typeof (IMenuAction))]
    class PublishAction : DisplayAction
    {
        protected override SolmetorAction GetSolmetorAction(IDisplayActionTarget target)
        {
            // Only a spreadsheet block editor can publish; every other target yields null, meaning
            // no action is available for it.
            if (target is SpreadsheetBlockEditor)
            {
                return ((SpreadsheetBlockEditor) target).Publish;
            }

            return null;
        }

        public PublishAction()
            : base()
        {
            DisplayName = Resources.Publish;
            Path = Strings.Edit;
        }
    }
}
