#nullable enable

using System;
using System.Windows;
using System.Windows.Input;
using Cognex.Designer.Sequences.Internal;

namespace Cognex.Designer.Sequences.IDE.Internal
{
    /// <summary>
    /// This object will take place of the mouse click event args in the <see cref="TaskPopup"/>.
    /// Contains the event args for the mouse event
    /// Also it contains the sequence that we have right clicked
    /// The location is the location where the event happend in case we are not in the task location
    /// like with Trigger Tasks
    /// </summary>
    public class TaskMouseDownEventArgs : EventArgs
    {
        /// <summary>
        /// Location is stored separately from the mouse event because, for trigger tasks, the click
        /// can happen outside the task's own position.
        /// </summary>
        private readonly Point _location;
        private readonly MouseButtonEventArgs _originalEvent;
        private readonly Sequence _sequence;

        /// <summary>
        /// The original mouse args are kept so handlers can still read the button state and mark
        /// the event handled.
        /// </summary>
        public TaskMouseDownEventArgs(Sequence sequence, MouseButtonEventArgs args, Point location)
        {
            _sequence = sequence;
            _originalEvent = args;
            _location = location;
        }

        public Point Location => _location;

        public MouseButtonEventArgs OriginalEvent => _originalEvent;

        public Sequence Sequence => _sequence;
    }
}
