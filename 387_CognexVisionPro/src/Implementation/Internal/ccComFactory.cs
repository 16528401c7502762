/*
 * Holds a native class factory pointer and an interface ID pointer; the wrapper classes' EnsureCom
 * methods call CreateInstance on a shared instance, and both Dispose paths end in ld.
 */
namespace Cognex.VisionPro.Implementation.Internal
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;

    [CogDocNone]
    public partial class ccComFactory : IDisposable
    {
        private unsafe IClassFactory* _ClassFactory;
        private unsafe _GUID* _ComIID;

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            this.ld();
        }

        public void Dispose()
        {
            this.Dispose(true);
            // Prevents finalization after explicit cleanup.
            GC.SuppressFinalize(this);
        }
    }
}
