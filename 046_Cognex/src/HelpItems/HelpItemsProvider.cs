/*
 * Supplies the help menu's items as one shared MEF export. Each getter passes an id to
 * CreateHelpItem, which looks that id up among the help item service's guides. A matching guide
 * gives an item with its title and an Open action; no match gives an empty HelpItem.
 */
using System.Composition;
using System.IO;
using System.Linq;
using AppHost;
using Cognex.Designer.InSight.IDE.Actions.Help;
using Cognex.Explorer.Common;
using Cognex.Explorer.Common.AppServices;

namespace HelpItems
{
	[Export(typeof(IHelpItems))]
	[Shared]
	internal class HelpItemsProvider : IHelpItems
	{
		public HelpItemsProvider()
		{
			// The service is fetched once, when the shared instance is created, so
			// AppServiceLocator must be set before MEF builds this class.
			this.helpItemService = AppServiceLocator.GetAppService().GetService<IHelpItemService>();
		}

		public IHelpItem GetExplorerUserGuide()
		{
			return this.CreateHelpItem(ResourceStrings.sSu1hRQkJ(598));
		}

		public IHelpItem GetSupportOnWeb()
		{
			return this.CreateHelpItem(ResourceStrings.sSu1hRQkJ(636));
		}

		public IHelpItem GetAdapterUserGuide()
		{
			// The current working directory is used as the id, so a guide is found only if its Id
			// equals that path.
			return this.CreateHelpItem(Directory.GetCurrentDirectory());
		}

		public IHelpItem GetReferenceGuide()
		{
			return this.CreateHelpItem(ResourceStrings.sSu1hRQkJ(664));
		}

		private IHelpItem CreateHelpItem(string id)
		{
			HelpItem helpItem = new HelpItem();
			// If several guides share the id, the first one wins; null means none matched.
			HelpGuide helpGuide = this.helpItemService.HelpGuides.FirstOrDefault((HelpGuide guide) => guide.Id == id);
			if (helpGuide != null)
			{
				helpItem.Title = helpGuide.Title;
				// The lambda captures id, so Open passes the same id to the service when it is
				// invoked later.
				helpItem.Open = () => this.helpItemService.Open(id);
			}
			return helpItem;
		}

		private readonly IHelpItemService helpItemService;
	}
}
