/*
 * Disposable frame view model that links its parent filmstrip, the Frame model, its burst view
 * models and a command for deleting the frame.
 */
using System;
using System.ComponentModel;
using System.Runtime.Versioning;
using System.Windows.Input;

namespace Cognex.Designer.Sequences.IDE.Playback;

public interface IFrameViewModel : IDisposable, INotifyPropertyChanged
{
	IFilmstripViewModel Parent { get; }

	Frame Model { get; }

	IBurstViewModel[] Bursts { get; }

	ICommand DeleteFrameCommand { get; }
}
