using System.ComponentModel;


namespace Cognex.Telvaren.View.Implementation
{
    /// <summary>
    /// Event arguments to specify the new value in an <c>ValueChanging</c> event.
    /// </summary>
    /// <seealso cref="TelvarenToggleView.ValueChanging"/>
    /// <seealso cref="TelvarenValueChangingEventArgs.NewValue"/>
    public class TelvarenValueChangingEventArgs : CancelEventArgs
    {
        /// <summary>
        /// Held as object, so a condition value is boxed.
        /// </summary>
        private object _newValue;

        public TelvarenValueChangingEventArgs(object newValue)
        {
            _newValue = newValue;
        }

        /// <summary>
        /// Gets or sets the new value.
        /// </summary>
        /// <value>The new value.</value>
        public object NewValue
        {
            get
            {
                return _newValue;
            }
            // The toggle view reads only Cancel after the handlers run, so a NewValue set by a
            // handler has no effect on the value that is applied.
            set
            {
                _newValue = value;
            }
        }
    }
}
