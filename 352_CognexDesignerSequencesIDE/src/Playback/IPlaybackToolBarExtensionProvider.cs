/*
 * Supplies an extra ToolBar built for a given playback view model.
 */
using System.Runtime.Versioning;
using System.Windows.Controls;

namespace Cognex.Designer.Sequences.IDE.Playback;

public interface IPlaybackToolBarExtensionProvider
{
	ToolBar GetToolBar(IPlaybackViewModel playbackViewModel);
}
