/*
 * Auto-saves queued results of the chosen event types. A handler can cancel AutoSaveAvailable
 * through CancelEventArgs, and SaveComplete reports that saving finished.
 */
using System.ComponentModel;

namespace Cognex.Telvaren.ComponentModel
{
  public interface ITelvarenResultsQueueAutoSaveService
  {
    TelvarenSystemEventTypes ResultTypesToAutoSave { get; set; }
    int AutoSaveResultsIndex { get; }
    void SaveComplete();
    event CancelEventHandler AutoSaveAvailable;
  }
}
