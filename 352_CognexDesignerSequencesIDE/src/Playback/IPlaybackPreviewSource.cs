/*
 * Internal source of the selected Frame, with property change notification.
 */
using System.ComponentModel;
using System.Runtime.Versioning;

namespace Cognex.Designer.Sequences.IDE.Playback;

internal interface IPlaybackPreviewSource : INotifyPropertyChanged
{
	Frame SelectedFrame { get; }
}
