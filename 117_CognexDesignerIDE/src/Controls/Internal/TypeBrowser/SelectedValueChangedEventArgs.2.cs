/*
 * Carries the values before and after a selection change for a routed event. The event it is
 * raised on goes to RoutedEventArgs, and both values are kept read-only as plain objects, so
 * handlers must cast them.
 */
using System.Windows;

namespace Cognex.Designer.IDE.Controls.Internal.TypeBrowser
{
    public class SelectedValueChangedEventArgs : RoutedEventArgs
    {
        private readonly object oldValue;
        private readonly object newValue;

        public object OldValue
        {
            get
            {
                return this.oldValue;
            }
        }

        public object NewValue
        {
            get
            {
                return this.newValue;
            }
        }

        public SelectedValueChangedEventArgs(RoutedEvent routedEvent, object oldValue, object newValue) : base(routedEvent)
        {
            this.oldValue = oldValue;
            this.newValue = newValue;
        }
    }
}
