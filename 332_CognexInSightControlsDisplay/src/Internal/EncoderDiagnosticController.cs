using System;

using Cognex.Telvaren.Controls;
using Cognex.InSight.Internal;
using Cognex.InSight.ExplorerPlugin;

namespace Cognex.InSight.Controls.Display.Internal
{
  /// <summary>
  /// Controls an EncoderDiagnosticView with InSight error event messages.
  /// </summary>
  public class EncoderDiagnosticController
  {
    private readonly IEncoderDiagnosticView _view;
    private SolmetorInSight _insight;
    private System.Windows.Forms.Timer _timer;
    
    // /////////////////////////////////////////////////////////////////////////
    // constructor/destructor

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="view">The view which will be controlled by this controller.</param>
    public EncoderDiagnosticController(IEncoderDiagnosticView view)
    {
      _view = view;
    }

    // /////////////////////////////////////////////////////////////////////////
    // public methods

    /// <summary>
    /// Gets or sets the InSight which is the source of data for the view.
    /// </summary>
    public SolmetorInSight InSight
    {
      get
      {
        return _insight;
      }

      set
      {
        // This mirrors the subscribe condition below. Handlers are removed only from a sensor that
        // passed the same EncoderOutputSupport check.
        if( _insight != null && _insight.GetInternalIsp().Settings.EncoderOutputSupport)
        {
          _insight.GetInternalIsp().IspMessage -= HandleIspMessage;
          _insight.StateChanged -= HandleInSightStateChanged;
          if (_timer != null)
          {
            _timer.Dispose();
            _timer = null;
          }
        }

        _insight = value;

        // Sensors without encoder output support get no handlers and no polling timer, and the
        // view stays disabled.
        if( _insight != null && _insight.GetInternalIsp().Settings.EncoderOutputSupport)
        {
          _insight.GetInternalIsp().IspMessage += HandleIspMessage;
          _insight.StateChanged += HandleInSightStateChanged;
          // A new timer is created for each sensor that qualifies. The previous one was disposed
          // above, so only one timer ever polls.
          _timer = new System.Windows.Forms.Timer();
          _timer.Interval = 500;
          // Every 500 ms the handler asks for statistics and config. The replies arrive later as
          // ISP_DIAG_RSP messages.
          _timer.Tick += HandleTimerTick;
          _timer.Start();

          if (_insight.State == SolmetorInSightState.Disconnected)
          {
            _view.Enabled = false;
          }
          else
          {
            _view.Enabled = true;
          }
        }
        else
        {
          _view.Enabled = false;
          if (_timer != null)
          {
            _timer.Stop();
            _timer.Enabled = false;
          }
        }
        this.UpdateInSightState();
      }
    }

    // /////////////////////////////////////////////////////////////////////////
    // private methods

    private void HandleInSightStateChanged(object sender, SolmetorStateChangedEventArgs e)
    {
      UpdateInSightState();
    }

    /// <summary>
    /// Called on every state change and on every InSight assignment. A Disconnected state stops
    /// polling and shows default values.
    /// </summary>
    private void UpdateInSightState()
    {
      try
      {
        if (_insight != null && _insight.GetInternalIsp().Settings.EncoderOutputSupport)
        {
          if (_insight.State == SolmetorInSightState.Disconnected)
          {
            // _timer is non-null here because the same support check created it in the setter.
            _timer.Enabled = false;
            _view.Enabled = false;
            _view.UpdateDiagnostics(SolmetorEncoderConfig.CreateDefault(), SolmetorEncoderStatistics.CreateDefault());
          }
          else
          {
            // The view is enabled only while the encoder itself is enabled, not merely while the
            // sensor is connected.
            _view.Enabled = _insight.GetInternalIsp().Encoder.EncoderConfig.EncoderEnabled;
            _view.UpdateDiagnostics(_insight.GetInternalIsp().Encoder.EncoderConfig, _insight.GetInternalIsp().Encoder.Statistics);
            _timer.Enabled = true;
          }
        }
        else
        {
          _view.Enabled = false;
          _view.UpdateDiagnostics(SolmetorEncoderConfig.CreateDefault(), SolmetorEncoderStatistics.CreateDefault());
        }
      }
      catch (Exception)
      {
        // swallow exceptions from ISP that can happen if issuing a command while the sensor is in a transitory state (e.g. opening a Job file)
      }
    }

    /// <summary>
    /// May be raised for any ISP message, but only diagnostic responses refresh the view. An
    /// exception here is only written to debug output.
    /// </summary>
    private void HandleIspMessage(object sender, IspMessageEventArgs e)
    {
      try
      {
        if (e.Type == ISP_MSG.ISP_DIAG_RSP && _insight != null)
        {
          if (_insight.GetInternalIsp().Encoder.EncoderConfig.EncoderEnabled)
          {
            _view.UpdateDiagnostics(_insight.GetInternalIsp().Encoder.EncoderConfig, _insight.GetInternalIsp().Encoder.Statistics);
            _view.Enabled = true;
          }
          else
          {
            _view.UpdateDiagnostics(SolmetorEncoderConfig.CreateDefault(), SolmetorEncoderStatistics.CreateDefault());
            _view.Enabled = false;
          }
        }
      }
      catch (Exception ex)
      {
        System.Diagnostics.Debug.WriteLine(ex.Message);
      }
    }

    private void HandleTimerTick(object sender, EventArgs e)
    {
      try
      {
        if (_insight != null && _insight.State != SolmetorInSightState.Disconnected)
        {
          // Requests are skipped while the view is hidden, so a sensor keeps receiving polls only
          // while someone is looking.
          if (_view.Visible)
          {
            _insight.GetInternalIsp().Encoder.RequestStatistics();
            _insight.GetInternalIsp().Encoder.RequestEncoderConfig();
          }
        }
        else
        {
          _view.UpdateDiagnostics(SolmetorEncoderConfig.CreateDefault(), SolmetorEncoderStatistics.CreateDefault());
        }
      }
      catch
      {
      }
    }

    public void OnReset()
    {
      if (_insight != null)
      {
        try
        {
          _insight.GetInternalIsp().LineScan.ResetStatistics();
        }
        catch (Exception ex)
        {
          System.Diagnostics.Debug.WriteLine(ex.Message);
        }
      }
    }
  }
}
