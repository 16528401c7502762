/*
 * Holds a native class factory pointer and an interface ID, and every release path, Destroy and
 * both Dispose branches, runs the same mr call.
 */
namespace Cognex.VisionPro.Implementation.Internal {
    [CogDocNoneAttribute]
    public partial class ccComFactory : System.IDisposable
    {
        private unsafe IClassFactory* _ClassFactory;
        private unsafe _GUID* _ComIID;

        private void Destroy()
        {
            this.mr();
            return;
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (!disposing) {
                this.mr();
            }
            else {
                this.mr();
            }
            return;
        }

        public void Dispose()
        {
            this.Dispose(true);
            // SuppressFinalize stops a finalizer pass from repeating the release.
            System.GC.SuppressFinalize(this);
            return;
        }
    }
}
