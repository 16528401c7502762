/*
 * Adds deleting one queued result by its sequence number, or clearing the whole queue.
 */
namespace Cognex.Telvaren.ComponentModel
{
  public interface ITelvarenResultsQueueEditService : ITelvarenResultsQueueService
  {
    void DeleteItem(long sequenceNumber);
    void ClearQueue();
  }
}
