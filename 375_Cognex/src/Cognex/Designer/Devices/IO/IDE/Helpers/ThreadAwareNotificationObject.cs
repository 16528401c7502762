/*
 * Base for NotifyObject types that need a WPF Dispatcher: RootingDispatcher picks one on first
 * read and caches it for the object's lifetime.
 */
using Cognex.Designer.Core.ObjectModel;
using System.Windows;
using System.Windows.Threading;

namespace Cognex.Designer.Devices.IO.IDE.Helpers
{
  public abstract class ThreadAwareNotificationObject : NotifyObject
  {
    private Dispatcher rootingDispatcher;

    protected Dispatcher RootingDispatcher
    {
      get
      {
        // After the first read, the cached dispatcher is returned even when read from another
        // thread.
        if (this.rootingDispatcher == null)
        {
          try
          {
            // Any exception here is swallowed so the fallback below can run.
            this.rootingDispatcher = Application.Current.Dispatcher;
          }
          catch (System.Exception)
          {
          }
          // Fallback is the dispatcher of whichever thread first reads the property.
          if (this.rootingDispatcher == null)
            this.rootingDispatcher = Dispatcher.CurrentDispatcher;
        }
        return this.rootingDispatcher;
      }
    }

    protected ThreadAwareNotificationObject()
    {
    }
  }
}
