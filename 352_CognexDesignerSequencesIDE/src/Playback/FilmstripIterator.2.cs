namespace Cognex.Designer.Sequences.IDE.Playback
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using Cognex.Designer.IDE.Annotations;

    /// <summary>
    /// Iterator class for the Filmstrip collection to provide loop and condition behavior
    /// </summary>
    internal class FilmstripIterator : INotifyPropertyChanged, IEnumerator<Frame>
    {
        private readonly Filmstrip filmstrip;
        private Frame current;
        /// <summary>
        /// Position of current in the filmstrip, or -1 when there is no current frame.
        /// </summary>
        private int index;

        /// <summary>
        /// default constructor
        /// </summary>
        /// <param name="filmstrip">filmstrip collection containing frame sets</param>
        public FilmstripIterator(Filmstrip filmstrip)
        {
            this.filmstrip = filmstrip;
            // Goes through the setter, which sets index to -1 because null is not in the
            // collection.
            this.Current = null;
            this.filmstrip.CollectionChanged += this.FilmstripOnCollectionChanged;
        }

        /// <inheritdoc/>
        public void Dispose()
        {
            // Unsubscribing is required, since the filmstrip's event otherwise keeps this iterator
            // alive.
            this.filmstrip.CollectionChanged -= this.FilmstripOnCollectionChanged;
        }

        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;

        /// <inheritdoc />
        public Frame Current
        {
            get => this.current;
            set
            {
                // IndexOf gives -1 for a frame not in the filmstrip, which keeps index and current
                // consistent with the null assigned below.
                this.index = this.filmstrip.IndexOf(value);
                this.current = this.filmstrip.Contains(value) ? value : null;
            }
        }

        /// <inheritdoc />
        object IEnumerator.Current => this.Current;

        #region Methods

        /// <summary>
        /// Move to the first Frame in the Filmstrip
        /// </summary>
        /// <returns>true if first exists</returns>
        public bool MoveFirst()
        {
            if (!this.filmstrip.Any())
            {
                return false;
            }

            this.index = 0;
            this.current = this.filmstrip.First();

            return true;
        }

        /// <summary>
        /// Moves the previous FrameSet in the filmstrip, and if this is the first FrameSet in the filmstrip, loops to the
        /// end of the filmstrip instead
        /// </summary>
        /// <returns>true if previous is returned, false if no previous FrameSet exists</returns>
        public bool MovePrevious()
        {
            if (!this.filmstrip.Any())
            {
                return false;
            }

            // With no current frame there is nothing to step back from; unlike MoveNext this does
            // not start at an end.
            if (this.index == -1)
            {
                return false;
            }

            // Adding Count before the modulo keeps the result non-negative, so index 0 in a strip
            // of 5 wraps to (0 - 1 + 5) % 5 = 4.
            this.index = ((this.index - 1) + this.filmstrip.Count) % this.filmstrip.Count;

            this.current = this.filmstrip[this.index];

            return true;
        }

        /// <summary>
        /// Moves to the next FrameSet in the filmstrip, and if this is the end of the filmstrip, loops to the beginning of
        /// the filmstip instead
        /// </summary>
        /// <returns>true if next is exists, false if no FrameSet exists</returns>
        public bool MoveNext()
        {
            if (!this.filmstrip.Any())
            {
                return false;
            }

            // With no current frame, MoveNext starts at the first frame instead of stepping past
            // it.
            if (this.index == -1)
            {
                this.index = 0;
            }
            else
            {
                // Wraps the last frame back to the first, for example (4 + 1) % 5 = 0.
                this.index = (this.index + 1) % this.filmstrip.Count;
            }

            this.current = this.filmstrip[this.index];

            return true;
        }

        /// <inheritdoc />
        public void Reset()
        {
            this.Current = null;
        }

        /// <summary>
        /// Move to the last Frame in the Filmstrip
        /// </summary>
        /// <returns>true if last exists</returns>
        public bool MoveLast()
        {
            if (!this.filmstrip.Any())
            {
                return false;
            }

            this.index = this.filmstrip.Count - 1;
            this.current = this.filmstrip.Last();

            return true;
        }
        #endregion

        #region Events

        /// <inheritdoc />
        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Called when the filmstrip's collection changes, this method keeps the current frame and its index in step
        /// with removals and resets of the filmstrip.
        /// </summary>
        /// <param name="sender">the collection where removal  or addition has occured.</param>
        /// <param name="args">The collection changed event args</param>
        private void FilmstripOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            // With no current frame, index is already -1 and no change needs tracking.
            if (this.Current is null)
            {
                return;
            }

            var action = args.Action;
            switch (action)
            {
                // Removing the current frame clears the position, so the next MoveNext starts from
                // the first frame.
                case NotifyCollectionChangedAction.Remove when args.OldItems.Contains(this.Current):
                    this.index = -1;
                    this.current = null;

                    break;
                // Removals before the current frame shift it left by the number of removed items,
                // so index still points at current. Adds, moves and replaces are not tracked here.
                case NotifyCollectionChangedAction.Remove when args.OldStartingIndex < this.index:
                    this.index -= args.OldItems.Count;
                    break;
                // Clear raises Reset, after which no old frame can be current.
                case NotifyCollectionChangedAction.Reset:
                    this.index = -1;
                    this.current = null;
                    break;
            }
        }
        #endregion
    }
}
