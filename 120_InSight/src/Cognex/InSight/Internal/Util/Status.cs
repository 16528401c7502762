using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Internal.Util
{
    /// <summary>
    /// The status code that every entry point of the native library returns: negative on failure.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct Status
    {
        public Int32 Value;

        /// <summary>Throws the exception that Exceptions gives for a failing status.</summary>
        public void ThrowIfFailed()
        {
            Exceptions.ThrowOnError(Value);
        }

        /// <summary>Throws for a failing status; unmapped codes take their message from formatMessage.</summary>
        public void ThrowIfFailed(System.Func<Status, string> formatMessage)
        {
            Exceptions.ThrowOnError(Value, formatMessage == null ? (System.Func<int, string>)null : code => formatMessage(new Status { Value = code }));
        }
    }
}
