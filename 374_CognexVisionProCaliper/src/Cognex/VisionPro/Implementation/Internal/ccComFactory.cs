namespace Cognex.VisionPro.Implementation.Internal
{
    using System;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;

    using Cognex.VisionPro;

    [CogDocNone]
    public partial class ccComFactory : IDisposable
    {
        /// <summary>
        /// Native class factory used to create instances. The pointer is released through
        /// ReleaseNative, never by the garbage collector.
        /// </summary>
        private unsafe IClassFactory* _ClassFactory;
        private unsafe _GUID* _ComIID;

        #region IDisposable implementation

        private void Destroy()
        {
            this.ReleaseNative();
        }

        /// <summary>
        /// This lets the finalizer path still run its finally block if native release raises a
        /// corrupted-state exception.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(
            [MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ReleaseNative();
            }
            else
            {
                // When called from the finalizer, base.Finalize must run even if the native
                // release throws, so it sits in finally.
                try
                {
                    this.ReleaseNative();
                }
                finally
                {
                    base.Finalize();
                }
            }
        }

        #region Dispose()

        // Use this C# code to invoke this method explicitly on a referenced instance of the class;
        // 
        // Example:  instance.Dispose();
        //
        // Remarks:
        // Releases all resources used by this instance of ccComFactory.  
        // Do not attempt to access a instance of ccComFactory after it has been disposed.

        /// <summary>
        /// Releases the resources used by this instance of <see cref="T:Cognex.VisionPro.Implementation.Internal.ccComFactory" />.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Some objects hold scarce resources and large amounts of memory (for example, images). Call Dispose to release these resources when you are finished using them.
        /// </para>
        /// </remarks>
        public void Dispose()
        {
            this.Dispose(true);
            // Native resources were already released above, so the finalizer is suppressed to
            // avoid a second release.
            GC.SuppressFinalize(this);

        }

        #endregion

        #endregion
    }
}
