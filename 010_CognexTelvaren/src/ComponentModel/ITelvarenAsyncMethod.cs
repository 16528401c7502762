/*
 * Declares an operation that starts on Start and stops on Abort. A caller can poll GetProgress for
 * an int plus a status string, and Completed is raised when the operation ends.
 */
namespace Cognex.Telvaren.ComponentModel
{

  public delegate void TelvarenCompletedEventHandler(object sender, TelvarenCompletedEventArgs e);

  public interface ITelvarenAsyncMethod
  {
    void Start();
    void Abort();
    event TelvarenCompletedEventHandler Completed;
    int GetProgress(out string status);
  }
}
