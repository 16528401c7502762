/*
 * Filmstrip view model: the Filmstrip model, its frame view models, the selected frames, the
 * available acquisition devices and the display configuration. It also notifies on property
 * changes.
 */
using Cognex.Designer.Devices;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.Versioning;

namespace Cognex.Designer.Sequences.IDE.Playback;

public interface IFilmstripViewModel : INotifyPropertyChanged
{
	IEnumerable<IFrameViewModel> SelectedFrames { get; }

	IAcquisitionDevice[] Devices { get; }

	Filmstrip Model { get; }

	/// <summary>
	/// ObservableCollection, so bound views see frames as they are added or removed.
	/// </summary>
	ObservableCollection<IFrameViewModel> Frames { get; }

	IFilmstripConfiguration FilmstripConfiguration { get; }
}
