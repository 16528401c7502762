/*
 * Shows one web page in the explorer and wires its edit, delete and description behaviour. The
 * subject must be a WebPage or null, and every member that reads the cached page needs it assigned
 * first. Deleting the default page hands the default flag to another page before the base removal
 * runs.
 */
namespace Cognex.Designer.WebHMI.IDE.ExplorerIntegration
{
	using System;
	using System.Linq;
	using Cognex.Designer.Core;
	using Cognex.Designer.Core.ObjectModel;
	using Cognex.Designer.Editor.Modes;
	using Cognex.Designer.IDE.Documents;
	using Cognex.Designer.IDE.Explorer.ContextMenu;
	using Cognex.Designer.IDE.Explorer.Nodes.Internal;
	using Cognex.Designer.IDE.Internal;
	using Cognex.Designer.WebHMI.Controls;
	using Cognex.Designer.WebHMI.Controls.Internal;
	using Cognex.Designer.WebHMI.IDE.Actions;
	using Cognex.Designer.WebHMI.IDE.Properties;
	using Cognex.ServiceLocator;

	/// <summary>
	/// Explorer node for a web page
	/// </summary>
	public partial class WebPageNode : ProjectComponentNode
	{
		private WebPage webPage;

		public override string Description
		{
			get
			{
				// The format places the title, a line break, the mode, then width and height.
				return string.Format(Resources.Title01Mode213x4, webPage.Title, Environment.NewLine, webPage.Mode.ToString(), webPage.Width, webPage.Height);
			}
		}

		public override System.Windows.Media.ImageSource Icon
		{
			get
			{
				return AssemblyResourceLoader.GetImage(new Uri(Resources.IconWebPageZoomed));
			}
		}

		public override string DefaultActionName
		{
			get
			{
				return Resources.Edit;
			}
		}

		public override void ExecuteDefaultAction()
		{
			Locator.Current.GetInstance<IDocumentManager>().OpenEditor(this.webPage, "");
		}

		public override bool RemoveRequiresConfirmation()
		{
			// Only Advanced mode asks before removing.
			return ModeProvider.Mode == DevEnvMode.Advanced;
		}

		public override bool CanDelete()
		{
			return true;
		}

		public override void Delete()
		{
			// Only Advanced mode passes the default flag on, and only if another page would
			// remain.
			if (this.webPage.IsDefault && WebUIService.Pages.Count() > 1 && ModeProvider.Mode == DevEnvMode.Advanced)
			{
				// With pages [A (default), B], deleting A finds A first, so B is taken as the new
				// default.
				var defaultPage = WebUIService.Pages.First();
				if (this.webPage == defaultPage)
				{
					defaultPage = WebUIService.Pages.ElementAt(1);
				}
				defaultPage.IsDefault = true;
			}

			base.Delete();
		}

		public void EditProperties()
		{
			WebPages.EditPage(this.webPage);
			// Editing may change the title, mode or size, so the bound description is refreshed.
			OnPropertyChanged("Description");
		}

		/// <summary>
		/// Called when the Subject property was assigned a new value
		/// </summary>
		protected override void OnSubjectChanged()
		{
			base.OnSubjectChanged();

			// A null subject is allowed and clears the cached page, but any non-page subject is
			// rejected.
			if (this.Subject != null && !(this.Subject is WebPage))
				throw new NotSupportedException("node subject type not supported");

			this.webPage = (this.Subject as WebPage);
		}
	}
}
