using Cognex.Filmstrip;
using System.Collections.Generic;

namespace Cognex.Designer.Filmstrip.IDE
{
	/// <summary>
	/// Read-only settings that decide which filmstrip toolbar buttons, drop, rename, delete
	/// confirmation and status options are shown or allowed, plus its title.
	/// </summary>
	public interface IFilmstripConfiguration
	{
		/// <summary>
		/// true if we allow the user to drag and drop images from outside the IDE into the filmstrip
		/// false otherwise.
		/// </summary>
		bool AllowDrop { get; }

		/// <summary>
		///  true if the play last from button will be available in the UI
		/// </summary>
		bool ShowPlayLastButton { get; }
		
		/// <summary>
		///  true if the play first from button will be available in the UI
		/// </summary>
		bool ShowPlayFirstButton { get; }
		
		/// <summary>
		/// true if the play from first button will be available in the UI
		/// </summary>
		bool ShowPlayFromFirstButton { get; }

		/// <summary>
		/// true if the filmstrip should show the status message
		/// </summary>
		bool ShowStatusMessage { get; }

		/// <summary>
		/// true if the user should be presented with a confirmation dialog before deleting frames
		/// </summary>
		bool NeedsConfirmationBeforeDelete { get; }

		/// <summary>
		/// Allow renaming frame
		/// </summary>
		bool AllowFrameRename { get; }

		/// <summary>
		/// Filmstrip title
		/// </summary>
		string FilmstripTitle { get; }

		/// <summary>
		/// Factory for re-creating custom data.
		/// </summary>
		IAcquisitionCustomDataFactory CustomDataFactory { get; }

		/// <summary>
		/// Returns the set of tool bar extensions to insert in the toolbar.
		/// </summary>
		IEnumerable<IFilmstripToolBarExtensionProvider> ToolBarExtensionProviders { get; }

		/// <summary>
		/// Loads all orphan files
		/// </summary>
		void LoadOrphanFiles(Cognex.Filmstrip.Filmstrip filmstrip, IEnumerable<string> orphanFileNames, List<IAcquisitionSource> acquisitionSources);
	}
}
