/*
 * Fetches the message text of a native-backed exception. It passes the exception's native handle
 * to the InteropGetExceptionMessage export, choosing the Windows or Linux library on each call.
 * The returned status is checked before the string pointer is read, and Conversion.GetString then
 * decodes that string and frees it.
 */
using System;
using System.Runtime.InteropServices;

namespace Cognex.Rbbt.Interop
{
    class ExceptionUtils
    {
        [DllImport("Cognex.Rbbt.Interop.dll", EntryPoint = "InteropGetExceptionMessage")]
        private static extern InstanceData InteropGetExceptionMessageWin(
            IntPtr instance,
            out IntPtr _OutResult_);

        [DllImport("Cognex.Rbbt.Interop.so", EntryPoint = "InteropGetExceptionMessage")]
        private static extern InstanceData InteropGetExceptionMessageLinux(
            IntPtr instance,
            out IntPtr _OutResult_);

        private static InstanceData InteropGetExceptionMessage(
            IntPtr instance,
            out IntPtr _OutResult_)
        {
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                return InteropGetExceptionMessageWin(
                    instance,
                    out _OutResult_);
            }
            else
            {
                return InteropGetExceptionMessageLinux(
                    instance,
                    out _OutResult_);
            }
        }

        public static string GetExceptionMessage(IException ex) {
            InstanceData _InteropResult_;
            var instance = Conversion.ToHandle(ex);
            _InteropResult_ = InteropGetExceptionMessage(
                instance, 
                out var _OutResult_);
            // A nonzero error address becomes a thrown exception here, so _OutResult_ is read only
            // when the call succeeded.
            _InteropResult_.ThrowIfError();
            return Conversion.GetString(_OutResult_);
        }
    }
}
