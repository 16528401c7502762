/*
 * Carries the old and new values of a changed node property as event data, fixed when constructed
 * and exposed only through read-only properties.
 */
using System;


namespace Cognex.Telvaren.InSight.Controls.OCV
{
    public class TelvarenOcvNodePropertyChangedEventArgs<T> : EventArgs
    {
        private readonly T _oldValue;
        private readonly T _newValue;

        public T OldValue
        {
            get { return _oldValue; }
        }

        public T NewValue
        {
            get { return _newValue; }
        }

        public TelvarenOcvNodePropertyChangedEventArgs(T oldvalue, T newvalue)
        {
            _oldValue = oldvalue;
            _newValue = newvalue;
        }
    }
}
