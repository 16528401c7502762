using System;
using System.Diagnostics;
using System.Windows.Forms;

using Cognex.InSight.Extensions;
using Cognex.InSight.Sensor;
using Cognex.InSight.Resources;

namespace Cognex.InSight.Internal
{
  /// <summary> Provides access to SOLMETOR line scan capabilities.</summary>
  [System.Runtime.InteropServices.ComVisible(false)]
  public class SolmetorLineScanManager : MarshalByRefObject
  {
    /// <summary> line scan encoder Requests.</summary>
    [Flags]
    enum SolmetorLineScanCommand
    {
      SetEncoderConfig = 1,  ///< Sets the requested encoder config. 
      GetEncoderConfig = 2,  ///< Gets the current encoder config; the returned Config is valid.
      GetStatistics = 4,     ///< Gets the current statistics; the returned Statistics is valid.
      ResetStatistics = 8,   ///< Reset the current statistics.
    }

    /// <summary> line scan encoder config responses.</summary>
    [Flags]
    enum SolmetorLineScanResponse
    {
      ConfigValid = 1,                  ///< Response included a valid Encoder Config
      StatisticsValid = 2,              ///< Response included valid Statistics.
      SoftwareEncoderSelected = 4,      ///< Software Encoder is selected.
    }

    /// <summary> The Isp service to use to communicate with the Solmetor host.</summary>
    private readonly SolmetorIspClient mIsp;

    /// <summary> The Isp message writer.</summary>
    private IspWriter mWriter;

    /// <summary> Current encoder statistics.</summary>
    private SolmetorLineScanStatistics mStatistics;

    /// <summary> Use encoder settings? </summary>
    private bool mSoftwareEncoderSelected;

    /// <summary> The config.</summary>
    private SolmetorLineScanEncoderConfig mEncoderConfig = new SolmetorLineScanEncoderConfig();

    /// <summary> Constructor. </summary>
    public SolmetorLineScanManager(SolmetorIspClient isp)
    {
      Debug.Assert(isp != null);

      mIsp = isp;
    }

    /// <summary> Initialize this instance.</summary>
    internal void Initialize(IspWriter writer)
    {
      mWriter = writer;
    }

    /// <summary> Create a new statistics provider that uses this SolmetorIspClient.</summary>
    public ISolmetorLineScanStatisticsProvider CreateStatisticsProvider()
    {
      if (mIsp == null)
      {
        return null;
      }

      return SolmetorLineScanStatisticsProviderFactory.CreateInstance(mIsp);
    }

    /// <summary> Returns a copy of the current Statistics.</summary>
    public SolmetorLineScanStatistics Statistics
    {
      get
      {
        lock (this)
        {
          return mStatistics;
        }
      }
    }

    /// <summary> Returns a copy of the current EncoderConfig.</summary>
    public SolmetorLineScanEncoderConfig EncoderConfig
    {
      get
      {
        lock (this)
        {
          return mEncoderConfig;
        }
      }
    }

    /// <summary> Returns a value indicating whether the Software Encoder is selected.</summary>
    public bool IsSoftwareEncoderSelected
    {
      get
      {
        return this.mSoftwareEncoderSelected;
      }
    }

    /// <summary> An EncoderConfig message will signal the EncoderConfigChanged EventArg. </summary>
    public void RequestEncoderConfig()
    {
      this.SendLineScanMessage(SolmetorLineScanCommand.GetEncoderConfig, null, true);
    }

    /// <summary> Sets the EncoderConfig. </summary>
    public void SetEncoderConfig(SolmetorLineScanEncoderConfig encoderConfig)
    {
      this.SendLineScanMessage(SolmetorLineScanCommand.SetEncoderConfig, encoderConfig, true);
    }

    /// <summary> An LineScanStatistics message will signal the LineScanStatisticsChanged EventArg.</summary>
    public void RequestStatistics()
    {
      this.SendLineScanMessage(SolmetorLineScanCommand.GetStatistics, null, false);
    }

