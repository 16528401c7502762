namespace Cognex.Designer.Core.Internal.Process
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Provides the basic functionality for executing methods on threads.
    /// </summary>
    public abstract class ThreadDispatcher
    {
        private static readonly Dictionary<string, IDispatcher> dispatchers;
        private static readonly object syncLock;

        static ThreadDispatcher()
        {
            // Ids are matched ignoring case under the current culture, so "Main" and "MAIN" name
            // the same dispatcher.
            dispatchers = new Dictionary<string, IDispatcher>(StringComparer.CurrentCultureIgnoreCase);
            syncLock = new object();
        }

        /// <summary>
        /// Executes the specified method asynchronously on the thread the dispatcher was created on.
        /// </summary>
        /// <param name="dispatcherId">The id of the dispatcher to use.</param>
        /// <param name="method">A delegate to a method that takes no parameters.</param>
        /// <param name="args">Parameters to pass to the method.</param>
        [System.Obsolete("Please use Cognex.Designer.Core.Utilities.Dispatcher.BeginInvoke(object obj, string method, object[] args) instead.", false)]
        public static void BeginInvoke(string dispatcherId, System.Delegate method, params object[] args)
        {
            // The lookup throws before anything is queued if the id was never registered or has
            // been cleared.
            IDispatcher dispatcher = GetDispatcher(dispatcherId);
            dispatcher.BeginInvoke(method, args);
        }

        /// <summary>
        /// Executes the specified method synchronously on the thread the dispatcher was created on.
        /// </summary>
        /// <param name="dispatcherId">The id of the dispatcher to use.</param>
        /// <param name="method">A delegate to a method that takes parameters of the same number and type that are passed in the args parameter.</param>
        /// <param name="args">An array of objects to pass as arguments to the specified method. This can be null if the method takes no arguments.</param>
        /// <returns>An object containing the return value passed back from the method call, or null if there is no return value.</returns>
        [System.Obsolete("Please use Cognex.Designer.Core.Utilities.Dispatcher.Invoke(object obj, string method, object[] args) instead.", false)]
        public static object Invoke(string dispatcherId, System.Delegate method, params object[] args)
        {
            // The dispatcher is resolved under the lock, but the call itself runs outside it, so a
            // long synchronous call does not hold up registration.
            IDispatcher dispatcher = GetDispatcher(dispatcherId);
            return dispatcher.Invoke(method, args);
        }

        /// <summary>
        /// Registers another dispatcher with the system.
        /// </summary>
        /// <param name="dispatcherId">The id of the dispatcher to register.</param>
        /// <param name="dispatcher">The dispatcher to register.</param>
        public static void Register(string dispatcherId, IDispatcher dispatcher)
        {
            lock (syncLock)
            {
                // Add rejects a duplicate id, including one that differs only in case, with
                // ArgumentException, and rejects a null id with ArgumentNullException.
                dispatchers.Add(dispatcherId, dispatcher);
            }
        }

        /// <summary>
        /// Clears the static reference to all dispatchers.
        /// </summary>
        public static void ClearAll()
        {
            // After this, every id must be registered again before BeginInvoke or Invoke can use
            // it.
            lock (syncLock)
            {
                dispatchers.Clear();
            }
        }

        /// <summary>
        /// Gets the specified dispatcher.
        /// </summary>
        /// <param name="dispatcherId">The id of the dispatcher to retrieve.</param>
        private static IDispatcher GetDispatcher(string dispatcherId)
        {
            lock (syncLock)
            {
                // An unknown id throws KeyNotFoundException.
                return dispatchers[dispatcherId];
            }
        }
    }
}
