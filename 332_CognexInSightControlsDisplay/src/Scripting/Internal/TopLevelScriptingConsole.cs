/*
 * Hosts the scripting console in a dockable tool window and polls the current device for console
 * output. Results changes from the display trigger a throttled timer, and the timer triggers a
 * single asynchronous request. That request pulls lines through the console service model and
 * appends them to the console control. InSight changes replace the service and enable or disable
 * polling.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;
using Cognex.Configuration;
using Cognex.Explorer;
using Cognex.Explorer.Framework.Resources;
using Cognex.Explorer.Framework.Timers;
using Cognex.InSight.Controls.Display.Scripting.Internal;
using Cognex.InSight.Controls.UI;
using Cognex.Threading;

namespace Cognex.InSight.Controls.Display.Scripting.Internal
{
  [EditorBrowsable(EditorBrowsableState.Never)]
  public partial class TopLevelScriptingConsole : ToolWindowPanel
  {
    #region Statics

    /// <summary>
    /// Application configuration key for the poll interval in milliseconds. It falls back to
    /// DefaultIntervalTimeInMs, 1000, when the key is not set.
    /// </summary>
    private const string ConfigurationParameterName = "ScriptingConsolePollInterval";
    private const int DefaultIntervalTimeInMs = 1000;
    #endregion

    #region Initialization/Disposal

    public TopLevelScriptingConsole(SolmetorInSightDisplay display, IContainer container)
    {
      if (display == null)
        throw new ArgumentNullException("display");
      if (container == null)
        throw new ArgumentNullException("container");

      // Wraps the console request so the timer can start it through Trigger.
      mAsyncConsoleRequest = new SingletonTask(MakeAsyncConsoleOutputRequest);

      mDisplay = display;
      container.Add(this);
      InitializeComponent();
      var intervalTime = AppConfiguration.GetOrDefault(ConfigurationParameterName, DefaultIntervalTimeInMs);
      var timespan = TimeSpan.FromMilliseconds(intervalTime);
      mThrottledTimer = new ThrottledTimer(container, timespan, HandleTimerTriggered);
      mDisplay.ResultsChanged += DisplayOnResultsChanged;
      mDisplay.InSightChanged += DisplayOnInSightChanged;
      // Runs the InSight-change handler once so the initial device's service and timer state are
      // set before any event arrives.
      DisplayOnInSightChanged(null, null);
    }
    #endregion

    #region Publics

    private void DisplayOnResultsChanged(object sender, EventArgs eventArgs)
    {
      // Without a service, or while the panel is hidden, results changes do not poll.
      if ((mConsoleService == null) || this.IsHiddenOrNotVisible())
        return;

      mThrottledTimer.Trigger();
    }

    private void HandleTimerTriggered(object sender, EventArgs e)
    {
      mAsyncConsoleRequest.Trigger();
    }

    private async Task MakeAsyncConsoleOutputRequest()
    {
      // Local copy, because DisplayOnInSightChanged can replace or null mConsoleService during the
      // await.
      var consoleService = mConsoleService;
      if (consoleService == null)
        return;
      var lines = await consoleService.GetConsoleLines();
      // GetConsoleLines never returns null, so only an empty result is skipped.
      if (lines.Length > 0)
        ctlConsole.AppendItems(lines);
    }

    private void DisplayOnInSightChanged(object sender = null, EventArgs eventArgs = null)
    {
      mConsoleService = null;
      // A service is created only when a device is present and its settings report scripting
      // support. Otherwise polling stops.
      if (mDisplay.InSightInternal != null && mDisplay.InSightInternal.GetInternalIsp().Settings.ScriptingSupported)
      {
        mConsoleService = new ScriptConsoleServiceModel(mDisplay.InSightInternal);
        mThrottledTimer.IsEnabled = true;
      }
      else
      {
        mThrottledTimer.IsEnabled = false;
        mConsoleService = null;
      }
    }
    #endregion
  }
}
