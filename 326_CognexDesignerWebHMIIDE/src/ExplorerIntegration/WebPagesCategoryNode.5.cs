/*
 * Supplies the explorer category that lists web pages. It is exported as a single shared dev
 * service. New items are created through WebHMIActions.NewWebPage in the folder it is given. A
 * child node is built for each WebPage subject, and along the way only one page keeps its default
 * flag. The collection-changed handler strips folder nodes from the children.
 */
using System;
using System.Composition;
using System.Linq;
using System.Windows.Media;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.Properties;
using Cognex.Designer.WebHMI.IDE.WebEditors;

namespace Cognex.Designer.WebHMI.IDE.ExplorerIntegration;

[Export(typeof(IDevService))]
[System.Composition.Shared]
public class WebPagesCategoryNode : ServiceCategoryNode
{
	public override string Description => Resources.ApplicationWebHMIPages;

	public override string HelpTopic => "162D6603-7CEE-46CB-B03F-5A5B784BB6D7";

	public override int Index => 3;

	public override ImageSource Icon => AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.WebHMI.IDE;component/Images/WebPagesFolder.png", UriKind.Relative));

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

	protected override IBaseNode CreateNode(object subject)
	{
		WebPage val = subject as WebPage;
		// Any subject that is not a WebPage is rejected with an ArgumentException naming
		// "subject".
		if (val == null)
		{
			throw new ArgumentException(Resources.SubjectIsNotAWebPage, "subject");
		}
		// The reference default is the first WebPage child of the "WebUi" component with IsDefault
		// set. For example, if pages A and B both claim default and A comes first, B loses its
		// flag when B's node is built.
		WebPage defaultPage = ((WebUIService)Host.Register.GetComponent("WebUi")).ChildComponents.OfType<WebPage>().FirstOrDefault(a => a.IsDefault);
		if (val.IsDefault && val != defaultPage)
		{
			val.IsDefault = false;
		}
		return new WebPageNode(val, ModeProvider, Register, WindowProvider);
	}

	private void componentContainer_CollectionChanged(object sender, EventArgs e)
	{
		// The children are copied to an array first, so that removing nodes does not change the
		// sequence being iterated.
		IBaseNode[] array = Children.ToArray<IBaseNode>();
		foreach (IBaseNode val in array)
		{
			if (val is ExplorerFolderNode)
			{
				val.Remove();
			}
		}
	}
}
