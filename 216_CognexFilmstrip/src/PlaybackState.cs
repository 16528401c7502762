/*
 * Holds observable playback data: the target's mode, the last frame played and the frames selected
 * in the view. Each setter ignores a value equal to the current one (enum or reference equality)
 * and otherwise raises PropertyChanged with its own name. TargetState can be set by any code; the
 * frame properties can be set only within the assembly.
 */
using System.ComponentModel;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Cognex.Filmstrip
{
    public sealed class PlaybackState : INotifyPropertyChanged
    {
        private Frame _lastPlayedFrame;
        private IEnumerable<IFrameViewModel> _selectedFrames;
        private FilmstripTargetState _targetState;

        public event PropertyChangedEventHandler PropertyChanged;

        public FilmstripTargetState TargetState
        {
            get => _targetState;
            set
            {
                if (value == _targetState)
                {
                    return;
                }

                _targetState = value;
                OnPropertyChanged();
            }
        }

        public Frame LastPlayedFrame
        {
            get => _lastPlayedFrame;
            internal set
            {
                if (value == _lastPlayedFrame)
                {
                    return;
                }

                _lastPlayedFrame = value;
                OnPropertyChanged();
            }
        }

        public IEnumerable<IFrameViewModel> SelectedFrames
        {
            get => _selectedFrames;
            internal set
            {
                if (value == _selectedFrames)
                {
                    return;
                }

                _selectedFrames = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Public, so other code can raise a notification for any name; with no argument, the
        /// calling member's name is used.
        /// </summary>
        public void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
