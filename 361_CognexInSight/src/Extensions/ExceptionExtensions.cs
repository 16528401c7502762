using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Extensions {

    /// <summary>Contains extension methods for the Exception class.</summary>
    /// <threadsafety static="true" instance="false"/>
    [ComVisible(false)]
    public static class ExceptionExtensions {

        /// <summary>Finds an inner exception of the specified type in the given exception.</summary>
        /// <typeparam name="TInnerException">The type to find.</typeparam>
        /// <param name="ex">The exception that may hold an exception of the specified type.</param>
        /// <returns>The exception found, or null if not found.</returns>
        public static TInnerException FindInnerException<TInnerException>(this Exception ex) where TInnerException : Exception {
            TInnerException exception = null;
            // A null exception ends the recursion. If a level has no inner exception, the
            // recursive call gets null and returns null.
            if (ex != null) {
                exception = ex.InnerException as TInnerException;
                // The direct inner exception is checked first, then the search walks deeper, so
                // the outermost match wins.
                exception = exception ?? ex.InnerException.FindInnerException<TInnerException>();
            }
            return exception;
        }
    }
}
