using System;

namespace Cognex.Designer.Devices
{
    /// <summary>
    /// Represents the subscription value change event arguments. 
    /// </summary>
    public class SubscriptionValueChangeEventArgs : EventArgs
    {
        /// <summary>
        /// Both fields are set once in the constructor, so handlers see the path and value as they
        /// were when the change was raised.
        /// </summary>
        private readonly string _path;
        private readonly object _value;

        /// <summary>
        /// Initializes a new instance of the SubscriptionValueChangeEventArgs class. 
        /// </summary>
        /// <param name="path"> The subscription path. </param>
        /// <param name="value"> The subscription value. </param>
        public SubscriptionValueChangeEventArgs(string path, object value)
        {
            _path = path;
            _value = value;
        }

        /// <summary>
        /// The subscription path. 
        /// </summary>
        public string Path
        {
            get { return _path; }
        }

        /// <summary>
        /// The subscription value. 
        /// </summary>
        public object Value
        {
            get { return _value; }
        }
    }
}
