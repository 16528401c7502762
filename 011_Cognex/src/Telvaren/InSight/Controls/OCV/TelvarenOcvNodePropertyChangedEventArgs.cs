namespace Cognex.Telvaren.InSight.Controls.OCV
{
    using System;

    /// <summary>
    /// Notifies the Designer that a Property Grid has change in a TelvarenOcvNodeCollection.
    /// </summary>
    /// <typeparam name="T">The desired type for the data.</typeparam>
    public class TelvarenOcvNodePropertyChangedEventArgs<T> : EventArgs
    {
        /// <summary>
        /// Both values are fixed at construction, so a handler sees the pair exactly as the raiser
        /// passed it.
        /// </summary>
        private readonly T _oldValue;
        private readonly T _newValue;
        
        /// <summary>
        /// The OldValue property of the changed object.
        /// </summary>
        public T OldValue
        {
            get
            {
                return _oldValue;
            }
        }

        /// <summary>
        /// The NewValue property of the changed object.
        /// </summary>
        public T NewValue
        {
            get
            {
                return _newValue;
            }
        }

        /// <summary>
        /// Constructor for TelvarenOcvNodePropertyChangedEventArgs.
        /// </summary>
        /// <param name="oldvalue">The original property.</param>
        /// <param name="newvalue">The changed property.</param>
        public TelvarenOcvNodePropertyChangedEventArgs(T oldvalue, T newvalue)
        {
            _oldValue = oldvalue;
            _newValue = newvalue;
        }
    }
}
