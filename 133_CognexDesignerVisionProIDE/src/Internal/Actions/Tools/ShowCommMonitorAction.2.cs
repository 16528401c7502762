/*
 * Adds a Comms Monitor item to the Tools menu that asks the document manager to show a tool window
 * by a fixed identifier.
 */
using System.Composition;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.VisionPro.IDE.Properties;

namespace Cognex.Designer.VisionPro.IDE.Internal.Actions.Tools
{
    // The namespace Cognex.Designer.Resources would take the name Resources before the file's usings.
    using Resources = Cognex.Designer.VisionPro.IDE.Properties.Resources;
    [Export(typeof(IMenuAction))]
    internal class ShowCommMonitorAction : MenuActionBase
    {
        private readonly IDocumentManager _documentManager;

        [ImportingConstructor]
        public ShowCommMonitorAction(IDocumentManager documentManager)
        {
            _documentManager = documentManager;
            DisplayName = Resources.CommsMonitor;
            Position = 0.2;
            ActionType = ActionType.MenuItem;
            Path = "MainMenu/ToolMenu/CommMonitorGroup";
        }

        /// <summary>
        /// Available in every mode.
        /// </summary>
        protected override bool CanExecute(object obj)
        {
            return true;
        }

        protected override void OnExecute(object obj)
        {
            // The call depends only on this fixed string, so it must stay in step with the id of
            // the tool window it should open.
            _documentManager.ShowToolWindow("uOmSyj67QRIW5eCDDAetVg");
        }
    }
}
