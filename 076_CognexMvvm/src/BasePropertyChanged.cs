using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Cognex.Mvvm
{
    /// <summary>
    /// A base class for types that need to implement <see cref="INotifyPropertyChanged"/>.
    /// </summary>
    /// <remarks>
    /// This class is provided as a convenience for data-bound property implementations.
    /// </remarks>
    public abstract class BasePropertyChanged : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The caller's member name becomes the property name.
        /// </summary>
        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = "")
            => SetFieldExplicit(ref field, value, propertyName);

        /// <summary>
        /// Returns true only when the value differed. Notification is skipped when it is equal.
        /// </summary>
        protected bool SetFieldExplicit<T>(ref T field, T value, string propertyName = "")
        {
            if (!SetFieldWithoutNotification(ref field, value))
                return false;

            FirePropertyChangedExplicit(propertyName);

            return true;
        }

        protected bool SetFieldWithoutNotification<T>(ref T field, T value)
        {
            if (AreEqual(field, value))
                return false;

            // Assigned before notifying, so handlers read the new value.
            field = value;

            return true;
        }

        /// <summary>
        /// Overridable equality, also used by SetBaggedField when change is not forced.
        /// </summary>
        protected virtual bool AreEqual<T>(T leftValue, T rightValue)
            => EqualityComparer<T>.Default.Equals(leftValue, rightValue);

        /// <summary>
        /// Fires the <see cref="PropertyChanged"/> event, identifying the caller by name.
        /// </summary>
        protected void FirePropertyChanged([CallerMemberName] string propertyName = "")
            => FirePropertyChangedExplicit(propertyName);

        /// <summary>
        /// Virtual, and every setter routes through it, so an override sees all notifications.
        /// </summary>
        protected virtual void FirePropertyChangedExplicit(string propertyName)
            => RaisePropertyChangedEvent(new PropertyChangedEventArgs(propertyName));

        /// <summary>
        /// Fires the <see cref="PropertyChanged"/> event, including the <paramref name="args"/> instance given.
        /// </summary>
        protected void RaisePropertyChangedEvent(PropertyChangedEventArgs args)
        {
            // Order is before-hook, event, after-hook. The after-hook is skipped if a handler
            // throws.
            OnBeforePropertyChanged(args.PropertyName);
            PropertyChanged?.Invoke(this, args);
            OnAfterPropertyChanged(args.PropertyName);
        }

        protected virtual void OnBeforePropertyChanged(string propertyName)
        {
        }

        protected virtual void OnAfterPropertyChanged(string propertyName)
        {
        }
    }
}
