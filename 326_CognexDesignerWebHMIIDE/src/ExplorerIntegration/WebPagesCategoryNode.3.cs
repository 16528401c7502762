/*
 * Category folder that lists web pages, creates new ones through the web HMI actions and builds a
 * node for each page. It is exported as one shared dev service with nothing to do on start or
 * stop. While it builds nodes it keeps one page as the default, namely the first default page
 * among the service's child components.
 */
namespace Cognex.Designer.WebHMI.IDE.ExplorerIntegration
{
	using System;
	using System.Composition;
	using System.Linq;
	using System.Windows.Media;
	using Cognex.Designer.Core.Internal;
	using Cognex.Designer.Core.ObjectModel.Internal;
	using Cognex.Designer.IDE.Explorer;
	using Cognex.Designer.IDE.Explorer.Nodes.Internal;
	using Cognex.Designer.IDE.Internal;
	using Cognex.Designer.WebHMI.Controls;
	using Cognex.Designer.WebHMI.IDE.Properties;

	/// <summary>
	/// Folder Node below the Application Node
	/// </summary>
	[Shared]
	[Export(typeof(IDevService))]
	public class WebPagesCategoryNode : ServiceCategoryNode, IDevService
	{
		public override string Description
		{
			get
			{
				return Resources.ApplicationWebHMIPages;
			}
		}

		public override string HelpTopic
		{
			get
			{
				return Resources.ResourceManager.GetString("WebpagesApplication");
			}
		}

		public override int Index
		{
			get
			{
				// Position of this folder among the sibling category nodes.
				return 3;
			}
		}

		public override System.Windows.Media.ImageSource Icon
		{
			get

			{
				return AssemblyResourceLoader.GetImage(new Uri(Resources.IconWebPage));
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
			// A null path is passed through unchanged.
			WebHMIActions.NewWebPage(pathToFolder);
		}

		protected override IBaseNode CreateNode(object subject)
		{
			var webPage = subject as WebPage;
			if (webPage == null)
				throw new ArgumentException(Resources.ServiceCategoryCreateNodeNotPage,
					@"subject is not a WebPage!");

			// The web UI service is looked up in the register under the current project's name.
			var defaultPage = (WebUIService)Host.Register.GetComponent(Project.Current.Name);

			var theWebPage = defaultPage.ChildComponents.OfType<WebPage>().FirstOrDefault(w => w.IsDefault);
			// If pages A and B both claim default and A is found first, building B's node clears
			// B's flag.
			if (webPage.IsDefault && webPage != theWebPage)
			{
				webPage.IsDefault = false;
			}

			return new WebPageNode(webPage, ModeProvider, Register);
		}
	}
}
