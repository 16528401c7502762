/*
 * An NLog target that keeps each written log event in one static list shared by all instances,
 * trimmed from the oldest end, except when the host is in run-time mode. For every written event
 * it also raises the static ItemAdded event, whether or not the event was stored.
 */
using System;
using System.Collections.Generic;
using NLog;
using NLog.Targets;
namespace Cognex.Designer.Implementation
{
    public class LogTarget : TargetWithLayout
    {
        /// <summary>
        /// Holds at most 5001 entries because trimming happens before the add.
        /// </summary>
        static readonly List<LogEventInfo> fItems = (new List<LogEventInfo>());
        public static List<LogEventInfo> Items { get { return fItems; } }
        private static EventHandler fItemAdded;
        public static event EventHandler ItemAdded
        {
            // Retries the compare-exchange until no other thread has swapped the delegate between
            // the read and the write, so concurrent subscriptions are not lost.
            add
            {
                EventHandler initialValue;
                EventHandler compareValue;
                initialValue = fItemAdded;
                do
                {
                    compareValue = initialValue;
                    EventHandler newValue = (EventHandler)Delegate.Combine(compareValue, value);
                    initialValue = System.Threading.Interlocked.CompareExchange(ref fItemAdded, newValue, compareValue);
                }
                while (initialValue != compareValue);
            }
            remove
            {
                EventHandler initialValue;
                EventHandler compareValue;
                initialValue = fItemAdded;
                do
                {
                    compareValue = initialValue;
                    EventHandler newValue = (EventHandler)Delegate.Remove(compareValue, value);
                    initialValue = System.Threading.Interlocked.CompareExchange(ref fItemAdded, newValue, compareValue);
                }
                while (initialValue != compareValue);
            }
        }
        #region Target overrides
        protected override void Write(LogEventInfo logEvent)
        {
            if (!Cognex.Designer.Core.Internal.HostEnvironment.RunTimeMode)
            {
                // At 5001 entries, one is removed and one added, staying at 5001; at 5000, nothing
                // is removed.
                if (fItems.Count > 5000)
                {
                    fItems.RemoveAt(0);
                }
                fItems.Add(logEvent);
            }
            // The local copy keeps a concurrent unsubscribe from nulling the delegate between the
            // check and the call.
            EventHandler handler = fItemAdded;
            if (handler != null)
            {
                // The sender is the log event itself, not the target.
                handler(logEvent, new EventArgs());
            }
        }
        #endregion
    }
}
