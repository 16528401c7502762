using System;
using System.Windows.Threading;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.HMI.Internal.Runtime;

namespace Cognex.Designer.HMI.Internal
{
  /// <summary>
  /// Represents a UI dispatcher that can be used by HMI functions.
  /// </summary>
  class UIDispatcher : Cognex.Designer.Core.Internal.Process.IDispatcher // the global IDispatcher would hide it
  {
    private readonly Dispatcher dispatcher;
    private readonly Random random;

    /// <summary>
    /// Initializes a new instance of the <see cref="UIDispatcher"/> class.
    /// </summary>
    /// <param name="dispatcher">The target dispatcher.</param>
    public UIDispatcher(Dispatcher dispatcher)
    {
      this.dispatcher = dispatcher;
      this.random = new Random();
    }

    #region IDispatcher Members
    /// <summary>
    /// Queues the specified method in the event queue and returns without waiting for the method to complete.
    /// </summary>
    /// <param name="method">A delegate to a method that takes parameters of the same number and type that are contained in the args parameter.</param>
    /// <param name="args">An array of objects to pass as arguments to the given method. This can be <see langword="null"/> if no arguments are needed.</param>
    public void BeginInvoke(Delegate method, params object[] args)
    {
      UIUpdate update = new UIUpdate(method, args);
      if (method.Target != null)
      {
        // Enforce uniqueness per method so that we can throttle updates.
        update.UpdateID = method.Target.GetHashCode();
      }
      else
      {
        // A static method has a null Target and gets a fresh random ID on each call. Such updates
        // are never grouped with each other, except by chance collision.
        lock (this.random)
        {
          update.UpdateID = this.random.Next();   // Make an ID that is unique for the update, but the same for retries of that update
        }
      }
      // This returns at once. The update runs later at Normal priority.
      this.dispatcher.BeginInvoke(new Action(update.Execute), DispatcherPriority.Normal);
    }

    /// <summary>
    /// Executes the specified delegate synchronously on the thread the <see cref="Dispatcher"/> ran on.
    /// </summary>
    /// <param name="method">A delegate to a method that takes parameters of the same number and type that are contained in the <paramref name="args"/> parameter.</param>
    /// <param name="args">An array of objects to pass as arguments to the given method. This can be null if no arguments are needed.</param>
    /// <returns>The return value from the delegate being invoked.</returns>
    public object Invoke(Delegate method, params object[] args)
    {
      // This path skips UIUpdate, so it gets no ID and no throttling. It blocks until the delegate
      // finishes on the dispatcher thread.
      return this.dispatcher.Invoke(method, args);
    }
    #endregion
  }
}
