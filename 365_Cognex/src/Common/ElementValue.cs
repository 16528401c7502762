/*
 * Holds a value of type T together with Enabled and Visible flags, and raises a separate changed
 * event for each of Value, Enabled, Visible and Comparer. Each setter compares the old and new
 * values and fires only on a real change, so assigning the current value is silent. A new instance
 * starts with Enabled and Visible false and no comparer. Implicit conversions turn a bare T into a
 * fresh instance and read the value back out.
 */
using System;
using System.Annotations;
using System.Collections.Generic;

namespace Cognex.Common
{
    public class ElementValue<T>
    {
        /// <summary>
        /// Null means EqualityComparer&lt;T&gt;.Default is used when Value is set.
        /// </summary>
        private IEqualityComparer<T> mComparer;
        private T mValue;
        private bool mEnabled;
        private bool mVisible;

        public ElementValue()
            : this(default(T))
        {
        }


        public ElementValue(T value)
        {
            mComparer = null;
            mValue = value;
            mEnabled = false;
            mVisible = false;
        }

        public event EventHandler ComparerChanged;
        public IEqualityComparer<T> Comparer
        {
            get
            { 
                return mComparer; 
            }
            set
            {
                // Compared by reference: assigning an equal but distinct comparer still raises
                // ComparerChanged, and swapping comparers does not re-check Value or raise
                // ValueChanged.
                if (!ReferenceEquals(mComparer, value))
                {
                    mComparer = value;
                    OnComparerChanged(EventArgs.Empty);
                }
            }
        }

        public event EventHandler ValueChanged;
        public T Value
        {
            get 
            { 
                return mValue; 
            }
            set
            {
                // Example: with StringComparer.OrdinalIgnoreCase, setting "ABC" over "abc" counts
                // as equal, so the stored "abc" stays and ValueChanged does not fire.
                var comparer = mComparer ?? EqualityComparer<T>.Default;
                if (comparer.Equals(mValue, value) == false)
                {
                    mValue = value;
                    OnValueChanged(EventArgs.Empty);
                }
            }
        }

        public event EventHandler EnabledChanged;
        public bool Enabled
        {
            get
            {
                return mEnabled;
            }
            set
            {
                if (mEnabled != value)
                {
                    mEnabled = value;
                    OnEnabledChanged(EventArgs.Empty);
                }
            }
        }

        public event EventHandler VisibleChanged;
        public bool Visible
        {
            get
            {
                return mVisible;
            }
            set
            {
                if (mVisible != value)
                {
                    mVisible = value;
                    OnVisibleChanged(EventArgs.Empty);
                }
            }
        }

        protected virtual void OnComparerChanged(EventArgs e)
        {
            // Copying the delegate first keeps a handler removed on another thread from nulling it
            // between the check and the call.
            var handler = ComparerChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnValueChanged(EventArgs e)
        {
            var handler = ValueChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        } // OnValueChanged

        protected virtual void OnEnabledChanged(EventArgs e)
        {
            var handler = EnabledChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnVisibleChanged(EventArgs e)
        {
            var handler = VisibleChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public static implicit operator ElementValue<T>(T value)
        {
            return new ElementValue<T>(value);
        }

        /// <summary>
        /// A null ElementValue throws NullReferenceException here, and the Enabled and Visible
        /// state is dropped.
        /// </summary>
        public static implicit operator T(ElementValue<T> value)
        {
            return value.mValue;
        }
    }
}