    /// <summary> Reset Statistics. </summary>
    public void ResetStatistics()
    {
      this.SendLineScanMessage(SolmetorLineScanCommand.ResetStatistics, null, false);
    }

    /// <summary>
    /// Internal call from SolmetorIspCallbackManager dispatch thread. Handles line scan message
    /// responses from the SOLMETOR. These messages are sent only after a request is sent from 
    /// the host.  Unsolicited messages are not sent from SOLMETOR REV. C. 
    /// </summary>
    internal void HandleLineScanResponse(IspReader reader)
    {
      Debug.Assert(reader != null);

      // The response flags come first, then a full encoder config and a full statistics block;
      // both blocks are always read so the reader stays aligned, even when the flags mark them
      // invalid.
      SolmetorLineScanResponse response = (SolmetorLineScanResponse)reader.ReadInt16();
      SolmetorLineScanEncoderConfig encoderConfig = new SolmetorLineScanEncoderConfig();
      encoderConfig.ReadBinary(reader);
      SolmetorLineScanStatistics statistics = new SolmetorLineScanStatistics();
      statistics.ReadBinary(reader);

      // Updated on every response regardless of which command was sent, and written without the
      // lock that guards the other fields.
      this.mSoftwareEncoderSelected = 0 != (response & SolmetorLineScanResponse.SoftwareEncoderSelected);

      // An invalid block is parsed and discarded, so the last valid config survives a
      // statistics-only response.
      if (0 != (response & SolmetorLineScanResponse.ConfigValid))
      {
        lock (this)
        {
          mEncoderConfig = encoderConfig;
        }
      }

      // Only statistics responses raise the message event that statistics providers listen for.
      if (0 != (response & SolmetorLineScanResponse.StatisticsValid))
      {
        lock (this)
        {
          mStatistics = statistics;
        }

        // Firing the Message Event causes the synchronous messages to wake-up,
        //   Statistics messages do not wake up syncronous messages
        mIsp.EventManager.IspMessage.AddEvent(new IspMessageEventArgs(IspMsgType.LineScanResp));

      }
    }

    /// <summary> Send a message to the SOLMETOR system.</summary>
    void SendLineScanMessage(SolmetorLineScanCommand command, SolmetorLineScanEncoderConfig encoderConfig, bool wait)
    {
      // Non line scan processors and emulators silently ignore every command, so callers see no
      // error and no response event.
      if (!mIsp.ProcessorConstants.IsLineScan)
      {
        return;
      }

      if (mIsp.Sensor.SystemType.IsEmulator())
      {
        return; // cannot send line scan commands to an emulator
      }

      // the synchronized connection between the host and the SOLMETOR system
      mIsp.CheckConnected();   // throws a SolmetorNetworrkException	 	
      // throws SolmetorBusyException
      mIsp.CheckBusy();    // if the SOLMETOR  is busy running another command it will return a busy error code  

      // The message always carries an encoder config block; commands without one send the defaults
      // so the host can parse a fixed layout.
      mWriter.Compose(IspMsgType.LineScanCmd, (short)command, 50);
      if (encoderConfig == null)
      {
        SolmetorLineScanEncoderConfig.WriteBinaryDefaults(mWriter);
      }
      else
      {
        encoderConfig.WriteBinary(mWriter);
      }

      // Waiting is used for config get and set; statistics get and reset are fire-and-forget and
      // answered through the message event.
      if (wait)
      {
        // consumed within the SolmetorIspClient thread, so we have to wait for it to be cosumed before returning

        MsgWaiter waiter = new MsgWaiter(mIsp, mWriter, IspMsgType.LineScanResp);
        Trace.WriteLineIf(!waiter.MsgReceived && SolmetorIspClient.Switch.TraceError, "Waiter: Failed to get LineScanResp!");
        // A missing response only throws when no message box was shown, so a failure already
        // reported to the user is not raised again.
        if (!waiter.MsgReceived && !waiter.MessageBoxOpened)
        {
          throw new SolmetorNetworkException(InSight.Resources.InSight.NoResponse);
        }
      }
      else
      {
        mIsp.SendBuffer(mWriter);
      }
    }
  }

