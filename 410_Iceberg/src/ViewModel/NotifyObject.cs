/*
 * Base for bindable objects. It raises PropertyChanged with the name of the calling property,
 * which is filled in by CallerMemberName.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;

namespace Iceberg.ViewModel
{
    public class NotifyObject : INotifyPropertyChanged
    {
        /// <summary>
        /// Returns false and raises no event when the new value equals the old one. Callers use the
        /// returned bool to tell whether anything changed.
        /// </summary>
        protected bool Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }

            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
