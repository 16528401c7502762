using System;
using System.Linq;
using Cognex.Rbbt.Interop;
using Cognex.Rbbt.Scripting.Implementation.Internal;

namespace Cognex.Rbbt.Scripting
{
    /// <summary>
    /// An exception representing a problem when executing a script
    /// </summary>
    public class ScriptException : Exception, IException, IObject
    {
        private readonly InteropHandle _interopHandle;

        /// <summary>
        /// A handle to the internal C++ State representation of a Scripting.ScriptException instance.
        /// </summary>
        public IInteropHandle Handle => _interopHandle;

        /// <summary>
        /// Create a ScriptException from an IInteropHandle
        /// </summary>
        internal ScriptException(InteropHandle handle)
        {
            // No message is passed to the base Exception; the text comes only from the Message
            // override.
            _interopHandle = handle;
        }

        /// <summary>
        /// The generated error message from building the ScriptException based on
        /// the exception type, its contained information, and inner exception chain.
        /// </summary>
        public override string Message
        {
            // The message is rebuilt from the exception and its inner chain on every read and is
            // never cached.
            get { return ExceptionUtils.GetExceptionMessage(this); }
        }
    }
}
