/*
 * Wraps an operation that returns TResult in a configurable pipeline that can run synchronously or
 * be awaited. Each run resolves a context, either the one supplied through WithContext or a
 * freshly created one that is disposed afterwards. It then checks an optional prerequisite and
 * invokes the operation. An exception is mapped to a fallback by the registered exception handlers
 * or by the default error result. The final value is looked up among the registered result
 * callbacks. The configuration methods mutate this instance and return it, so they must be called
 * before execution to take effect.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Cognex.Designer.Core.FluentOperations
{
    public class FluentOperation<TResult> : IFluentOperation<TResult>
    {
        private readonly Func<IOperationContext, TResult> synchronousOperation;
        private readonly Func<IOperationContext, Task<TResult>> asynchronousOperation;
        private readonly Func<IOperationContext> createDefaultContext;
        private readonly Func<Task<IOperationContext>> createAsyncContext;
        /// <summary>
        /// Keyed by exact result value; Add rejects a duplicate key, so each value can have only
        /// one callback.
        /// </summary>
        private readonly Dictionary<TResult, Action> onResultDictionary;
        /// <summary>
        /// Tried in registration order by the synchronous path; the async list below receives a
        /// parallel entry for every registration so both paths behave alike.
        /// </summary>
        private readonly List<Func<Exception, ErrorResult<TResult>>> exceptionHandler;
        private readonly List<Func<Exception, ErrorResult<Task<TResult>>>> exceptionAsyncHandler;
        private TResult defaultErrorResult;
        /// <summary>
        /// Separates an explicit fallback from the default(TResult) that defaultErrorResult holds
        /// before InCaseOfErrorReturn is called.
        /// </summary>
        private bool hasDefaultErrorResult;
        private Func<bool> prerequisite;
        private TResult prerequisiteFallback;
        private IOperationContext context;

        public FluentOperation(Func<IOperationContext, TResult> syncOperation, Func<IOperationContext, Task<TResult>> asyncOperation, Func<IOperationContext> createDefaultContext, Func<Task<IOperationContext>> createAsyncContext)
        {
            this.onResultDictionary = new Dictionary<TResult, Action>();
            this.exceptionHandler = new List<Func<Exception, ErrorResult<TResult>>>();
            this.exceptionAsyncHandler = new List<Func<Exception, ErrorResult<Task<TResult>>>>();

            this.synchronousOperation = syncOperation;
            this.asynchronousOperation = asyncOperation;
            this.createDefaultContext = createDefaultContext;
            this.createAsyncContext = createAsyncContext;
        }

        /// <summary>
        /// Makes the instance directly awaitable; every await starts a new ExecuteAsync run, so
        /// awaiting twice executes the operation twice.
        /// </summary>
        public virtual TaskAwaiter<TResult> GetAwaiter()
        {
            return this.ExecuteAsync().GetAwaiter();
        }

        public virtual TResult ExecuteSynchronously()
        {
            TResult result;
            try
            {
                // A caller-supplied context is used as is and not disposed here; only the context
                // created below is owned and disposed by this run.
                if (this.context != null)
                {
                    result = this.ExecuteOperation<TResult>(this.synchronousOperation, this.context, prerequisiteFallback);
                }
                else
                {
                    // Context creation sits inside the try, so a failure while creating the
                    // context also goes through the exception handlers.
                    using (IOperationContext createdContext = this.createDefaultContext())
                    {
                        result = this.ExecuteOperation(this.synchronousOperation, createdContext, this.prerequisiteFallback);
                    }
                }
            }
            catch (Exception ex)
            {
                result = this.GetResult(ex, this.defaultErrorResult, this.exceptionHandler);
            }

            // Runs outside the try, so an exception thrown by a result callback reaches the caller
            // unhandled; callbacks also fire for prerequisite and error fallbacks.
            this.CheckOnResult(result);

            return result;
        }

        public IFluentOperation<TResult> InCaseOfErrorReturn(TResult fallbackresult)
        {
            this.defaultErrorResult = fallbackresult;
            this.hasDefaultErrorResult = true;

            return this;
        }

        public IFluentOperation<TResult> InCaseOfExceptionReturn<TException>(Action<TException> handler, TResult fallbackResult) where TException : Exception
        {
            return this.InCaseOfExceptionReturn<TException>((ex) =>
            {
                handler(ex);
                return fallbackResult;
            });
        }

        public IFluentOperation<TResult> InCaseOfExceptionReturn<TException>(TResult fallbackResult) where TException : Exception
        {
            return this.InCaseOfExceptionReturn<TException>((a) => fallbackResult);
        }

        /// <summary>
        /// Each registered handler matches the exception type with is, so subtypes match too. For
        /// example, with IOException→-1 registered before Exception→0, a FileNotFoundException
        /// yields -1 and an ArgumentException yields 0.
        /// </summary>
        public IFluentOperation<TResult> InCaseOfExceptionReturn<TException>(Func<TException, TResult> handler) where TException : Exception
        {
            this.exceptionHandler.Add((ex) =>
            {
                if (ex is TException)
                {
                    return new ErrorResult<TResult>(handler((TException)ex), ex);
                }

                return new ErrorResult<TResult>(ex);
            });

            this.exceptionAsyncHandler.Add((ex) =>
            {
                if (ex is TException)
                {
                    // The async variant wraps the same handler result in a completed task, so
                    // GetResult can be shared between both paths.
                    return new ErrorResult<Task<TResult>>(Task.FromResult(handler((TException)ex)), ex);
                }

                return new ErrorResult<Task<TResult>>(ex);
            });

            return this;
        }

        public IFluentOperation<TResult> WithContext(IOperationContext context)
        {
            this.context = context;
            return this;
        }

        public IFluentOperation<TResult> WithPrerequisite(Func<bool> prerequisite, TResult fallbackResult)
        {
            this.prerequisite = prerequisite;
            this.prerequisiteFallback = fallbackResult;
            return this;
        }

        public IFluentOperation<TResult> OnResult(TResult result, Action handler)
        {
            this.onResultDictionary.Add(result, handler);
            return this;
        }

        private async Task<TResult> ExecuteAsync()
        {
            TResult result;

            try
            {
                if (this.context != null)
                {
                    // The prerequisite is evaluated synchronously before the async operation is
                    // started; a false result short-circuits to an already completed fallback
                    // task.
                    result = await this.ExecuteOperation<Task<TResult>>(this.ExecuteAsyncInternal, this.context, Task.FromResult(this.prerequisiteFallback)).ConfigureAwait(false);
                }
                else
                {
                    // The created context is disposed only after the awaited result completes,
                    // because the await sits inside the using block.
                    using (IOperationContext asyncContext = await this.createAsyncContext().ConfigureAwait(false))
                    {
                        result = await this.ExecuteOperation<Task<TResult>>(this.ExecuteAsyncInternal2, asyncContext, Task.FromResult(this.prerequisiteFallback)).ConfigureAwait(false);
                    }
                }
            }
            catch (Exception ex)
            {
                // ConfigureAwait(false) throughout means this continuation and the result
                // callbacks after it may run on a thread-pool thread rather than the caller's
                // context.
                result = await this.GetResult<Task<TResult>>(ex, Task.FromResult(this.defaultErrorResult), this.exceptionAsyncHandler).ConfigureAwait(false);
            }

            this.CheckOnResult(result);

            return result;
        }

        /// <summary>
        /// Shared by both paths: TValue is TResult for sync and Task&lt;TResult&gt; for async. A
        /// missing prerequisite means the operation always runs.
        /// </summary>
        private TValue ExecuteOperation<TValue>(Func<IOperationContext, TValue> operation, IOperationContext context, TValue fallbackResult)
        {
            if (this.prerequisite != null)
            {
                if (!this.prerequisite())
                {
                    return fallbackResult;
                }
            }

            return operation(context);
        }

        /// <summary>
        /// When no handler matches and no default error result was configured, the original
        /// exception is rethrown. Otherwise a matching handler's value takes precedence over the
        /// default.
        /// </summary>
        private TValue GetResult<TValue>(Exception ex, TValue fallbackResult, List<Func<Exception, ErrorResult<TValue>>> exceptionHandler)
        {
            ErrorResult<TValue> handlerResult = GetHandlerResult(ex, exceptionHandler);

            if (!handlerResult.IsHandled && !this.hasDefaultErrorResult)
            {
                throw ex;
            }

            return handlerResult.IsHandled ? handlerResult.Result : fallbackResult;
        }

        private void CheckOnResult(TResult result)
        {
            // Null results are skipped because the dictionary would throw on a null key lookup.
            if (result != null && this.onResultDictionary.ContainsKey(result))
            {
                this.onResultDictionary[result]();
            }
        }

        /// <summary>
        /// Returns the first handled result, so later registrations never see an exception that an
        /// earlier one matched. When nothing matches, it returns an unhandled result carrying the
        /// exception.
        /// </summary>
        private static ErrorResult<TValue> GetHandlerResult<TValue>(Exception ex, List<Func<Exception, ErrorResult<TValue>>> exceptionHandler)
        {
            foreach (Func<Exception, ErrorResult<TValue>> handler in exceptionHandler)
            {
                ErrorResult<TValue> handlerResult = handler(ex);
                if (handlerResult.IsHandled)
                {
                    return handlerResult;
                }
            }

            return new ErrorResult<TValue>(ex);
        }

        /// <summary>
        /// Being async, this turns an exception thrown synchronously by the operation delegate into
        /// a faulted task, which is then awaited inside the try and caught there.
        /// </summary>
        private async Task<TResult> ExecuteAsyncInternal(IOperationContext context)
        {
            return await this.asynchronousOperation(context).ConfigureAwait(false);
        }

        private async Task<TResult> ExecuteAsyncInternal2(IOperationContext ctx)
        {
            return await this.asynchronousOperation(ctx).ConfigureAwait(false);
        }
    }
}
