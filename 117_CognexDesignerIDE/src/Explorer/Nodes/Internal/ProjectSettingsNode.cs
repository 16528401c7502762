/*
 * Adds a leaf Settings entry to the explorer's System branch. Because it is exported as a
 * SystemBaseNode, it is among the parts SystemDevServiceNode imports and attaches as children. Its
 * labels come from resources, and its default action opens the project settings window as a
 * centered dialog.
 */
using System;
using System.Composition;
using System.Windows;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Windows;
using Cognex.Designer.IDE.Properties;
using Cognex.Designer.UI;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.IDE.Explorer.Nodes.Internal
{
    using Resources = Cognex.Designer.IDE.Properties.Resources;
    [Export(typeof(SystemBaseNode))]
    internal class ProjectSettingsNode : SystemBaseNode
    {
        private static readonly ILogger log = LogManager.GetLogger(typeof(ProjectSettingsNode));

        [ImportingConstructor]
        public ProjectSettingsNode(IDevEnvModeProvider modeProvider, IRegister register) : base(modeProvider, register)
        {
        }

        public override string Text
        {
            get { return Resources.Settings; }
        }

        public override string Description
        {
            get { return Resources.EditProjectOptions; }
        }
        public override string DefaultActionName
        {
            get{ return Resources.Edit;}
        }

        public override System.Windows.Media.ImageSource Icon
        {
            get { return AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.IDE;component/Resources/Icons/ProjectSettingsHS.png")); }
        }

        public override string HelpTopic => "MsId_Project_Settings";

        /// <summary>
        /// Leaf node: settings are edited in the dialog, not through child nodes.
        /// </summary>
        public override bool CanHaveChildren()
        {
            return false;
        }

        /// <summary>
        /// Opens the dialog only when the inherited CanExecuteDefaultAction allows it; otherwise
        /// the call is ignored.
        /// </summary>
        public override void ExecuteDefaultAction()
        {
            if (CanExecuteDefaultAction)
            {
                EditSettings();
            }
        }

        private void EditSettings()
        {
            WindowManager.ShowCenteredDialog(new ProjectSettingsWindow());
        }
    }
}
