using System;
using System.Runtime.InteropServices;
using CognexFlexNetLicense;

namespace Cognex.License.Runtime.Support
{
    public partial class Licensing : IDisposable
    {
        private unsafe FlexNetInterface* _flexNetInterface;
        private string _lastError;

        // Methods
        public Licensing()
        {
            this.Refresh();
        }

        private unsafe void ReleaseInterface()
        {
            // A null pointer means no interface is held, so no call is made.
            if (this._flexNetInterface != null)
            {
                FlexNetInterface* interfacePtr = this._flexNetInterface;
                void* psource;
                if (interfacePtr != null)
                {
                    psource = Module1.mi(interfacePtr, 1u);
                }
            }
        }
        
        /// <summary>
        /// Opens the licence server's interface anew (the one held is released first); where the server refuses, no
        /// interface is held and the reason is the last error.
        /// </summary>
        public unsafe void Refresh()
        {
            this.ReleaseInterface();
            string error;
            this._flexNetInterface = FlexNetClient.Open(out error);
            this._lastError = error;
        }

        public string GetLastError()
        {
            return this._lastError;
        }

        /// <summary>
        /// Releases the interface only when disposing is true; a call with false releases nothing.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ReleaseInterface();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            // Called after the release so the runtime skips any finalizer for this
            // already-disposed instance.
            System.GC.SuppressFinalize((object)this);
        }
    }
}
