using System;

namespace Cognex.Designer.Core.FluentOperations
{
    /// <summary>
    /// Each configuration method returns an IFluentOperation&lt;TResult&gt;, so calls can be
    /// chained before the operation runs through ExecuteSynchronously or await.
    /// </summary>
    public interface IFluentOperation<TResult>
    {
        IFluentOperation<TResult> InCaseOfErrorReturn(TResult fallbackresult);
        IFluentOperation<TResult> WithContext(IOperationContext context);
        /// <summary>
        /// TException is limited to Exception types, and this handler maps a caught exception of
        /// that type to a TResult.
        /// </summary>
        IFluentOperation<TResult> InCaseOfExceptionReturn<TException>(Func<TException, TResult> handler) where TException : Exception;
        IFluentOperation<TResult> InCaseOfExceptionReturn<TException>(Action<TException> handler, TResult fallbackResult) where TException : Exception;
        IFluentOperation<TResult> InCaseOfExceptionReturn<TException>(TResult fallbackResult) where TException : Exception;
        IFluentOperation<TResult> WithPrerequisite(Func<bool> prerequisite, TResult fallbackResult);
        IFluentOperation<TResult> OnResult(TResult result, Action handler);
        TResult ExecuteSynchronously();
        /// <summary>
        /// Because it exposes GetAwaiter, callers can await the operation directly and get a
        /// TResult.
        /// </summary>
        System.Runtime.CompilerServices.TaskAwaiter<TResult> GetAwaiter();
    }
}
