/*
 * Exposes the selected frame and raises change notifications for its properties.
 */
using System.ComponentModel;

namespace Cognex.Designer.Sequences.IDE.Playback
{
    internal interface IPlaybackPreviewSource : INotifyPropertyChanged
    {
        Frame SelectedFrame { get; }
    }
}
