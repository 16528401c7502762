namespace Cognex.Designer.Core.Internal
{
    /// <summary>
    /// Event args used by object event triggers.
    /// </summary>
    public class TriggeredObjectEventArgs : TriggeredEventArgs
    {
        private readonly object _attachedData;

        /// <summary>
        /// Creates instance of <see cref="TriggeredObjectEventArgs"/>
        /// </summary>
        /// <param name="event">Attached object event.</param>
        public TriggeredObjectEventArgs(IAttachedObjectEvent @event) : base(@event)
        {
            // AttachedObject is read once here, so Data does not follow later changes to the
            // event's attached object.
            _attachedData = @event.AttachedObject;
        }

        /// <summary>
        /// Gets data associate with this event.
        /// </summary>
        public object Data
        {
            get { return _attachedData; }
        }

    }
}
