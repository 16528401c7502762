/*
 * Supplies the explorer category that lists web pages, plus a context-menu command that marks one
 * page as the startup page. The category node is exported as a shared dev service. It wraps each
 * WebPage subject in a WebPageNode and passes new-page requests to WebHMIActions. The menu entry
 * shows only when every selected node is a web page node, and it acts only on a single selection
 * in design mode.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Windows.Media;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Resources;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.WebEditors;

namespace Cognex.Designer.WebHMI.IDE.ExplorerIntegration
{
	[Export(typeof(IDevService))]
	[Shared]
	public class WebPagesCategoryNode : ServiceCategoryNode
	{
		private readonly IDocumentManager documentManager;

		private readonly WebUIService webUIService;

		public override string Description
		{
			get
			{
				return Properties.Resources.ApplicationWebHMIPages;
			}
		}

		public override string HelpTopic
		{
			get
			{
				return ResourcesIds.ScriptHelpId;
			}
		}

		public override int Index
		{
			get
			{
				return 3;
			}
		}

		public override ImageSource Icon
		{
			get
			{
				return AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.WebHMI.IDE;component/Images/WebPagesCategoryNode.bmp", UriKind.RelativeOrAbsolute));
			}
		}

		protected override void OnStart()
		{
		}

		protected override void OnStop()
		{
		}

		public override void AddNewItemToParent(string pathToFolder = null)
		{
			WebHMIActions.NewWebPage(pathToFolder);
		}

		/// <summary>
		/// Rejects any subject that is not a WebPage. Before wrapping the page, it keeps the
		/// default flag consistent.
		/// </summary>
		protected override IBaseNode CreateNode(object subject)
		{
			WebPage webPage = subject as WebPage;
			if (webPage == null)
			{
				throw new ArgumentException("The subject is not a web page.", nameof(subject));
			}
			// The first child page of the registered web UI component whose IsDefault is set
			// counts as the real default. For example, if pages A and B are both flagged and A
			// comes first, B is reset to false when its node is created.
			WebPage defaultPage = (from a in ((WebUIService)Host.Register.GetComponent(Properties.Resources.idWebUi)).ChildComponents.OfType<WebPage>()
				where a.IsDefault
				select a).FirstOrDefault();
			if (webPage.IsDefault && webPage != defaultPage)
			{
				webPage.IsDefault = false;
			}
			return new WebPageNode(webPage, base.ModeProvider, base.Register, documentManager);
		}

		private void RemoveFolderNodes(object sender, EventArgs e)
		{
			// The children are copied to an array first, because removing nodes while enumerating
			// Children directly could change the collection mid-loop.
			IBaseNode[] array = base.Children.ToArray();
			for (int i = 0; i < array.Length; i++)
			{
				IBaseNode baseNode = array[i];
				if (baseNode is ExplorerFolderNode)
				{
					baseNode.Remove();
				}
			}
		}
	}
	[ExportContextMenuEntry(typeof(Cognex.Designer.WebHMI.IDE.Properties.Resources), "SetAsStartupPage", OrderSet = 1.0, IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/Startup16x16.png", CategorySet = "5SetAs")]
	[Shared]
	internal class WebPageSetAsStartupPageContextMenuItem : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
	{
		[ImportingConstructor]
		public WebPageSetAsStartupPageContextMenuItem(IDevEnvModeProvider modeProvider)
			: base(modeProvider)
		{
		}

		public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selectedNodes)
		{
			return null;
		}

		public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] selectedNodes)
		{
			return null;
		}

		/// <summary>
		/// An empty selection hides the entry. A mixed selection that includes any non-page node
		/// also hides it.
		/// </summary>
		public bool IsVisible(IBaseNode[] selectedNodes)
		{
			if (!selectedNodes.Any())
			{
				return false;
			}
			return selectedNodes.All(n => n is WebPageNode);
		}

		public override bool IsEnabled(IBaseNode[] selectedNodes)
		{
			WebPageNode node = GetSelectedWebPageNode(selectedNodes);
			// The command is disabled outside design mode and when the selection is not exactly
			// one web page node.
			if (base.ModeProvider.Mode != DevEnvMode.Design || node == null)
			{
				return false;
			}
			return node.CanSetAsStartupPage();
		}

		public void Execute(IBaseNode[] selectedNodes)
		{
			WebPageNode node = GetSelectedWebPageNode(selectedNodes);
			if (node != null)
			{
				node.SetAsStartupPage();
			}
		}

		/// <summary>
		/// Returns null for zero or several selected nodes, or when the single node is not a
		/// WebPageNode. This is why Execute does nothing on a multi-selection.
		/// </summary>
		private WebPageNode GetSelectedWebPageNode(IBaseNode[] a)
		{
			if (a.Count() != 1)
			{
				return null;
			}
			return a.First() as WebPageNode;
		}
	}
}
