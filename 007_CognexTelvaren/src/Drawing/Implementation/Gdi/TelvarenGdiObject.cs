using System;

namespace Cognex.Telvaren.Drawing.Implementation.Gdi
{
    /// <summary>
    /// Owns one native GDI handle. A zero handle means none or already released, and disposing
    /// twice deletes only once.
    /// </summary>
    abstract class TelvarenGdiObject : IDisposable
    {
        private IntPtr _handle;

        /// <summary>
        /// Called when the <see cref="Handle"/> must be released.
        /// </summary>
        /// <param name="handle">The <see cref="Handle"/> value.</param>
        protected abstract void DeleteHandle(IntPtr handle);


        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenGdiObject"/> class.
        /// </summary>
        protected TelvarenGdiObject()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenGdiObject"/> class.
        /// </summary>
        protected TelvarenGdiObject(IntPtr handle)
        {
            _handle = handle;
        }

        /// <summary>
        /// Gets the native HANDLE for the underlying GDI object.
        /// </summary>
        public IntPtr Handle
        {
            get { return _handle; }
            protected set { _handle = value; }
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="TelvarenGdiObject"/> class.
        /// </summary>
        ~TelvarenGdiObject()
        {
            // Called from the finalizer only when Dispose was skipped; the handle is still freed.
            Dispose(false);
        }

        /// <summary>
        /// Releases all resources used by this <see cref="TelvarenGdiObject"/>.
        /// </summary>
        /// <filterpriority>2</filterpriority>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        internal bool IsDisposed
        {
            // A handle that failed to create also reads as disposed, so the caches below build a
            // new object on the next Get.
            get { return _handle == IntPtr.Zero; }
        }

        /// <summary>
        /// Disposes all resources.
        /// </summary>
        /// <param name="disposing">If false this dispose call is coming from the finalizer.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (_handle != IntPtr.Zero)
            {
                DeleteHandle(_handle);
                _handle = IntPtr.Zero;
            }
        }

    }
}
