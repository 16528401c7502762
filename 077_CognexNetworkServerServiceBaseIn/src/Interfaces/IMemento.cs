/*
 * Snapshot contract: GetState captures a T that RestoreState later applies back.
 */
namespace Cognex.NetworkServer.ServiceBase.Internal.Interfaces
{
  public interface IMemento<T>
  {
    T GetState();
    void RestoreState(T state);
  }
}
