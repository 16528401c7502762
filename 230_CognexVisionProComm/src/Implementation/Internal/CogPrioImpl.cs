using System;

namespace Cognex.VisionPro.Comm.Implementation.Internal
{
    /// <summary>
    /// The internal side of the card's precision I/O that the discrete I/O access holds beside the public
    /// CogPrio and releases with it. Only the members that the built callers use are here.
    /// </summary>
    public class CogPrioImpl : IDisposable
    {
        private bool _isDisposed;

        public void Dispose()
        {
            _isDisposed = true;
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Marks a protocol data model (CogNdm) whose events can cause precision I/O events. No caller uses a member
    /// of it.
    /// </summary>
    public interface ICogPrioFfpEventEnabler
    {
    }
}