  /// <summary>
  /// This class is used to obtain and handle updates to line scan statistics messages from a SolmetorSensor.
  /// </summary>
  abstract class SolmetorLineScanStatisticsProviderBase : ISolmetorLineScanStatisticsProvider, IDisposable
  {
    protected SolmetorLineScanStatisticsProviderBase()
    {
      // A Windows Forms timer ticks on the UI thread, so UpdateStatistics runs there, every 500
      // ms, only while a client is attached.
      mTimer = new Timer();
      mTimer.Interval = UpdateInterval;
      mTimer.Tick += new EventHandler(Timer_Tick);
    }

    public void Dispose()
    {
      IspClient = null;
      mTimer.Dispose();
    }

    public SolmetorIspClient IspClient
    {
      get
      {
        return mIspClient;
      }
      set
      {
        // The old client is captured before replacement so OnIspClientChanged can detach handlers
        // from it.
        SolmetorIspClient oldIspClient = mIspClient;
        if (mIspClient != null)
        {
          mTimer.Enabled = false;
        }

        mIspClient = value;

        if (mIspClient != null)
        {
          mTimer.Enabled = true;
        }

        // Clearing the cached values keeps readings from a previous client from showing for the
        // new one.
        this.Statistics = null;
        this.TimeBetweenAcquisitions = null;

        OnIspClientChanged(oldIspClient, mIspClient);
      }
    }

    public double? TimeBetweenAcquisitions
    {
      get;
      private set;
    }

    public SolmetorLineScanStatistics? Statistics
    {
      get;
      private set;
    }

    public event EventHandler StatisticsChanged;

    public abstract void ResetStatistics();

    protected virtual void OnIspClientChanged(SolmetorIspClient oldIspClient, SolmetorIspClient newIspClient)
    {
    }

    private void FireStatisticsChanged()
    {
      var eventHandler = this.StatisticsChanged;
      if (eventHandler != null)
      {
        eventHandler(this, EventArgs.Empty);
      }
    }

    protected void Update(SolmetorLineScanStatistics stats, double? timeBetweenAcquisitions)
    {
      Statistics = stats;
      TimeBetweenAcquisitions = timeBetweenAcquisitions;
      FireStatisticsChanged();
    }

    protected string SendEvCommand(string cmd)
    {
      string response = null;
      if (IspClient != null && IspClient.State != SolmetorIspClient.States.Invalid)
      {
        // The timer is paused for the synchronous command, up to 1000 ms, so a tick cannot start
        // another poll meanwhile; it is re-enabled even after a failure.
        mTimer.Enabled = false;
        try
        {
          response = IspClient.EvMessageHandler.SendEvCommandAndGetResponse(cmd, 1000);
        }
        catch (SolmetorNetworkException)
        {
          // Any failure yields null, which callers treat as an unavailable value.
          response = null;
        }
        catch (Exception)
        {
          response = null;
        }
        finally
        {
          mTimer.Enabled = true;
        }
      }

      return response;
    }

    protected double? SendGetTimeBetweenAcquisitions()
    {
      double? timebtwAcqs = null;

      if (IspClient != null && IspClient.State != SolmetorIspClient.States.Invalid)
      {
        float timeTmp;
        // A null response is replaced with an empty string so parsing fails instead of throwing,
        // leaving the result null.
        if ((SendEvCommand("GetElapsedTime(A0)") ?? String.Empty).TryParseInvariant(out timeTmp))
        {
          timebtwAcqs = (double)timeTmp;
        }
      }

      return timebtwAcqs;
    }

    protected abstract void UpdateStatistics();

    private void Timer_Tick(object sender, EventArgs eventArgs)
    {
      // Exceptions are swallowed so one failed poll neither stops the timer nor reaches the UI
      // thread.
      try
      {
        UpdateStatistics();
      }
      catch (Exception)
      {
      }
    }

    private SolmetorIspClient mIspClient;
    private readonly Timer mTimer;

    /// <summary>
    /// Interval that provider queries ISP for line scan statistics.
    /// </summary>
    private const int UpdateInterval = 500;
  }

}
