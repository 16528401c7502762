/*
 * Supplies the explorer category node for custom application components, exported as one shared
 * dev service. It gives the category its description, help topic, icon and sort index. It opens a
 * component browser dialog when a new item is requested, and wraps each child subject in a
 * UserComponentNode that receives this node's mode provider, register and document manager.
 */
using Cognex.Designer.Components.Internal;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.UI.Utils;
using ComponentDialogs;
using UserComponentExplorer;
using System;
using System.Windows;

namespace Cognex.Designer.Components.IDE.Internal.Explorer.Nodes
{
	[System.Composition.Export(typeof(IDevService))]
	[System.Composition.Shared]
	public class ComponentServiceCategoryNode : ServiceCategoryNode
	{
		private readonly IDocumentManager documentManager;

		public override string Description
		{
			get
			{
				return Properties.Resources.CustomApplicationComponents;
			}
		}

		public override string HelpTopic
		{
			get
			{
				return "Device.Configuration.CustomComponents";
			}
		}

		public override System.Windows.Media.ImageSource Icon
		{
			get
			{
				return AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Components.IDE;v1.0.0.0;component/Resources/Component-bug2-Icon24.png"));
			}
		}

		public override int Index
		{
			get
			{
				return 6;
			}
		}

		public override void AddNewItemToParent(string pathToFolder = null)
		{
			ComponentBrowserDialog addComponentDialog = new ComponentBrowserDialog();
			// Subject is cast with as, so a subject that is not a ComponentService reaches the
			// dialog as null.
			addComponentDialog.ComponentService(Subject as ComponentService);
			// pathToFolder is null when the caller names no folder.
			addComponentDialog.DisplayFolder(pathToFolder);
			WindowManager.ShowCenteredDialog(addComponentDialog);
		}

		protected override IBaseNode CreateNode(object subject)
		{
			IUserComponent userComponent = subject as IUserComponent;
			// Any subject that is not an IUserComponent, null included, is rejected here, so the
			// node below is only built from a successful cast.
			if (!(subject is IUserComponent))
			{
				throw new ArgumentException("UserComponentService Subject must be of type IUserComponent", "subject");
			}
			return new UserComponentNode(userComponent, ModeProvider, Register, documentManager);
		}
	}
}
