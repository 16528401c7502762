using System;
using System.ComponentModel;

namespace Cognex.Tuna.Common
{
    /// <summary>
    /// The class which manages downloading progress.
    /// </summary>
    public class DownloadingProgress : IReadonly<double>, INotifyPropertyChanged, IProgress<double>
    {
        /// <summary>
        /// The event which occurs when a property is changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets the downloading progress. [0.0, 1.0]
        /// </summary>
        public double Value { get; private set; }

        /// <summary>
        /// Reports a progress update.
        /// </summary>
        /// <param name="value">The downloading progress. [0.0, 1.0]</param>
        public void Report(double value)
        {
            // The value is not clamped to [0, 1], and the event fires even when the value is
            // unchanged, on the reporting thread.
            this.Value = value;
            // Copy to a local so an unsubscribe between the null check and the call cannot leave a
            // null handler.
            PropertyChangedEventHandler eventhandler = this.PropertyChanged;
            if (!(eventhandler is null))
            {
                eventhandler(this, new PropertyChangedEventArgs(nameof(Value)));
            }
        }
    }
}
