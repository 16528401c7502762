using System.Windows.Controls;

namespace Cognex.Designer.Sequences.IDE.Playback
{
    /// <summary>
    /// Interface for an object that can provide a toolbar for controlling the <see cref="Playback" /> of a sequence.
    /// </summary>
    public interface IPlaybackToolBarExtensionProvider
    {
        /// <summary>
        /// Returns a new toolbar instance
        /// </summary>
        /// <param name="playbackViewModel">the playback view model for this instance</param>
        /// <returns>a new toolbar instance; or null if no toolbar is available</returns>
        ToolBar GetToolBar(IPlaybackViewModel playbackViewModel);
    }
}
