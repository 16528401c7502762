/*
 * Holds a struct value and raises Changed only when the new value is not Equals to the old one, so
 * reassigning an equal value stays silent.
 */
using System;

namespace Cognex.Filmstrip
{
    public class NotifyValue<T> : INotifyValue<T> where T: struct
    {
        private T _value;

        public T Value
        {
            get => this._value;
            set
            {
                if (value.Equals(this._value))
                {
                    return;
                }
                
                this._value = value;
                Changed?.Invoke(this, EventArgs.Empty);
            }
        }
        
        public event EventHandler? Changed;
    }
}
