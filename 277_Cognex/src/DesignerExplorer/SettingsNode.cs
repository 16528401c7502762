/*
 * Represents a settings entry in the explorer tree that has no children and takes its label, help
 * topic, description, action name and icon from numbered string resources; running its default
 * action opens a modal dialog over the application's main window.
 */
using System;
using System.Text;
using System.Runtime;
using System.Security;
using System.ComponentModel;
using System.Resources;
using System.Windows;
using System.Windows.Media;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using NLog;


namespace DesignerExplorer
{
	internal partial class SettingsNode : SystemBaseNode
	{
		public SettingsNode()
		{
			InitializeNode(this);
		}

		public override string Text
		{
			get
			{
				return StringResources.GetString(20);
			}
		}

		public override string HelpTopic
		{
			get
			{
				// This uses the same resource entry as Text, so the label and help topic are
				// always the same string.
				return StringResources.GetString(20);
			}
		}

		public override string Description
		{
			get
			{
				return StringResources.GetString(42);
			}
		}

		public override string DefaultActionName
		{
			get
			{
				return StringResources.GetString(134);
			}
		}

		public override ImageSource Icon
		{
			get
			{
				// Each read loads the image again, and the resource string must parse as an
				// absolute URI.
				return AssemblyResourceLoader.GetImage(new Uri(StringResources.GetString(146)));
			}
		}

		public override bool CanHaveChildren()
		{
			return false;
		}

		public override void ExecuteDefaultAction()
		{
			this.ShowSettingsDialog();
		}

		private void ShowSettingsDialog()
		{
			ModalDialogWindow dialog = new ModalDialogWindow();
			dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
			// CenterOwner only places the dialog over the main window because the owner is set
			// here.
			dialog.Owner = Application.Current.MainWindow;
			// ShowDialog blocks until the dialog closes, and its result is discarded.
			dialog.ShowDialog();
		}

		private static readonly Logger logger = LogManager.GetCurrentClassLogger();
	}
}
