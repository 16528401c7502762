/*
 * Shows a progress window that runs ExecuteAction on a background task once the window has loaded,
 * and it refuses to close until that task finishes. Worker code reports through ReportProgress,
 * which moves to the UI thread, updates the bound message and value, and requests a close once the
 * value reaches ProgressMax. ExecuteAction must be assigned before the window is shown, since
 * Loaded starts it.
 */
using System;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using System.Windows;

namespace Cognex.Designer.Database.IDE.Windows
{
  /// <summary>
  /// Interaction logic for UpdateTableProgressWindow.xaml
  /// </summary>
  internal partial class UpdateTableProgressWindow : Window, INotifyPropertyChanged
  {
    private bool _eventsHooked = false;
    private int _progressMax = 100;
    private string _progressMessage = string.Empty;
    private int _progressValue = 0;
    private bool _forceClose = false;

    /// <summary>
    /// Task.Factory.StartNew throws ArgumentNullException if this is still null when the window
    /// loads.
    /// </summary>
    public Action ExecuteAction;

    public UpdateTableProgressWindow()
    {
      InitializeComponent();
      HookEvents();
    }

    public event PropertyChangedEventHandler PropertyChanged;

    public int ProgressMax
    {
      get => _progressMax;
      set
      {
        _progressMax = value;
        OnPropertyChanged(nameof(ProgressMax));
      }
    }

    public string ProgressMessage
    {
      get => _progressMessage;
      set
      {
        _progressMessage = value;
        OnPropertyChanged(nameof(ProgressMessage));
      }
    }

    public int ProgressValue
    {
      get => _progressValue;
      set
      {
        _progressValue = value;
        OnPropertyChanged(nameof(ProgressValue));
      }
    }

    public void ReportProgress(string message, int progress)
    {
      if (!Dispatcher.CheckAccess())
      {
        // Invoke is synchronous, so the reporting worker thread waits until the UI update has been
        // applied.
        Dispatcher.Invoke(() => ReportProgress(message, progress));
        return;
      }

      ProgressMessage = message;
      ProgressValue = progress;
      if (ProgressValue >= ProgressMax)
        Close();
    }

    /// <summary>
    /// Returns a delegate bound to this window that worker code can call from any thread.
    /// </summary>
    public Action<string, int> ReportProgress() => (a, b) => ReportProgress(a, b);

    private void OnPropertyChanged(string propertyName)
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    private void Window_Loaded(object sender, EventArgs e)
    {
      // The continuation runs whether the action completes or throws, so the window always closes;
      // a failure of the action is then rethrown on the UI thread.
      Task.Factory.StartNew(ExecuteAction)
        .ContinueWith(task =>
        {
          _forceClose = true;
          Action close = () =>
          {
            Close();
            if (task.IsFaulted)
              ExceptionDispatchInfo.Capture(task.Exception.GetBaseException()).Throw();
          };
          if (!Dispatcher.CheckAccess())
            Dispatcher.BeginInvoke(close);
          else
            close();
        });
    }

    private void HookEvents()
    {
      // Keeps Window_Loaded from being subscribed twice, which would start ExecuteAction twice.
      if (_eventsHooked)
        return;
      _eventsHooked = true;
      Loaded += Window_Loaded;
    }

    private void Window_Closing(object sender, CancelEventArgs e)
    {
      // Cancels every close request until the task continuation has set _forceClose.
      if (_forceClose)
        return;
      e.Cancel = true;
    }
  }
}
