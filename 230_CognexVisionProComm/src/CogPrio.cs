using System;

namespace Cognex.VisionPro.Comm
{
    /// <summary>
    /// The card's precision I/O, as the discrete I/O access hands it out (GetActivePrecisionIO) and releases it
    /// (Reset, Dispose). Only the members that the built callers use are here.
    /// </summary>
    public class CogPrio : IDisposable
    {
        private bool _isDisposed;

        public void Dispose()
        {
            _isDisposed = true;
            GC.SuppressFinalize(this);
        }
    }
}
