using System;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Linq;

namespace Cognex.Utilities.Controls.ViewModels.Common
{
    /// <summary>
    /// Property changes of a view model as a stream: each change of one of the named properties
    /// emits that property's name.
    /// </summary>
    public static class PropertyChangeObservables
    {
        public static IObservable<string> OnPropertiesChange(this INotifyPropertyChanged source, params string[] propertyNames)
        {
            return Observable.FromEventPattern<PropertyChangedEventHandler, PropertyChangedEventArgs>(
                    h => source.PropertyChanged += h,
                    h => source.PropertyChanged -= h)
                .Select(e => e.EventArgs.PropertyName)
                .Where(name => propertyNames.Contains(name));
        }

        public static IObservable<string> OnPropertyChanges(this INotifyPropertyChanged source, params string[] propertyNames)
        {
            return source.OnPropertiesChange(propertyNames);
        }
    }
}
