/*
 * Adds a help menu item, exported for composition, that opens the VisionPro documentation help
 * file. The file path is worked out once in the static constructor by expanding %ProgramFiles%.
 * Running the item hands that path to Process.Start, and any exception is caught and shown as an
 * error box.
 */
using System;
using System.Composition;
using System.Diagnostics;
using System.IO;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.VisionPro.IDE.Properties;

namespace Cognex.Designer.VisionPro.IDE.Internal.Actions.Help
{
    using Resources = Cognex.Designer.VisionPro.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    [Export(typeof(IMenuAction))]
    internal class DocumentationMenuAction : MenuActionBase
    {
        /// <summary>
        /// Set only by the static constructor, so the environment variable is expanded once per
        /// process and not on each click.
        /// </summary>
        private static readonly string PATH;

        [ImportingConstructor]
        public DocumentationMenuAction(ISystemInformation systemInformation)
        {
            this.Position = 1.3;
            this.ActionType = ActionType.MenuItem;
            this.Path = "";
            this.DisplayName = string.Format(Resources._0OnlineDocumentation, Resources.VisionProDesignerVisionPro);
        }

        protected override bool CanExecute(object obj)
        {
            // The item is always enabled, even if the help file is missing; a missing file shows
            // up only as the error box on execute.
            return true;
        }

        protected override void OnExecute(object obj)
        {
            try
            {
                Process.Start(PATH);
            }
            catch (Exception _)
            {
                // The exception is swallowed, and the message includes the expanded path so the
                // user can see where the file was looked for.
                MessageBoxHelper.ShowError(string.Format(Resources.ErrorNavigatingTo0, PATH), Resources.Error);
            }
        }

        static DocumentationMenuAction()
        {
            PATH = Environment.ExpandEnvironmentVariables(@"%ProgramFiles%\Cognex\VisionPro Designer\Documentation\VisionPro.chm");
        }
    }
}
