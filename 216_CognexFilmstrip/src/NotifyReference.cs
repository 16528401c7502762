/*
 * Holds a reference and raises Changed only when a different instance is assigned, so distinct but
 * equal objects still count as a change.
 */
using System;

namespace Cognex.Filmstrip
{
    public class NotifyReference<T> : INotifyValue<T> where T: class
    {
        private T? _value;

        public T? Value
        {
            get => this._value;
            set
            {
                if (ReferenceEquals(value, this._value))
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
