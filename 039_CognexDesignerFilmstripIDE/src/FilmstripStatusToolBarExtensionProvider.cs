/*
 * Supplies the filmstrip toolbar with a playback status toolbar. Composition injects the document
 * manager and navigation service through the importing constructor, and each GetToolBar call
 * builds a new PlaybackStatusToolBar for the given filmstrip toolbar, passing it those two
 * services.
 */
using System.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Versioning;
using System.Windows.Controls;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Annotations;
using Cognex.Designer.IDE.Internal.Search;
using Cognex.Filmstrip;

namespace Cognex.Designer.Filmstrip.IDE
{
	[Shared]
	[Export(typeof(FilmstripStatusToolBarExtensionProvider))]
	[UsedImplicitly]
	public class FilmstripStatusToolBarExtensionProvider : IFilmstripToolBarExtensionProvider
	{
		private readonly IDocumentManager _documentManager;
		private readonly ISystemNavigationService _navigationService;

		[ImportingConstructor]
		public FilmstripStatusToolBarExtensionProvider(IDocumentManager documentManager, ISystemNavigationService navigationService)
		{
			_documentManager = documentManager;
			_navigationService = navigationService;
		}

		public ToolBar GetToolBar(FilmstripToolbar filmstripToolbar)
		{
			return new PlaybackStatusToolBar(filmstripToolbar, _documentManager, _navigationService);
		}

		/// <summary>
		/// A constant uint.MaxValue, the largest value the type can hold, so no other provider can
		/// report a higher order.
		/// </summary>
		public uint Order
		{ 
			get
			{
				return uint.MaxValue;
			}
		}
	}
}
