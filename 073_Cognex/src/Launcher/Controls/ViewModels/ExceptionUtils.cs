using System;
using System.Linq;

namespace Cognex.Launcher.Controls.ViewModels
{
    /// <summary>Tells the errors of an operation that was cancelled from those of one that failed (written from its callers).</summary>
    public static class ExceptionUtils
    {
        /// <summary>
        /// True when the error is a cancellation: an <see cref="OperationCanceledException"/> (a cancelled task's
        /// too), itself, as an inner exception, or as every exception of an aggregate; false for null.
        /// </summary>
        public static bool IsTaskCancelError(this Exception exception)
        {
            switch (exception)
            {
                case null:
                    return false;
                case OperationCanceledException _:
                    return true;
                case AggregateException aggregate:
                    var inner = aggregate.Flatten().InnerExceptions;
                    return inner.Count > 0 && inner.All(IsTaskCancelError);
                default:
                    return IsTaskCancelError(exception.InnerException);
            }
        }
    }
}
