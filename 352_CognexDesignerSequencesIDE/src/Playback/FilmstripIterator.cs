/*
 * Steps back and forth through a filmstrip's frames, with optional wraparound, and keeps its
 * position valid while the frame list changes. An index of -1 with a null Current means "before
 * the first frame", which is the state after construction, Reset, or the loss of the current
 * frame. The constructor subscribes to the frame collection's change notifications and Dispose
 * unsubscribes, so Dispose must be called to release the filmstrip. MoveFirst and MoveLast ignore
 * looping.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Cognex.Designer.Sequences.IDE.Playback
{
    internal class FilmstripIterator : INotifyPropertyChanged, IEnumerator<Frame>
    {
        private readonly Filmstrip _filmstrip;
        private readonly IList<Frame> _filmstripFrames;

        private Frame _current;
        private int _currentIndex;

        public event PropertyChangedEventHandler PropertyChanged;

        public FilmstripIterator(Filmstrip filmstrip)
        {
            _filmstrip = filmstrip;
            _filmstripFrames = filmstrip.Frames;
            ((INotifyCollectionChanged)_filmstrip.Frames).CollectionChanged += CollectionChanged;
            Current = null;
        }

        /// <summary>
        /// When true, MoveNext and MovePrevious wrap around the ends instead of returning false.
        /// </summary>
        public bool LoopingEnabled { get; set; } = false;
        public Frame Current
        {
            get { return _current; }
            set
            {
                // IndexOf returns -1 for null or for a frame not in the list, so such a value puts
                // the iterator back before the first frame.
                _currentIndex = _filmstripFrames.IndexOf(value);
                _current = _filmstripFrames.Contains(value) ? value : null;
            }
        }

        object IEnumerator.Current => Current;

        public void Dispose()
        {
            ((INotifyCollectionChanged)_filmstrip.Frames).CollectionChanged -= CollectionChanged;
        }

        public bool MoveFirst()
        {
            if (!_filmstripFrames.Any())
                return false;

            _currentIndex = 0;
            _current = _filmstripFrames.First();
            return true;
        }

        public bool MoveLast()
        {
            if (!_filmstripFrames.Any())
                return false;

            _currentIndex = _filmstripFrames.Count - 1;
            _current = _filmstripFrames.Last();
            return true;
        }

        public bool MoveNext()
        {
            if (!_filmstripFrames.Any())
                return false;

            // From the before-first state, the next step always lands on frame 0, whether or not
            // looping is enabled.
            if (_currentIndex == -1)
            {
                _currentIndex = 0;
                _current = _filmstripFrames[0];
                return true;
            }

            // Without looping, stepping past the last frame fails and leaves Current unchanged.
            if (!LoopingEnabled && _currentIndex == _filmstripFrames.Count() - 1)
            {
                return false;
            }

            _currentIndex++;

            if (LoopingEnabled)
            {
                // With 3 frames and index 2, the index becomes 3 % 3 = 0, the first frame.
                _currentIndex %= _filmstripFrames.Count;
            }

            _current = _filmstripFrames[_currentIndex];
            return true;
        }

        public bool MovePrevious()
        {
            // Without looping, stepping back from frame 0 or from before-first fails.
            if (!LoopingEnabled && _currentIndex <= 0)
                return false;

            if (!_filmstripFrames.Any())
                return false;

            _currentIndex--;

            if (LoopingEnabled)
            {
                // Adding Count keeps the modulo operand non-negative; with 3 frames at index 0, -1
                // becomes (-1 + 3) % 3 = 2, the last frame.
                _currentIndex = ((_currentIndex + _filmstripFrames.Count) % _filmstripFrames.Count());
            }

            _current = _filmstripFrames[_currentIndex];
            return true;
        }

        public void Reset()
        {
            // Goes through the setter so the index also becomes -1, and the next MoveNext yields
            // frame 0.
            Current = null;
        }

        private void CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // With no current frame there is no position to adjust.
            if (Current == null)
                return;

            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Remove:
                    // The current frame itself was removed, so the iterator falls back to
                    // before-first.
                    if (((IList)e.OldItems).Contains(Current))
                    {
                        _currentIndex = -1;
                        Current = null;
                    }
                    else
                    {
                        // Removal before the current frame shifts it down; with the current frame
                        // at index 5 and two frames removed from index 1, the index becomes 3.
                        if (e.OldStartingIndex < _currentIndex)
                        {
                            _currentIndex = _currentIndex - e.OldItems.Count;
                        }
                    }

                    break;
                case NotifyCollectionChangedAction.Add:
                case NotifyCollectionChangedAction.Replace:
                    // Locate the current frame again; it is cleared if it is no longer in the list.
                    Current = _current;
                    break;
                case NotifyCollectionChangedAction.Reset:
                    // After a collection reset the old position means nothing, so the iterator
                    // returns to before-first.
                    _currentIndex = -1;
                    Current = null;
                    break;
            }
        }
    }
}
