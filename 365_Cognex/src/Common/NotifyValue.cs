/*
 * Wraps a value that raises ValueChanged when set to something unequal. ForceUpdate stores a value
 * unconditionally and lets the caller choose whether to notify.
 */
using System;
using System.Collections.Generic;

namespace Cognex.Common
{
    public class NotifyValue<T>
    {
        private T mValue;


        public NotifyValue(bool notify = false)
            : this(default(T), notify)
        {
        }


        public NotifyValue(T value, bool notify = false)
        {
            // Constructors default to no notification, and no handler can be attached yet anyway.
            ForceUpdate(value, notify);
        }

        public IEqualityComparer<T> Comparer { get; set; }

        public T Value
        {
            get
            {
                return mValue;
            }
            set
            {
                // Changing Comparer raises no event and does not re-check the stored value; a null
                // comparer falls back to the default one.
                var comparer = Comparer ?? EqualityComparer<T>.Default;
                if (comparer.Equals(mValue, value) == false)
                {
                    ForceUpdate(value);
                }
            }
        }

        public event EventHandler ValueChanged;

        private void FireValueChanged()
        {
            var handler = ValueChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        } // FireValueChanged

        public void ForceUpdate(T value, bool notify = true)
        {
            mValue = value;
            if (notify)
            {
                FireValueChanged();
            }
        } // ForceUpdate

        /// <summary>
        /// Throws NullReferenceException for a null wrapper.
        /// </summary>
        public static implicit operator T(NotifyValue<T> value)
        {
            return value.Value;
        }
    }
}
