/*
 * Contract for capturing an object's state as a T value and restoring it later from that value.
 */
using Cognex.DirectoryServer.ServiceBase.Internal.Interfaces;

namespace Cognex.DirectoryServer.ServiceBase.Internal.Interfaces
{
    public interface IMemento<T>
    {
        T GetState();

        void RestoreState(T state);
    }
}
