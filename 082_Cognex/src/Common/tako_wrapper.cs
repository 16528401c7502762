/*
 * Disposable wrappers that each own one block of unmanaged memory and free it at most once, from
 * Dispose or else from the finalizer. Release clears the pointer after freeing, so a later Dispose
 * or finalizer call does nothing.
 */
using System;
using System.Runtime.InteropServices;

namespace Common
{
    internal class ObjectBase
    {
        public ObjectBase()
        {
        }

        /// <summary>
        /// Static field set to true, shared by every derived type.
        /// </summary>
        public static bool IsEnabled = true;
    }
}

namespace msclr.interop
{
    internal class UnmanagedBuffer : Common.ObjectBase, IDisposable
    {
        private unsafe sbyte* _buffer;

        /// <summary>
        /// Frees through NativeMethods.FreeBuffer and then clears the pointer, so a second call
        /// does nothing.
        /// </summary>
        private unsafe void Release()
        {
            if (_buffer != null)
            {
                NativeMethods.FreeBuffer((void*)_buffer);
                _buffer = null;
            }
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            Release();
        }

        public void Dispose()
        {
            Dispose(true);
            // The buffer is already freed, so the finalizer is suppressed.
            GC.SuppressFinalize(this);
        }

        ~UnmanagedBuffer()
        {
            Dispose(false);
        }
    }

    internal class UnmanagedString : Common.ObjectBase, IDisposable
    {
        private IntPtr _handle;

        /// <summary>
        /// Copies value into a new UTF-16 block from Marshal.StringToHGlobalUni and writes its
        /// address into *target; that pointer stays valid only until this object is disposed or
        /// finalized.
        /// </summary>
        public unsafe UnmanagedString(char** target, string value)
        {
            IntPtr handle = Marshal.StringToHGlobalUni(value);
            _handle = handle;
            *target = (char*)_handle.ToPointer();
        }

        private void Release()
        {
            // Checking for IntPtr.Zero stops FreeHGlobal from running twice when Dispose is
            // followed by another Dispose.
            if (_handle != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(_handle);
                _handle = IntPtr.Zero;
            }
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            Release();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~UnmanagedString()
        {
            Dispose(false);
        }
    }
}
