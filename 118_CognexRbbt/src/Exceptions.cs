using System;
using Cognex.Rbbt.Interop;

namespace Cognex.Rbbt
{
    /// <summary>
    /// This exception is throw by the CLI Interop exception wrapper.
    /// </summary>
    public class InteropException : Exception, IException, IObject
    {
        /// <summary>
        /// Holds the native exception object, so the message is fetched from native code on each
        /// read.
        /// </summary>
        private readonly InteropHandle _interopHandle;
        ///<inheritdoc/>
        public IInteropHandle Handle => _interopHandle;

        internal InteropException(InteropHandle handle)
        {
            _interopHandle = handle;
        }

        ///<inheritdoc/>
        public override string Message => ExceptionUtils.GetExceptionMessage(this);
    }

    /// <summary>
    /// This exception is throw by the CLI Interop exception wrapper.
    /// </summary>
    public class UnknownException : Exception, IException, IObject
    {
        /// <summary>
        /// Same layout as InteropException, for native exceptions that have no more specific
        /// managed type.
        /// </summary>
        private readonly InteropHandle _interopHandle;
        ///<inheritdoc/>
        public IInteropHandle Handle => _interopHandle;

        internal UnknownException(InteropHandle handle)
        {
            _interopHandle = handle;
        }

        ///<inheritdoc/>
        public override string Message => ExceptionUtils.GetExceptionMessage(this);
    }

    /// <summary>
    /// This exception is throw by the CLI Interop exception wrapper.
    /// </summary>
    public class ArgumentNullException : System.ArgumentNullException, IException, IObject
    {
        /// <summary>
        /// Derives from System.ArgumentNullException so existing catch blocks for that type also
        /// catch native argument-null errors.
        /// </summary>
        private readonly InteropHandle _interopHandle;
        ///<inheritdoc/>
        public IInteropHandle Handle => _interopHandle;

        internal ArgumentNullException(InteropHandle handle)
        {
            _interopHandle = handle;
        }

        ///<inheritdoc/>
        public override string Message => ExceptionUtils.GetExceptionMessage(this);
    }
}
