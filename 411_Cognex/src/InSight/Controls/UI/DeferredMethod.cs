namespace Cognex.InSight.Controls.UI
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Threading.Tasks;

    #region DeferredMethodBase

    /// <summary>
    /// Runs a delegate asynchronously so that, out of a burst of calls, only the newest one
    /// executes. Older calls return the default value instead.
    /// </summary>
    public abstract class DeferredMethodBase : IDisposable
    {
        private int mCurrentId;
        private Delegate mMethod;
        private object mDefaultValue;
        private bool mDisposeCalled;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeferredMethodBase"/> class.
        /// </summary>
        /// <param name="method">The method that should be invoked in a muted manner.</param>
        public DeferredMethodBase(Delegate method, object defaultValue = null)
        {
            mMethod = method;
            mDefaultValue = defaultValue;
        }

        /// <summary>
        /// Gets a value indicating whether the delegate has been diposed.
        /// </summary>
        public bool IsDisposed
        {
            get { return mDisposeCalled; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether TimeDelay should be used.
        /// </summary>
        public bool EnableTimeDelay
        {
            get;
            set;
        }

        /// <summary>
        /// Gets and sets the amount of time to wait before invoking the method.
        /// </summary>
        public TimeSpan TimeDelay
        {
            get;
            set;
        }

        /// <summary>
        /// Internal invoke method.
        /// </summary>
        protected async Task<object> InternalInvoke(params object[] args)
        {
            // Each call takes a new id. After the yield and the optional delay, a call whose id is
            // no longer the newest is dropped. For example, three calls made before the first
            // resumes give ids 1, 2 and 3, and only id 3 invokes the method.
            mCurrentId++;
            var id = mCurrentId;
            // Yielding makes even an undelayed call return to its caller first. Calls made in the
            // same synchronous burst therefore still collapse into one.
            await Task.Yield();
            // The delay is used only when it is enabled and positive. A zero or negative TimeDelay
            // means no waiting.
            if (EnableTimeDelay && TimeDelay > TimeSpan.Zero)
            {
                await Task.Delay(TimeDelay);
            }
            if (id != mCurrentId)
            {
                // Superseded calls return the constructor's default value, or null after Dispose.
                return mDefaultValue;
            }

            // Invoke the method only if the class has not be disposed.
            if (!mDisposeCalled && mMethod != null)
            {
                try
                {
                    return mMethod.DynamicInvoke(args);
                }
                catch(TargetInvocationException e)
                {
                    // Rethrows the delegate's own exception with its original stack trace instead
                    // of the reflection wrapper. The return below is never reached.
                    ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                    return null;
                }
            }
            // After disposal a call returns the default value, which Dispose has set to null. The
            // DeferredFunc casts map a null result to the TReturn default value.
            return mDefaultValue;
        }

        /// <summary>
        /// Disposes the current by setting the correct variables to false.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Clearing the delegate lets pending calls finish as no-ops instead of calling
                // into a disposed owner.
                mDisposeCalled = true;
                mDefaultValue = null;
                mMethod = null;
                GC.SuppressFinalize(this);
            }
        }

        #region IDispose Implementation

        /// <summary>
        /// Releases the resources used by the <see cref="DeferredMethodBase"/>.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        #endregion // IDispose Implementation
    }

    #endregion // DeferredMethodBase

    #region DeferredAction<> Implementations

    /// <summary>
    /// Represents an method that can the delayed and discarded until the desired method is invoked.
    /// </summary>
    public sealed class DeferredAction : DeferredMethodBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeferredAction"/> class.
        /// </summary>
        /// <param name="method">The method to be invoked.</param>
        public DeferredAction(Action method)
            : base(method)
        { }

        /// <summary>
        /// Asynchronously invokes the specified method.
        /// </summary>
        public async void Invoke()
        {
            // This is async void, so exceptions from the method are not observed by the caller.
            await InternalInvoke();
        }
    }

    public sealed class DeferredAction<TArg> : DeferredMethodBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeferredAction{TArg}"/> class.
        /// </summary>
        /// <param name="method">The method to invoke.</param>
        public DeferredAction(Action<TArg> method)
            : base(method)
        { }

        /// <summary>
        /// Invokes the specified method with the specified argument.
        /// </summary>
        /// <param name="arg">The argument to pass to the method.</param>
        public async void Invoke(TArg arg)
        {
            await InternalInvoke(arg);
        }
    }

    #endregion // DeferredAction<> Implementations

    #region DeferredFunc<> Implementations

    public sealed class DeferredFunc<TReturn> : DeferredMethodBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeferredFunc{TReturn}"/> class.
        /// </summary>
        public DeferredFunc(Func<TReturn> method, TReturn defaultRetval = default(TReturn))
            : base(method, defaultRetval)
        { }

        public async Task<TReturn> Invoke()
        {
            // The cast relies on InternalInvoke returning either the delegate's result or the
            // TReturn default value, with null standing for that default.
            return (TReturn)(await InternalInvoke() ?? default(TReturn));
        }
    }

    public sealed class DeferredFunc<TArg, TReturn> : DeferredMethodBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeferredFunc{TArg, TReturn}"/> class.
        /// </summary>
        public DeferredFunc(Func<TArg, TReturn> method, TReturn defaultRetval = default(TReturn))
            : base(method, defaultRetval)
        { }

        public async Task<TReturn> Invoke(TArg arg)
        {
            return (TReturn)(await InternalInvoke(arg) ?? default(TReturn));
        }
    }

    #endregion // DeferredFunc<> Implementations
}
