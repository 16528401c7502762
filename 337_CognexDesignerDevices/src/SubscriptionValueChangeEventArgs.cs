/*
 * Read-only pair of a path and its new value, passed to ValueChanged handlers when a device raises
 * a change.
 */
using System;

namespace Cognex.Designer.Devices
{
    public class SubscriptionValueChangeEventArgs : EventArgs
    {
        private readonly string path;
        private readonly object value;

        public SubscriptionValueChangeEventArgs(string path, object value)
        {
            this.path = path;
            this.value = value;
        }

        public string Path
        {
            get { return path; }
        }

        public object Value
        {
            get { return value; }
        }
    }
}
