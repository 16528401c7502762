/*
 * Supplies the current preview source and notifies listeners when its properties change.
 */
using System.ComponentModel;

namespace Cognex.Designer.Sequences.IDE.Playback
{
    internal interface IPlaybackPreviewSourceProvider : INotifyPropertyChanged
    {
        IPlaybackPreviewSource PreviewSource { get; }
    }
}
