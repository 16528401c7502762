using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Cognex.Controls.ViewModel
{
    /// <summary>
    /// Basic notify property change support
    /// </summary>
    public abstract class BaseNotifyPropertyChanged : INotifyPropertyChanged
    {
        /// <summary>
        /// Raised when a property value has changed
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Invoked before a property has changed and before event subscribers are notified
        /// </summary>
        /// <param name="propertyName">Property name</param>
        protected virtual void BeforePropertyChanged(string propertyName) { }

        /// <summary>
        /// Invoked after a property has changed and event subscribers have been notified
        /// </summary>
        /// <param name="propertyName">Property name</param>
        protected virtual void AfterPropertyChanged(string propertyName) { }

        /// <summary>
        /// Process a change to the property and tell subscribers to react to the change
        /// </summary>
        /// <param name="propertyName">Property name</param>
        protected virtual void FirePropertyChanged([CallerMemberName] string propertyName = "")
        {
            // CallerMemberName supplies the calling property's name when called from a setter.
            // Before and After hooks run even while events are disabled; only PropertyChanged
            // itself is suppressed.
            BeforePropertyChanged(propertyName);
            if (PropertyChangedEventsEnabled)
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

            AfterPropertyChanged(propertyName);
        }

        /// <summary>
        /// Setting to true will enable processing of property changes
        /// </summary>
        protected bool PropertyChangedEventsEnabled { get; set; } = true;
    }
}
