/*
 * Exposes the current playback preview source and notifies when it changes.
 */
using System.ComponentModel;
using System.Runtime.Versioning;

namespace Cognex.Designer.Sequences.IDE.Playback;

internal interface IPlaybackPreviewSourceProvider : INotifyPropertyChanged
{
	IPlaybackPreviewSource PreviewSource { get; }
}
