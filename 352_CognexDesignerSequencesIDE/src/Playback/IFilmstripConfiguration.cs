/*
 * Read-only switches that tailor a filmstrip: drop support, which frame and play buttons appear,
 * the status message, confirmation before delete, frame renaming and the title text.
 */
using System.Runtime.Versioning;

namespace Cognex.Designer.Sequences.IDE.Playback;

public interface IFilmstripConfiguration
{
	bool AllowDrop { get; }

	bool ShowNewEmptyFrameButton { get; }

	bool ShowPlayLastButton { get; }

	bool ShowPlayFirstButton { get; }

	bool ShowPlayFromFirstButton { get; }

	bool ShowStatusMessage { get; }

	bool NeedsConfirmationBeforeDelete { get; }

	bool AllowFrameRename { get; }

	string FilmstripTitle { get; }
}
