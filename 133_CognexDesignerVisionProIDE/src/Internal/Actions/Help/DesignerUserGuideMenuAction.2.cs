/*
 * Adds a user-guide entry to the Help menu's HelpGroup that delegates to the injected help system
 * and turns any exception from it into a logged warning plus an error box.
 */
using System;
using System.Composition;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.VisionPro.IDE.Properties;
using Cognex.Diagnostics.Logging;
using Cognex.Documentation;

namespace Cognex.Designer.VisionPro.IDE.Internal.Actions.Help
{
    [Export(typeof(IMenuAction))]
    internal class DesignerUserGuideMenuAction : MenuActionBase
    {
        private readonly ILogger _logger = LogManager.GetLogger("DesignDesignerUserGuideMenuAction");
        private readonly IHelpSystem _helpSystem;

        /// <summary>
        /// System.Composition builds this action through this constructor and supplies the
        /// IHelpSystem export.
        /// </summary>
        [ImportingConstructor]
        public DesignerUserGuideMenuAction(IHelpSystem helpSystem)
        {
            _helpSystem = helpSystem;
            DisplayName = Resources.CognexDesignerUserGuide;
            // Orders the entry among the HelpGroup items, which elsewhere use 0.3 and 1.3.
            Position = 0.1;
            ActionType = ActionType.Separator;
            Path = "MainMenu/HelpMenu/HelpGroup";
        }

        protected override bool CanExecute(object obj)
        {
            return true;
        }

        protected override void OnExecute(object obj)
        {
            try
            {
                _helpSystem.ShowHelp();
            }
            catch (Exception ex)
            {
                // Every exception type is caught, so a failing help system never reaches the menu
                // code.
                _logger.WarnException("Trying to launch Cognex Designer User Guide", ex);
                MessageBoxHelper.ShowError(Resources.ErrorOpeningCognexDesignerUserGuide, Resources.Error);
            }
        }
    }
}
