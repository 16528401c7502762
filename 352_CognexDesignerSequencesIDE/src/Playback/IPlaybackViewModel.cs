/*
 * Playback view model that exposes its filmstrip and whether playback is running.
 */
using System.ComponentModel;
using System.Runtime.Versioning;

namespace Cognex.Designer.Sequences.IDE.Playback;

public interface IPlaybackViewModel : INotifyPropertyChanged
{
	IFilmstripViewModel FilmstripViewModel { get; }

	bool IsPlaying { get; }
}
