/*
 * Adds a HelpGroup entry that opens the VisionPro API reference main page inside the documentation
 * index found through the DESIGNERDOCS environment variable, logging and reporting any failure.
 */
using System;
using System.Diagnostics;
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.VisionPro.IDE.Properties;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.UI.Utils;


namespace Cognex.Designer.VisionPro.IDE.Internal.Actions.Help
{
    [Export(typeof(IMenuAction))]
    internal class VisionProDocumentationMenuAction : MenuActionBase
    {
        /// <summary>
        /// Expanded once when the type initializes; if DESIGNERDOCS is unset the %DESIGNERDOCS%
        /// token stays literal, so Process.Start fails and the catch below reports the unexpanded
        /// text.
        /// </summary>
        private static readonly string UrlToOpen = Environment.ExpandEnvironmentVariables(@"%DESIGNERDOCS%\webui\index.htm#VisionPro/APIReference/A00MainPage.htm");

        private readonly ILogger _logger = LogManager.GetLogger("DesignDesignerUserGuideMenuAction");

        [ImportingConstructor]
        public VisionProDocumentationMenuAction(ISystemInformation systemInformation)
        {
            // Formats the caption with a fixed "@" as its single argument.
            DisplayName = string.Format(Resources._0OnlineDocumentation, "@");
            Path = "MainMenu/HelpMenu/HelpGroup";
            Position = 1.3;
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
                Process.Start(UrlToOpen);
            }
            catch (Exception ex)
            {
                // All exception types are caught here and logged before the message box appears.
                _logger.WarnException("Trying to launch VisionPro API Reference", ex);
                MessageBoxHelper.ShowError(string.Format(Resources.ErrorNavigatingTo0, UrlToOpen), Resources.Error);
            }
        }
    }
}
