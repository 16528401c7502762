using System;
using System.Threading.Tasks;

namespace Cognex.Threading
{
  /// <summary>
  /// Runs one asynchronous operation at a time (written from its callers, the scripting console's
  /// poll): a Trigger while the operation runs asks for one more run after it ends, however many
  /// Triggers came meanwhile.
  /// </summary>
  public sealed class SingletonTask
  {
    private readonly Func<Task> mOperation;
    private bool mRunning;
    private bool mPending;

    public SingletonTask(Func<Task> operation)
    {
      if (operation == null)
        throw new ArgumentNullException("operation");
      mOperation = operation;
    }

    public void Trigger()
    {
      if (mRunning)
      {
        mPending = true;
        return;
      }
      Run();
    }

    private async void Run()
    {
      mRunning = true;
      try
      {
        do
        {
          mPending = false;
          await mOperation();
        } while (mPending);
      }
      finally
      {
        mRunning = false;
      }
    }
  }
}
