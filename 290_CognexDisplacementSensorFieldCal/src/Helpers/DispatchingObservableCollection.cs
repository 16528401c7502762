using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;

namespace Cognex.DisplacementSensorFieldCalibrator.Helpers
{
    /// <summary>
    /// An observable collection whose change notifications are raised on the dispatcher thread of
    /// the application, so lists bound to views may be filled from worker threads.
    /// </summary>
    public class DispatchingObservableCollection<T> : ObservableCollection<T>
    {
        private readonly Dispatcher _dispatcher =
            Application.Current != null ? Application.Current.Dispatcher : Dispatcher.CurrentDispatcher;

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (_dispatcher.CheckAccess())
                base.OnCollectionChanged(e);
            else
                _dispatcher.Invoke(() => base.OnCollectionChanged(e));
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (_dispatcher.CheckAccess())
                base.OnPropertyChanged(e);
            else
                _dispatcher.Invoke(() => base.OnPropertyChanged(e));
        }
    }
}
