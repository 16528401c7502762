/*
 * Shows a sensor's focus metric as a graph whose scale adjusts itself, and lets the user move,
 * auto-find, save or reset the focus position. Assigning InSight hooks its results and
 * live-acquisition events. Each new result refreshes the metric and reads back the focus position,
 * and each live-mode change re-runs the visibility, focus-panel and values-strip updates. Slider
 * moves reach the focus model through an async send that uses a pending counter and a sequence id,
 * so only the latest request is written and readbacks leave the slider alone meanwhile. Positions
 * set by code go through SetFocusPosition, which keeps the slider handler from sending them back
 * to the device.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows.Forms;

using Cognex.Explorer.Framework;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.UserAccess.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
  /// <summary>
  /// A UserControl that can be used to show and save the current focus metric
  /// value in a graphical format
  /// </summary>
  [ToolboxItem(false)]
  [Browsable(false)]
  public partial class FocusMetricControl : UserControl, Cognex.InSight.UserAccess.Internal.IFenvavelPermissionBased, UI.Behavior.IHaveLayoutConstraints
  {
    /// <summary>
    /// Marks a default position that has been reset or is unknown. Any negative position is shown
    /// as "?" rather than a number.
    /// </summary>
    const int ResetDefaultFocusPosition = -1;
    /// <summary>
    /// With Alpha at 1, Smooth returns the new sample unchanged: (1 - 1) * previous + 1 * value =
    /// value.
    /// </summary>
    const float Alpha = 1;//Should always add in the current value, do not scale
    private static readonly int sSendFocusPositionDelay = AppConfigSettings.SendFocusPositionDelay;

    /// <summary>
    /// Holds the last smoothed metric; it is null until the first sample, and Smooth then seeds
    /// from that sample.
    /// </summary>
    float? mPreviousMetric; 

    /// <summary>
    /// Rebuilt in the InSight setter for each new connection, and null while none is assigned. The
    /// async send re-checks it after each wait because it can become null in the meantime.
    /// </summary>
    Internal.Focus.FocusSystemConfig mFocusModel;
    
    /// <summary>
    /// Keep track of the number of position messages in the processing queue.
    /// </summary>
    int mSendQueueCount = 0;
    /// <summary>
    /// Tri-state cache: null means not yet probed. Once EnsureCanReadFocusPosition sets it, it
    /// stays for the life of the control, because the InSight setter does not clear it.
    /// </summary>
    bool? mCanReadFocusPosition;
    /// <summary>
    /// Set only around programmatic slider writes in SetFocusPosition, so
    /// trackPosition_ValueChanged updates the label without sending a position.
    /// </summary>
    bool mIgnoreTrackPositionValueChanged = false;

    /// <summary>
    /// Used to know which async task can run
    /// </summary>
    ulong mSendFocusId;

    /// <summary>
    /// The graph's upper bound. UpdateMaximum keeps it at 1 or more.
    /// </summary>
    float mCurrentMaximum = 1.0f;

    /// <summary>
    /// Creates a new instance of this class
    /// </summary>
    public FocusMetricControl()
    {
      // Designer setup runs first so the child controls exist before the lines below override
      // their ranges. For example, the graph maximum of 30 set in the designer becomes 1.
      InitializeComponent();
      // Setting null hides the control until a sensor is assigned.
      InSight = null;

      pnlValues.SetDoubleBuffered(true);
      pnlAutoFocus.SetDoubleBuffered(true);

      graph.Minimum = 0;
      graph.Maximum = mCurrentMaximum;

      // A placeholder 0–100 range; UpdateFocusPositionControls replaces it with the model's min
      // and max once autofocus is available.
      trackPosition.Minimum = 0;
      trackPosition.Maximum = 100;
      trackPosition.SmallTickFrequency = 10;
      trackPosition.LargeTickFrequency = 25;
      trackPosition.SnapMode = Telerik.WinControls.UI.TrackBarSnapModes.None;
    }

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public SolmetorInSight InSight
    {
      get { return mInSight; }
      set
      {
        // Detaching from the previous sensor first keeps events from a replaced connection out of
        // this control.
        if (mInSight != null)
        {
          mInSight.ResultsChanged -= mInSight_ResultsChanged;
          mInSight.LiveAcquisitionChanged -= mInSight_LiveAcquisitionChanged;
        }

        mFocusModel = null;

        mInSight = value;
        if (mInSight != null)
        {
          mFocusModel = new Internal.Focus.FocusSystemConfig(mInSight);
          
          mInSight.ResultsChanged += mInSight_ResultsChanged;
          mInSight.LiveAcquisitionChanged += mInSight_LiveAcquisitionChanged;
          // Brings visibility and the focus controls into line with the current live state without
          // waiting for the first event.
          ProcessLiveAcquisitionChanged();

          this.UpdatePermissionsFromInSight(mInSight);
        }
        else
          Visible = false;
      }
    }
    SolmetorInSight mInSight;

    /// <summary>
    /// Exceptions from any of the three updates are swallowed. A failure in one also skips the
    /// updates after it.
    /// </summary>
    void ProcessLiveAcquisitionChanged()
    {
      try
      {
        UpdateFocusMetricControls();
        UpdateFocusPositionControls();
        UpdateFocusMetricValues();
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// In certains scenarios, we do not update the focus metric but
    /// will prefer to update the focus position.
    /// This function shrink down the focus metric display area.
    /// </summary>
    private void UpdateFocusMetricValues()
    {
      // Heights include vertical margins so the control fits the graph exactly, or the graph plus
      // the values strip.
      float controlHeight = graph.Height + graph.Margin.Vertical;

      float valuesHeight = pnlValues.Height + pnlValues.Margin.Vertical;
      if (IsEZBuilderLiteUI() 
        && Internal.Focus.FocusPositionModel.From(mInSight).IsAutoFocusSupported())
      {
        pnlValues.Visible = false;
        Height = (int)controlHeight;
      }
      else
      {
        Height = (int)(controlHeight + valuesHeight);
        pnlValues.Visible = true;
      }
    }

    /// <summary>
    /// Do the actual disposig
    /// </summary>
    private void DoDispose()
    {
      InSight = null;
      Display = null;
    }

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public SolmetorInSightDisplay Display { get; set; }

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool AutoShowOnLiveMode
    {
      get { return mAutoShowOnLiveMode; }
      set
      {
        mAutoShowOnLiveMode = value;
        UpdateFocusMetricControls();
      }
    }
    bool mAutoShowOnLiveMode;

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int FocusPosition
    {
      get { return (int)trackPosition.Value; }
      set { trackPosition.Value = value; }
    }

    public int FocusMin
    {
      get { return (int)trackPosition.Minimum; }
    }

    public int FocusMax
    {
      get { return (int)trackPosition.Maximum; }
    }

    private bool FocusPositionChangeQueued
    {
      get { return mSendQueueCount > 0; }
    }

    private void UpdateMaximum(float metric)
    {
      // Rescales only when the metric leaves the 20%–80% band of the current maximum, so the bar
      // does not jump on small changes.
      var thresholdMaximum = mCurrentMaximum * .8f;
      var thresholdMinimum = mCurrentMaximum * .2f;

      if (thresholdMaximum <= metric || metric <= thresholdMinimum)
      {
        // The new maximum is about twice the metric, rounded up. With a maximum of 1, a metric of
        // 0.9 passes the 0.8 threshold and gives ceil(1.8) = 2. With a maximum of 2, 0.9 stays
        // inside the 0.4–1.6 band and nothing changes.
        mCurrentMaximum = (float)(Math.Ceiling(metric * 2.0f));
      }

      // A metric of 0 would make ceil(0) = 0, and this floor raises it back to 1.
      mCurrentMaximum = Math.Max(1.0f, mCurrentMaximum);
    }

    private float Smooth(float value)
    {
      float previousMetric = mPreviousMetric ?? value;

      float smoothMetric = ((1 - Alpha) * previousMetric) + (Alpha * value);

      mPreviousMetric = smoothMetric;

      return smoothMetric;
    }

    /// <summary>
    /// Updates the controls that show the focus metric
    /// </summary>
    private void UpdateFocusMetricControls()
    {
      // Without focus metric support the control stays hidden, and no live command is sent.
      bool focusMetricSupported = mInSight != null && mInSight.Sensor.FocusMetricSupported;
      if (mInSight == null || !focusMetricSupported)
      {
        Visible = false;
        return;
      }

      bool setLive = mInSight.LiveAcquisition;

      //Init the visibility based on the current live acquisition state
      if (setLive && AutoShowOnLiveMode && !Visible)
        Visible = true;
      else if (!setLive && Visible)
        Visible = false;

      try
      {
        // Both arguments carry the live flag. Errors are only traced, so visibility has already
        // been set even when the send fails.
        mInSight.GetInternalIsp().SendLive(setLive, setLive);
      }
      catch (Exception e)
      {
        Trace.TraceError("SendLive error: {0}", e.Message);
      }
    }

    private void SetFocusRange(int min, int max)
    {
      trackPosition.Minimum = min;
      trackPosition.Maximum = max;
    }

    private bool IsEZBuilderLiteUI()
    {
      return mInSight != null
        && mInSight.Sensor != null
        && mInSight.Sensor.EZBuilderLiteSupported;
    }

    /// <summary>
    /// Set Auto Focus UI based on if camera supports it
    /// </summary>
    /// <param name="supported"></param>
    private void SetIsAutoFocusSupported(bool supported)
    {
      // The panel follows the supported flag, while the three buttons depend only on the sensor
      // version check below.
      pnlAutoFocus.Visible = supported;
      //need to make sure we do not change the behavior for EWB builder
      //which is using this control
      bool focusCalibrationSupported;
      try
      {
        // Sensors at 4.7.1 or later show the autofocus, save and reset buttons. If the version
        // cannot be compared, the buttons are shown.
        focusCalibrationSupported = (mInSight.Sensor.Version.CompareTo(new Sensor.SolmetorHostVersion(4, 7, 1, 0, 0)) >= 0);
      }
      catch
      {
        focusCalibrationSupported = true;
      }

      btnAutoFocus.Visible = focusCalibrationSupported;
      btnSaveFocus.Visible = focusCalibrationSupported;
      btnResetFocus.Visible = focusCalibrationSupported;

      // One fewer layout row is used when the buttons are hidden.
      pnlAutoFocus.RowCount = focusCalibrationSupported ? 3 : 2;
    }

    private void UpdateFocusPositionControls()
    {
      if (mInSight != null)
      {
        if (mInSight.State != SolmetorInSightState.NotConnected)
        {
          // The EZBuilder Lite UI never gets the focus panel here, even on sensors that support
          // autofocus.
          bool autoFocusSupported = (mFocusModel.IsAutoFocusSupported() && !IsEZBuilderLiteUI());

          if (autoFocusSupported)
          {
            int defaultPosition = mFocusModel.GetDefaultPosition();

            // A default of -2 hides the focus panel and stops before the range is read from the
            // model.
            if (defaultPosition == -2)
            {
              SetIsAutoFocusSupported(supported: false);
              return;
            }

            SetFocusRange(mFocusModel.GetFocusPositionMin(), mFocusModel.GetFocusPositionMax());

            bool hwspSupported;
            try
            {
              hwspSupported = mInSight.Sensor.FocusWoCalibrationSupported;
            }
            catch
            {
              hwspSupported = true;
            }

            // A reset default is replaced by the live position only when
            // FocusWoCalibrationSupported is true. If reading that flag throws, it counts as true.
            if (defaultPosition == ResetDefaultFocusPosition && hwspSupported)
            {
              defaultPosition = mFocusModel.GetCurrentPosition();
            }

            // This branch only decides whether "?" is shown. Any non-negative default displays the
            // current position read from the model, not the saved default.
            if (defaultPosition < 0)
            {
              SetFocusPosition(ResetDefaultFocusPosition);
            }
            else
            {
              SetFocusPosition(mFocusModel.GetCurrentPosition());
            }

            SetIsAutoFocusSupported(autoFocusSupported);
            return;
          }
          else
          {
            SetIsAutoFocusSupported(supported: false);
            return;
          }
        }
      }

      SetIsAutoFocusSupported(supported: false);
    }

    /// <summary>
    /// Probes the current position at most twice on first use; any non-negative reading makes the
    /// result true. Later calls return the cached answer without asking the device.
    /// </summary>
    private bool EnsureCanReadFocusPosition()
    {
      if (!mCanReadFocusPosition.HasValue)
      {
        mCanReadFocusPosition = false;
        for (int i = 0; i < 2; ++i)
        {
          int focusPosition = mFocusModel.GetCurrentPosition();
          if (focusPosition >= 0)
          {
            mCanReadFocusPosition = true;
            break;
          }
        }
      }

      return mCanReadFocusPosition.Value;
    }

    private void SetFocusPosition(int value)
    {
      mIgnoreTrackPositionValueChanged = true;
      // The slider gets the clamped value, but the label shows the raw one, so -1 leaves the
      // slider at its minimum and the label at "?".
      FocusPosition = SolmetorMath.Clamp(value, FocusMin, FocusMax);
      mIgnoreTrackPositionValueChanged = false;

      ShowFocusPosition(value);
    }

    private void UpdateDefaultFocusPosition(int position)
    {
      try
      {
        // If the sensor is not connected, the status message is skipped and the failure is
        // ignored.
        mFocusModel.SetDefaultPosition(position);

        OnDefaultFocusPositionChanged(position);
      }
      catch (SolmetorNotConnectedException)
      {
      }
    }

    private void OnDefaultFocusPositionChanged(int position)
    {
      if (Display != null)
      {
        // The status line gets either the reset message or the saved position filled into the
        // resource format.
        string statusText = position == ResetDefaultFocusPosition
            ? InSightDisplay.DefaultFocusPositionReset
            : string.Format(InSightDisplay.FocusPositionOfSavedAsTheCameraDefault, position);

        Display.SetStatusInformation(statusText, SolmetorStatusInformationState.Info);
      }
    }

    private void ShowFocusPosition(int value)
    {
      string text;
      SolmetorStatusLevel result;

      if (value < 0)
      {
        text = "?";
        result = SolmetorStatusLevel.Fail;
      }
      else
      {
        text = value.ToString();
        result = SolmetorStatusLevel.Pass;
      }

      lblFocusPosition.Text = text;
      lblFocusPosition.ForeColor = result == SolmetorStatusLevel.Fail ? System.Drawing.Color.Red : System.Drawing.Color.Black;
    }

    private void SaveFocusPosition()
    {
      if (mInSight != null)
      {
        if (mInSight.State != SolmetorInSightState.NotConnected)
        {
          // The current device position becomes both the shown value and the stored default.
          int position = 0;

          position = mFocusModel.GetCurrentPosition();
          SetFocusPosition(position);//Normalizes position for our use.

          UpdateDefaultFocusPosition(position);
        }
      }
    }

    private void ResetFocusPosition()
    { 
      if (mInSight != null)
      {
        if (mInSight.State != SolmetorInSightState.NotConnected)
        {
          // Writing -1 as the default clears the saved position, and OnDefaultFocusPositionChanged
          // then reports the reset.
          UpdateDefaultFocusPosition(ResetDefaultFocusPosition);
        }
      }
    }

    private void AutoFocus()
    {
      try
      {
        // Any exception, including one from a null mInSight, is logged and leaves the slider
        // unchanged.
        if (mInSight.State != SolmetorInSightState.NotConnected)
        {
          int position = mFocusModel.AutoFocus();
          SetFocusPosition(position);
        }
      }
      catch (Exception x)
      {
        Cognex.Common.ExceptionHelper.LogAndDebug(x);
      }
    }

    /// <summary>
    /// Async void runs on the UI thread, and WinForms resumes each await there too, so the counter
    /// and id need no locking. The counter stays raised until this call ends, whether or not it
    /// sends.
    /// </summary>
    private async void SendFocusPosition(int position)
    {
      mSendQueueCount++;
      try
      {
        ulong id = ++mSendFocusId;

        // to avoid blocking the UI, test if the actuator is available.
        do
        {
          // Each pass yields to the message loop and then waits the configured delay. It repeats
          // while the model is still sending, so the UI stays responsive.
          await Task.Yield();
          await Task.Delay(sSendFocusPositionDelay);
        }
        while (mFocusModel != null && mFocusModel.Sending);

        // do the send if no other focus position have been queued
        if (id == mSendFocusId && mFocusModel != null)
        {
          try
          {
            // Shows the position returned by SetPosition, after clamping. SetFocusPosition raises
            // the ignore flag, so this readback is not sent again.
            SetFocusPosition(mFocusModel.SetPosition(position));
          }
          catch (Exception e)
          {
            Trace.WriteLine(e);
          }
        }
      }
      finally
      {
        mSendQueueCount--;
      }
    }

    private void RefreshFocusPosition()
    {
      try
      {
        // Readback is skipped while the focus panel is hidden.
        if (mInSight != null && pnlAutoFocus.Visible)
        {
          int focusPosition = mInSight.GetInternalIsp().FocusPosition;
          // do not update the UI when the control is waiting to send a position
          if (!FocusPositionChangeQueued
            && focusPosition != FocusPosition
            && focusPosition >= 0)
          {
            SetFocusPosition(focusPosition);
          }
        }
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Updates the display of the current focus metric.
    /// </summary>
    private void RefreshFocusMetric()
    {
      try
      {
        if (mInSight != null && Visible)
        {
          Cognex.InSight.Internal.SolmetorIspClient isp = mInSight.GetInternalIsp();

          // Negative readings are clamped to 0 before smoothing and scaling.
          float value = Smooth(Math.Max(0, isp.FocusMetric));

          UpdateMaximum(value);
          graph.Maximum = mCurrentMaximum;
          graph.FocusMetric = value;

          lblValue.Text = value.ToString("0.00");

          // Min and max labels truncate to whole numbers, while the value label shows two
          // decimals.
          lblMin.Text = ((int)graph.Minimum).ToString();
          lblMax.Text = ((int)graph.Maximum).ToString();

          Invalidate();
          try
          {
            // Failures of this acknowledgement are traced and do not undo the graph update above.
            mInSight.GetInternalIsp().SendGUIReady(false);
          }
          catch (SolmetorCommunicationException ex)
          {
            // SendGUIReady (over Isp) failed so turn off tracking graph since GUIready ack will never return
            Telvaren.Diagnostics.TelvarenTrace.Comm.Isp.Error.TraceException(ex);
          }
        }
      }
      // Reading the metric is not supported by some sensors or cameras,
      // go quietly
      catch
      {        
      }
    }

    private void mInSight_ResultsChanged(object sender, EventArgs e)
    {
      // The metric is refreshed before the focus position for each result.
      RefreshFocusMetric();
      RefreshFocusPosition();
    }

    private void mInSight_LiveAcquisitionChanged(object sender, EventArgs e)
    {
      ProcessLiveAcquisitionChanged();
    }

    void trackPosition_ValueChanged(object sender, EventArgs e)
    {
      // If the device position cannot be read, every slider move is undone to "?" and nothing is
      // sent.
      if (!EnsureCanReadFocusPosition())
      {
        SetFocusPosition(ResetDefaultFocusPosition); // Reset value to unknown
        return;
      }

      int focusPosition = FocusPosition;
      // show the last requested value
      ShowFocusPosition(focusPosition);

      if (mIgnoreTrackPositionValueChanged)
        return;

      // send the request
      SendFocusPosition(focusPosition);
    }

    async void btnAutoFocus_Click(object sender, EventArgs e)
    {
      // allow the UI to refresh after the click.
      btnAutoFocus.Enabled = false;
      // The controls are disabled and Update() repaints them before AutoFocus blocks the UI
      // thread, so the disabled state and status text are visible while it runs.
      btnSaveFocus.Enabled = false;
      btnResetFocus.Enabled = false;
      trackPosition.Enabled = false;
      Update();

      if (Display != null)
        Display.SetStatusInformation(InSightDisplay.Autofocus, SolmetorStatusInformationState.Info);

      AutoFocus();

      if (Display != null)
        Display.SetStatusInformation(String.Empty, SolmetorStatusInformationState.Info);

      // Yields once to the message loop before the controls are re-enabled.
      await Task.Yield();

      btnAutoFocus.Enabled = true;
      btnSaveFocus.Enabled = true;
      btnResetFocus.Enabled = true;
      trackPosition.Enabled = true;
    }

    private void btnSaveFocus_Click(object sender, EventArgs e)
    {
      SaveFocusPosition();
    }

    private void btnResetFocus_Click(object sender, EventArgs e)
    {
      ResetFocusPosition();
    }

    public void UpdatePermissions(Cognex.InSight.UserAccess.ISolmetorConnectedUser inSightUser, Cognex.InSight.UserAccess.ISolmetorConnectedUser explorerUser)
    {
      // The whole focus panel, with its slider and buttons, needs modify permission on "IS.CFG";
      // the metric graph stays usable without it.
      pnlAutoFocus.Enabled = inSightUser.HasModifyPermission("IS.CFG");
    }

    UI.Behavior.LayoutConstraints UI.Behavior.IHaveLayoutConstraints.GetLayoutConstraints()
    {
      // Buttons are asked to size to their text, which varies with the localized resources.
      return new UI.Behavior.LayoutConstraints
      { 
        ButtonsShouldAutosize = true
      };
    }

    /// <summary>
    /// Releases the unmanaged resources used by the UserControl and optionally releases the managed resources.
    /// </summary>
    /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // Clearing InSight here detaches the sensor event handlers before the child components are
        // disposed.
        DoDispose();
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FocusMetricControl));
      this.lblMinLabel = new System.Windows.Forms.Label();
      this.lblMin = new System.Windows.Forms.Label();
      this.lblValueLabel = new System.Windows.Forms.Label();
      this.lblValue = new System.Windows.Forms.Label();
      this.lblMaxLabel = new System.Windows.Forms.Label();
      this.lblMax = new System.Windows.Forms.Label();
      this.pnlValues = new System.Windows.Forms.TableLayoutPanel();
      this.pnlAutoFocus = new System.Windows.Forms.TableLayoutPanel();
      this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
      this.btnAutoFocus = new Cognex.InSight.Controls.UI.Button();
      this.groupBox1 = new Cognex.Controls.GroupBox();
      this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
      this.btnResetFocus = new Cognex.InSight.Controls.UI.Button();
      this.btnSaveFocus = new Cognex.InSight.Controls.UI.Button();
      this.trackPosition = new Cognex.InSight.Controls.UI.TrackBar();
      this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
      this.lblFocusPosition = new System.Windows.Forms.Label();
      this.lblFocusPositionLabel = new System.Windows.Forms.Label();
      this.pnlFocusMetric = new System.Windows.Forms.TableLayoutPanel();
      this.graph = new Cognex.InSight.Controls.Display.Internal.FocusMetricGraph();
      this.pnlValues.SuspendLayout();
      this.pnlAutoFocus.SuspendLayout();
      this.tableLayoutPanel3.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.btnAutoFocus)).BeginInit();
      this.groupBox1.SuspendLayout();
      this.tableLayoutPanel4.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.btnResetFocus)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnSaveFocus)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.trackPosition)).BeginInit();
      this.tableLayoutPanel2.SuspendLayout();
      this.pnlFocusMetric.SuspendLayout();
      this.SuspendLayout();
      // 
      // lblMinLabel
      // 
      resources.ApplyResources(this.lblMinLabel, "lblMinLabel");
      this.lblMinLabel.Name = "lblMinLabel";
      // 
      // lblMin
      // 
      resources.ApplyResources(this.lblMin, "lblMin");
      this.lblMin.Name = "lblMin";
      // 
      // lblValueLabel
      // 
      resources.ApplyResources(this.lblValueLabel, "lblValueLabel");
      this.lblValueLabel.Name = "lblValueLabel";
      // 
      // lblValue
      // 
      resources.ApplyResources(this.lblValue, "lblValue");
      this.lblValue.Name = "lblValue";
      // 
      // lblMaxLabel
      // 
      resources.ApplyResources(this.lblMaxLabel, "lblMaxLabel");
      this.lblMaxLabel.Name = "lblMaxLabel";
      // 
      // lblMax
      // 
      resources.ApplyResources(this.lblMax, "lblMax");
      this.lblMax.Name = "lblMax";
      // 
      // pnlValues
      // 
      resources.ApplyResources(this.pnlValues, "pnlValues");
      this.pnlValues.Controls.Add(this.lblValue, 4, 0);
      this.pnlValues.Controls.Add(this.lblMax, 7, 0);
      this.pnlValues.Controls.Add(this.lblValueLabel, 3, 0);
      this.pnlValues.Controls.Add(this.lblMinLabel, 0, 0);
      this.pnlValues.Controls.Add(this.lblMaxLabel, 6, 0);
      this.pnlValues.Controls.Add(this.lblMin, 1, 0);
      this.pnlValues.Name = "pnlValues";
      // 
      // pnlAutoFocus
      // 
      resources.ApplyResources(this.pnlAutoFocus, "pnlAutoFocus");
      this.pnlAutoFocus.Controls.Add(this.tableLayoutPanel3, 0, 3);
      this.pnlAutoFocus.Controls.Add(this.trackPosition, 0, 1);
      this.pnlAutoFocus.Controls.Add(this.tableLayoutPanel2, 0, 0);
      this.pnlAutoFocus.Name = "pnlAutoFocus";
      this.pnlFocusMetric.SetRowSpan(this.pnlAutoFocus, 2);
      // 
      // tableLayoutPanel3
      // 
      resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
      this.tableLayoutPanel3.Controls.Add(this.btnAutoFocus, 1, 0);
      this.tableLayoutPanel3.Controls.Add(this.groupBox1, 3, 0);
      this.tableLayoutPanel3.Name = "tableLayoutPanel3";
      // 
      // btnAutoFocus
      // 
      this.btnAutoFocus.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      resources.ApplyResources(this.btnAutoFocus, "btnAutoFocus");
      this.btnAutoFocus.Name = "btnAutoFocus";
      // 
      // btnAutoFocus.RootElement
      // 
      this.btnAutoFocus.RootElement.AccessibleDescription = resources.GetString("btnAutoFocus.RootElement.AccessibleDescription");
      this.btnAutoFocus.RootElement.AccessibleName = resources.GetString("btnAutoFocus.RootElement.AccessibleName");
      this.btnAutoFocus.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnAutoFocus.RootElement.Alignment")));
      this.btnAutoFocus.RootElement.AngleTransform = ((float)(resources.GetObject("btnAutoFocus.RootElement.AngleTransform")));
      this.btnAutoFocus.RootElement.FlipText = ((bool)(resources.GetObject("btnAutoFocus.RootElement.FlipText")));
      this.btnAutoFocus.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnAutoFocus.RootElement.Margin")));
      this.btnAutoFocus.RootElement.MinSize = new System.Drawing.Size(74, 24);
      this.btnAutoFocus.RootElement.Text = resources.GetString("btnAutoFocus.RootElement.Text");
      this.btnAutoFocus.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnAutoFocus.RootElement.TextOrientation")));
      this.btnAutoFocus.Click += new System.EventHandler(this.btnAutoFocus_Click);
      // 
      // groupBox1
      // 
      this.groupBox1.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
      resources.ApplyResources(this.groupBox1, "groupBox1");
      this.groupBox1.Controls.Add(this.tableLayoutPanel4);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.OffsetHeader = false;
      this.groupBox1.TabStop = false;
      // 
      // tableLayoutPanel4
      // 
      resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
      this.tableLayoutPanel4.Controls.Add(this.btnResetFocus, 2, 0);
      this.tableLayoutPanel4.Controls.Add(this.btnSaveFocus, 1, 0);
      this.tableLayoutPanel4.Name = "tableLayoutPanel4";
      // 
      // btnResetFocus
      // 
      this.btnResetFocus.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      resources.ApplyResources(this.btnResetFocus, "btnResetFocus");
      this.btnResetFocus.Name = "btnResetFocus";
      // 
      // btnResetFocus.RootElement
      // 
      this.btnResetFocus.RootElement.AccessibleDescription = resources.GetString("btnResetFocus.RootElement.AccessibleDescription");
      this.btnResetFocus.RootElement.AccessibleName = resources.GetString("btnResetFocus.RootElement.AccessibleName");
      this.btnResetFocus.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnResetFocus.RootElement.Alignment")));
      this.btnResetFocus.RootElement.AngleTransform = ((float)(resources.GetObject("btnResetFocus.RootElement.AngleTransform")));
      this.btnResetFocus.RootElement.FlipText = ((bool)(resources.GetObject("btnResetFocus.RootElement.FlipText")));
      this.btnResetFocus.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnResetFocus.RootElement.Margin")));
      this.btnResetFocus.RootElement.MinSize = new System.Drawing.Size(74, 24);
      this.btnResetFocus.RootElement.Text = resources.GetString("btnResetFocus.RootElement.Text");
      this.btnResetFocus.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnResetFocus.RootElement.TextOrientation")));
      this.btnResetFocus.Click += new System.EventHandler(this.btnResetFocus_Click);
      // 
      // btnSaveFocus
      // 
      this.btnSaveFocus.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      resources.ApplyResources(this.btnSaveFocus, "btnSaveFocus");
      this.btnSaveFocus.Name = "btnSaveFocus";
      // 
      // btnSaveFocus.RootElement
      // 
      this.btnSaveFocus.RootElement.AccessibleDescription = resources.GetString("btnSaveFocus.RootElement.AccessibleDescription");
      this.btnSaveFocus.RootElement.AccessibleName = resources.GetString("btnSaveFocus.RootElement.AccessibleName");
      this.btnSaveFocus.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnSaveFocus.RootElement.Alignment")));
      this.btnSaveFocus.RootElement.AngleTransform = ((float)(resources.GetObject("btnSaveFocus.RootElement.AngleTransform")));
      this.btnSaveFocus.RootElement.FlipText = ((bool)(resources.GetObject("btnSaveFocus.RootElement.FlipText")));
      this.btnSaveFocus.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnSaveFocus.RootElement.Margin")));
      this.btnSaveFocus.RootElement.MinSize = new System.Drawing.Size(74, 24);
      this.btnSaveFocus.RootElement.Text = resources.GetString("btnSaveFocus.RootElement.Text");
      this.btnSaveFocus.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnSaveFocus.RootElement.TextOrientation")));
      this.btnSaveFocus.Click += new System.EventHandler(this.btnSaveFocus_Click);
      // 
      // trackPosition
      // 
      resources.ApplyResources(this.trackPosition, "trackPosition");
      this.trackPosition.Name = "trackPosition";
      // 
      // trackPosition.RootElement
      // 
      this.trackPosition.RootElement.AccessibleDescription = resources.GetString("trackPosition.RootElement.AccessibleDescription");
      this.trackPosition.RootElement.AccessibleName = resources.GetString("trackPosition.RootElement.AccessibleName");
      this.trackPosition.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("trackPosition.RootElement.Alignment")));
      this.trackPosition.RootElement.AngleTransform = ((float)(resources.GetObject("trackPosition.RootElement.AngleTransform")));
      this.trackPosition.RootElement.FlipText = ((bool)(resources.GetObject("trackPosition.RootElement.FlipText")));
      this.trackPosition.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("trackPosition.RootElement.Margin")));
      this.trackPosition.RootElement.Text = resources.GetString("trackPosition.RootElement.Text");
      this.trackPosition.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("trackPosition.RootElement.TextOrientation")));
      this.trackPosition.TickStyle = Telerik.WinControls.Enumerations.TickStyles.None;
      this.trackPosition.ValueChanged += new System.EventHandler(this.trackPosition_ValueChanged);
      // 
      // tableLayoutPanel2
      // 
      resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
      this.tableLayoutPanel2.Controls.Add(this.lblFocusPosition, 1, 0);
      this.tableLayoutPanel2.Controls.Add(this.lblFocusPositionLabel, 0, 0);
      this.tableLayoutPanel2.Name = "tableLayoutPanel2";
      // 
      // lblFocusPosition
      // 
      resources.ApplyResources(this.lblFocusPosition, "lblFocusPosition");
      this.lblFocusPosition.Name = "lblFocusPosition";
      // 
      // lblFocusPositionLabel
      // 
      resources.ApplyResources(this.lblFocusPositionLabel, "lblFocusPositionLabel");
      this.lblFocusPositionLabel.CausesValidation = false;
      this.lblFocusPositionLabel.Name = "lblFocusPositionLabel";
      // 
      // pnlFocusMetric
      // 
      resources.ApplyResources(this.pnlFocusMetric, "pnlFocusMetric");
      this.pnlFocusMetric.Controls.Add(this.graph, 0, 0);
      this.pnlFocusMetric.Controls.Add(this.pnlValues, 0, 1);
      this.pnlFocusMetric.Controls.Add(this.pnlAutoFocus, 1, 0);
      this.pnlFocusMetric.Name = "pnlFocusMetric";
      // 
      // graph
      // 
      this.graph.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(this.graph, "graph");
      this.graph.FocusMetric = 0F;
      this.graph.Maximum = 30F;
      this.graph.Minimum = 0F;
      this.graph.Name = "graph";
      // 
      // FocusMetricControl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.pnlFocusMetric);
      this.Name = "FocusMetricControl";
      this.pnlValues.ResumeLayout(false);
      this.pnlValues.PerformLayout();
      this.pnlAutoFocus.ResumeLayout(false);
      this.pnlAutoFocus.PerformLayout();
      this.tableLayoutPanel3.ResumeLayout(false);
      this.tableLayoutPanel3.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.btnAutoFocus)).EndInit();
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.tableLayoutPanel4.ResumeLayout(false);
      this.tableLayoutPanel4.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.btnResetFocus)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnSaveFocus)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.trackPosition)).EndInit();
      this.tableLayoutPanel2.ResumeLayout(false);
      this.tableLayoutPanel2.PerformLayout();
      this.pnlFocusMetric.ResumeLayout(false);
      this.pnlFocusMetric.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion

    /// <summary>
    /// Disposed in Dispose after DoDispose has detached the sensor.
    /// </summary>
    private System.ComponentModel.IContainer components;

    private System.Windows.Forms.Label lblMinLabel;
    private System.Windows.Forms.Label lblMin;
    private System.Windows.Forms.Label lblValueLabel;
    private System.Windows.Forms.Label lblValue;
    private System.Windows.Forms.Label lblMaxLabel;
    private System.Windows.Forms.Label lblMax;
    /// <summary>
    /// Its Minimum stays at 0, and RefreshFocusMetric moves its Maximum to mCurrentMaximum on each
    /// refresh.
    /// </summary>
    private FocusMetricGraph graph;
    private System.Windows.Forms.TableLayoutPanel pnlValues;
    private System.Windows.Forms.TableLayoutPanel pnlAutoFocus;
    private System.Windows.Forms.Label lblFocusPositionLabel;
    /// <summary>
    /// Its range comes from the focus model, and writes from code are clamped to that range in
    /// SetFocusPosition.
    /// </summary>
    private UI.TrackBar trackPosition;
    private UI.Button btnAutoFocus;
    private UI.Button btnSaveFocus;
    private System.Windows.Forms.Label lblFocusPosition;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
    private UI.Button btnResetFocus;
    private Cognex.Controls.GroupBox groupBox1;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
    private System.Windows.Forms.TableLayoutPanel pnlFocusMetric;
  }
}
