/*
 * Adds a HelpGroup entry that opens the support web link held by HelpSystem through the shell,
 * reporting a missing browser with a logged warning and an error box.
 */
using System.Composition;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.VisionPro.IDE.Properties;
using Cognex.Diagnostics.Logging;
using System.Diagnostics;
using System.IO;
using Cognex.Designer.VisionPro.IDE.Exports.Internal;

namespace Cognex.Designer.VisionPro.IDE.Internal.Actions.Help
{
    [Export(typeof(IMenuAction))]
    internal class WebSupportMenuAction : MenuActionBase
    {
        private readonly ILogger _logger = LogManager.GetLogger("DesignWebSupportMenuAction");

        /// <summary>
        /// No imports are needed, so composition uses this parameterless constructor.
        /// </summary>
        public WebSupportMenuAction()
        {
            Path = "MainMenu/HelpMenu/HelpGroup";
            // Sorts against the user guide (0.1) and VisionPro documentation (1.3) entries of the
            // same group.
            Position = 0.3;
            DisplayName = Resources.SupportOnWeb;
            ActionType = ActionType.Separator;
        }

        protected override bool CanExecute(object obj)
        {
            return true;
        }

        protected override void OnExecute(object obj)
        {
            try
            {
                // Only FileNotFoundException is caught; any other exception from Process.Start
                // propagates to the caller.
                Process.Start(HelpSystem.SupportWebLink.AbsoluteUri);
            }
            catch (FileNotFoundException ex)
            {
                _logger.WarnException("Trying to navigate to certain web URL and can not open browser", ex);
                MessageBoxHelper.ShowError(string.Format(Resources.ErrorNavigatingTo0, HelpSystem.SupportWebLink.AbsoluteUri), Resources.Error);
            }
        }
    }
}
