using System.ComponentModel;

namespace Cognex.Tuna.Common
{
    public abstract partial class TunaObservableObject
    {
        protected partial class ConnectProperty
        {
            /// <summary>
            /// Forwards changes of the notifier's src property as changes of t's dst property,
            /// until disposed.
            /// </summary>
            public ConnectProperty(INotifyPropertyChanged prop, string src, TunaObservableObject t, string dst)
            {
                notifier = prop;
                sourceName = src;
                target = t;
                destinationName = dst;
                notifier.PropertyChanged += OnPropertyChanged;
            }
        }
    }
}
