/*
 * Lets the search and navigation system list HMI elements and jump to them in the page designer.
 * CanList and CanNavigate decide which components reach List and NavigateTo. NavigateTo finds the
 * element's page, asks the injected document manager for that page's editor, and has the editor go
 * to the element.
 */
using System;
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.IDE.DocumentEditors;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Search;

namespace Cognex.Designer.HMI.IDE.Internal.Search {
	[Export(typeof(INavigator))]
	internal class ElementNavigator : INavigator {
		private readonly IDocumentManager documentManager;

		[ImportingConstructor]
		public ElementNavigator(IDocumentManager documentManager) {
			this.documentManager = documentManager;
		}

		public bool CanList(IApplicationComponent component) {
			return component is IElement;
		}

		public bool CanNavigate(IApplicationComponent component, string path) {
			// Pages are refused and only an empty path passes, the same path List hands out.
			return (component is IElement) && !(component is Page) && string.IsNullOrEmpty(path);
		}

		public NavigationPath[] List(IApplicationComponent component) {
			return new[] {
					new NavigationPath(component.Handle.Name, "", AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.UI.Utils;component/Images/Rectangle_16x.png"), 16))
				};
		}

		public void NavigateTo(IApplicationComponent component, string path, NavigationParameterDictionary parameters = null) {
			var element = (IElement)component;
			var page = ElementTreeHelper.GetPage(element);
			// A null editor or any non-UIEditor result leaves navigation a silent no-op.
			if (!(documentManager.GetEditor(page, "", true) is UIEditor editor))
				return;
			editor.GoToElement(element);
		}
	}
}
