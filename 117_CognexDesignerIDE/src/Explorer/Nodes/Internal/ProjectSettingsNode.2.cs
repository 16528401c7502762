/*
 * Provides the Settings leaf of the System explorer node. It is exported as a SystemBaseNode, so
 * the System node imports it and attaches it as a child. The node shows localized text and a
 * settings icon, and its default action opens the project settings window as a centered dialog.
 */
using System;
using System.Composition;
using System.Windows.Media;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Windows;
using Cognex.Designer.IDE.Properties;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;
namespace Cognex.Designer.IDE.Explorer.Nodes.Internal
{
	[Export(typeof(SystemBaseNode))]
	internal class ProjectSettingsNode : SystemBaseNode
	{
		private static readonly ILogger Logger = LogManager.GetLogger(typeof(ProjectSettingsNode));
		[ImportingConstructor]
        public ProjectSettingsNode(IDevEnvModeProvider modeProvider, IRegister register)
            : base(modeProvider, register)
        {
        }

        public override string Text => Resources.Settings;
        public override string Description => (string)Resources.EditProjectOptions;
        public override string DefaultActionName => Resources.Edit;
        public override System.Windows.Media.ImageSource Icon => AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.IDE;component/Explorer/Resources/Images/Node.Settings.png", UriKind.Relative));
        public override string HelpTopic => "xrefMachine___10685";

		/// <summary>
		/// This is a leaf, so nothing can be placed under it.
		/// </summary>
		public override bool CanHaveChildren()
		{
			return false;
		}
		/// <summary>
		/// The dialog opens only while CanExecuteDefaultAction is true, and otherwise the call does
		/// nothing.
		/// </summary>
		public override void ExecuteDefaultAction()
		{
			if (CanExecuteDefaultAction)
			{
				ShowProjectSettings();
			}
		}
		private void ShowProjectSettings()
		{
			WindowManager.ShowCenteredDialog(new ProjectSettingsWindow());
		}
	}
}
