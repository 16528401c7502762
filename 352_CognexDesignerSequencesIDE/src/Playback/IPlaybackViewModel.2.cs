using System.ComponentModel;

namespace Cognex.Designer.Sequences.IDE.Playback
{
    /// <summary>
    /// The interface for the <see cref="PlaybackViewModel"/> class.
    /// </summary>
    public interface IPlaybackViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// The filmstrip view model
        /// </summary>
        IFilmstripViewModel FilmstripViewModel { get; }

        /// <summary>
        /// True if playback is "running" meaning we are iterating over all frames in the filmstrip.
        /// </summary>
        bool IsPlaying { get; }
    }
}
