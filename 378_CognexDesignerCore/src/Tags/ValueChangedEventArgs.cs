using System;

namespace Cognex.Designer.Core.Tags
{
    /// <summary>
    /// Event data for ValueChanged event on tags.
    /// </summary>
    public class ValueChangedEventArgs : EventArgs
    {
        private readonly object _currentValue;

        /// <summary>
        /// Keeps the reference passed in; handlers see a later change only if that object itself is
        /// mutated.
        /// </summary>
        public ValueChangedEventArgs(object currentValue)
        {
            _currentValue = currentValue;
        }

        /// <summary>
        /// Current value of the tag.
        /// </summary>
        public object CurrentValue
        {
            get { return _currentValue; }
        }
    }
}
