/*
 * Lists pages in the explorer. OnStart binds Subject to the registered "Pages" component, and each
 * Page subject becomes a PageNode child. Adding an item creates a 1024x768 page in the chosen
 * display folder, adds it to Subject and opens it in an editor. Until OnStart has set Subject to a
 * component container, adding an item does nothing.
 */
using System;
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;

namespace Cognex.Designer.HMI.IDE.Explorer
{
	public class PageServiceCategoryNode : ServiceCategoryNode
	{
		#region Public properties

		public override string Description
		{
			get
			{
				return "Contains pages that can be scripted and navigated to when the experience is running";
			}
		}

		public override string HelpTopic { get; } = "Pages"; 

		public override ImageSource Icon
		{
			get
			{
				return AssemblyResourceLoader.GetImage(new Uri("/Resources/Page.svg", UriKind.RelativeOrAbsolute));
			}
		}

		public override int Index
		{
			get
			{
				return 1;
			}
		}

		#endregion

		#region Public functions

		public override void AddNewItemToParent(string pathToFolder = null)
		{
            Page page1024x768 = new Page();

            page1024x768.Width = 1024;
            page1024x768.Height = 768;

            // A null pathToFolder, which is the default, is stored as is.
            page1024x768.DisplayFolder = pathToFolder;

            var parentContainer = Subject as IProjectComponentContainer;
            // If Subject is not a container, the new page is dropped and no editor opens.
            if (parentContainer != null)
            {
                parentContainer.AddChild(page1024x768);
                DocumentManager.OpenEditor(page1024x768);
            }
        }

		#endregion

		#region Protected functions

		protected override IBaseNode CreateNode(object subject)
		{
			var page = subject as Page;
			if(page == null)
			{
				// Any subject that is not a Page, including null, throws here instead of producing
				// a node.
				throw new ArgumentException("Unexpected child subject.", "subject");
			}
			
			return new PageNode(page);
		}

		protected override void OnStart()
		{
			this.Subject = Cognex.Designer.Core.Internal.Host.Register.GetComponent("Pages"); 
		}

		protected override void OnStop()
		{
		}

		#endregion
	}
}
