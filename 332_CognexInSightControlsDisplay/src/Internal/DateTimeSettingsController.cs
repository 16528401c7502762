namespace Cognex.InSight.Controls.Display.Internal
{
  using System;
  using Cognex.InSight;
  using Cognex.InSight.Sensor;
  using Cognex.InSight.Controls.Display.Resources;

  /// <summary>
  /// Controller implementation for the MVC pattern used in controls hosted on the InSight
  /// sensor. This implementation performs the client side processing of navigation events
  /// coming from the view. The processing mainly involves making calls to the <i>Subject</i>
  /// (SolmetorSntpSettings in this case) and the <i>View</i> (IDateTimeSettingsView).
  /// </summary>
  /// 
  /// <seealso cref="SolmetorInSight"/>
  /// <seealso cref="SolmetorTimeDateData"/>
  /// <seealso cref="SolmetorTimeZones"/>
  /// <seealso cref="SolmetorSntpSettings"/>
  /// <seealso cref="IDateTimeSettingsView"/>
  public class DateTimeSettingsController
  {
    /// <summary>
    /// Constructor for DateTimeSettingsController that takes an IDateSettingsView
    /// (the interface for the view).
    /// </summary>
    /// <param name="iControl">implementation of the IDateTimeSettingsView.</param>
    public DateTimeSettingsController(IDateTimeSettingsView iControl)
    {
      mView = iControl;
    }

    #region Properties

    /// <summary>
    /// This property controls the OKEnabled property on the view.
    /// When the data for all controls in the view is valid the property is set to true,
    /// otherwise it is set to false.
    /// </summary>
    private bool AllControlDataValid
    {
      set
      {
        // The first assignment always reaches the view, even when the value equals the default
        // false, so OKEnabled starts in a known state. Later assignments only touch the view when
        // the value actually changes.
        if (!mAllControlDataValidInitialized)
        {
          mAllControlDataValidInitialized = true;
          mAllControlDataValid = value;
          this.mView.OKEnabled = value;
        }
        else if (mAllControlDataValid != value)
        {
          mAllControlDataValid = value;
          mView.OKEnabled = value;
        }
      }
    }


    /// <summary>
    /// Updates the AllControlDataValid property.
    /// </summary>
    private void UpdateAllControlDataValid()
    {
      // OK is enabled only while both server names pass validation. Both flags start true, so the
      // dialog can be confirmed until a name check fails.
      this.AllControlDataValid =  mValidPreferredServer && mValidAlternateServer;
    }

    /// <summary>
    /// Gets/sets the time and date data used.
    /// </summary>
    public SolmetorTimeDateData TimeDateData
    {
      get { return mTimeDateData; }
      set
      {
        mTimeDateData = value;
        if (mTimeDateData != null)
        {
          // SolmetorTimeDateData keeps the month zero-based, so it gets 1 added for DateTime; month 0
          // builds a January date. OnOK undoes this by subtracting 1.
          mDate = new DateTime(mTimeDateData.Year, mTimeDateData.Month + 1, mTimeDateData.Day);
          OnDateChanged(mDate);

          mTime = new DateTime(mTimeDateData.Year, mTimeDateData.Month + 1,
                          mTimeDateData.Day, mTimeDateData.Hours, mTimeDateData.Minutes, mTimeDateData.Seconds);
          OnTimeChanged(mTime);
        }
      }
    }

    /// <summary>
    /// Gets or sets the <see cref="Cognex.InSight.Sensor.SolmetorTimeZones">SolmetorTimeZones</see> used.
    /// </summary>
    public SolmetorTimeZones TimeZones
    {
      get { return mTimeZones; }
      set
      {
        mTimeZones = value;
        if (mTimeZones != null)
        {
          string[] timeZoneStrings = mTimeZones.GetTimeZones();
          mView.NumberOfTimeZones = timeZoneStrings.Length;
          mView.TimeZoneStrings = timeZoneStrings;
        }
      }
    }

    /// <summary>
    /// Gets/sets the <see cref="Cognex.InSight.SolmetorInSight">SolmetorInSight</see> used.
    /// </summary>
    public SolmetorInSight InSight
    {
      get { return mInSight; }
      set
      {
        mInSight = value;
        if (mInSight != null)
        {
          try
          {
            // The located server is shown only if the device answers. Network and device errors
            // are ignored, and the field keeps its previous value.
            SolmetorSntpCurrentData sntpCurrentData = mInSight.Sensor.GetSntpCurrentData();
            if (sntpCurrentData != null)
              mView.LocatedServer = sntpCurrentData.SntpServer;
          }
          catch (SolmetorNetworkException)
          {
          }
          catch (SolmetorException)
          {
          }
        }
      }
    }

    /// <summary>
    /// Gets/sets the <see cref="Cognex.InSight.Sensor.SolmetorSntpSettings">SolmetorSntpSettings</see> used.
    /// </summary>
    public SolmetorSntpSettings Subject
    {
      get { return mSntpSettings; }
      set
      {
        mSntpSettings = value;
        if (mSntpSettings != null)
        {
          mView.PreferredServer = mSntpSettings.PreferredServer;
          mView.AlternateServer = mSntpSettings.AlternateServer;
          mView.AdjustForDaylightSavings = mSntpSettings.AdjustForDaylightSavingsTimeEnabled;

          int timeZoneId = mSntpSettings.TimeZoneId;
          // Time zone state is only pushed to the view when TimeZones was assigned before Subject.
          // With the other order the DST checkbox, the zone index and the combo box list stay
          // unset.
          if (mTimeZones != null)
          {
            mView.AdjustForDSTEnabled = mTimeZones.IsAdjustedForDST(timeZoneId);
            mView.TimeZoneIndex = mTimeZones.GetTimeZoneIndex(timeZoneId);
            mView.BuildTimeZonesComboBoxList();
          }

          // The SNTP flag is applied before the DHCP flag, so the DHCP handler reads the
          // UseSntpServices value that was just set when it enables the server fields.
          OnUseSntpServicesChanged(mSntpSettings.SntpEnabled);
          OnLocateUsingDhcpChanged(mSntpSettings.LocateUsingDhcpEnabled);
          OnUpdateFrequencyChanged(mSntpSettings.UpdateInterval);
          // The stored server names are run through the same validation as user edits, so
          // OKEnabled reflects the loaded values.
          OnPreferredServerChanged(mSntpSettings.PreferredServer);
          OnAlternateServerChanged(mSntpSettings.AlternateServer);
        }

      }
    }
    #endregion // Properties

    #region Error handling

    /// <summary>
    /// Error for the server name parameters.
    /// </summary>
    private static readonly string ServerNameError = InSightDisplay.DateTimeSettingsServerNameError;

    #endregion // Error handling

    #region View events

    /// <summary>
    /// The "OK" button was pressed or double-click event was fired.
    /// </summary>
    public void OnOK()
    {
      // Nothing is written back if Subject or TimeDateData was never assigned.
      if (mSntpSettings != null)
      {
        mSntpSettings.PreferredServer = mView.PreferredServer;
        mSntpSettings.AlternateServer = mView.AlternateServer;
        mSntpSettings.AdjustForDaylightSavingsTimeEnabled = mView.AdjustForDaylightSavings;
        // SNTP usage and DHCP lookup are set together in one call instead of as two separate
        // properties.
        mSntpSettings.SetSntpAndDhcpUsage(mView.UseSntpServices, mView.LocateUsingDhcp);
        mSntpSettings.UpdateInterval = mView.UpdateFrequency;
      }

      if (mTimeDateData != null)
      {
        mTimeDateData.Hours = mView.Time.Hour;
        mTimeDateData.Minutes = mView.Time.Minute;
        mTimeDateData.Seconds = mView.Time.Second;
        mTimeDateData.Year = mView.Date.Year;
        // Converts back to the zero-based month held by SolmetorTimeDateData; December in the view is
        // stored as 11.
        mTimeDateData.Month = mView.Date.Month - 1;
        mTimeDateData.Day = mView.Date.Day;
      }
    }

    public void OnSynchronizeClick()
    {
      if (mInSight != null)
      {
        try
        {
          // After a forced sync the device time is read back and assigned through TimeDateData, so
          // the date and time fields show the synchronized values. If the call fails, the fields
          // are left unchanged.
          mInSight.GetInternalIsp().SendSNTPSync();
          SolmetorSntpCurrentData sntpCurrentData = mInSight.Sensor.GetSntpCurrentData();
          if (sntpCurrentData != null)
          {
              TimeDateData = sntpCurrentData.TimeDateData;
          }
        }
        catch (SolmetorNetworkException)
        {
        }
        catch (SolmetorException)
        {
        }
      }
    }

    public void OnAdjustForDaylightSavingsChanged(bool adjust)
    {
      this.mView.AdjustForDaylightSavings = adjust;
    }

    public void OnUseSntpServicesChanged(bool useSntpServices)
    {
      mView.UseSntpServices = useSntpServices;
      mView.SynchronizeEnabled = useSntpServices;
      mView.UpdateFrequencyEnabled = useSntpServices;
      mView.LocateUsingDhcpEnabled = useSntpServices;
      // The server fields are editable only when SNTP is on and the servers are not found through
      // DHCP.
      mView.PreferredServerEnabled = useSntpServices && !mView.LocateUsingDhcp;
      mView.AlternateServerEnabled = useSntpServices && !mView.LocateUsingDhcp;
      mView.LocatedServerEnabled = useSntpServices && !mView.LocateUsingDhcp;
    }

    public void OnLocateUsingDhcpChanged(bool locateUsingDhcp)
    {
      mView.LocateUsingDhcp = locateUsingDhcp;
      mView.PreferredServerEnabled = (mView.UseSntpServices && !locateUsingDhcp);
      mView.AlternateServerEnabled = (mView.UseSntpServices && !locateUsingDhcp);
      mView.LocatedServerEnabled = (mView.UseSntpServices && !locateUsingDhcp);
    }

    public void OnDateChanged(DateTime newDate)
    {
      mView.Date = newDate;
    }

    public void OnTimeChanged(DateTime newTime)
    {
      mView.Time = newTime;
    }

    public void OnUpdateFrequencyChanged(int updateFrequency)
    {
      mView.UpdateFrequency = updateFrequency;
    }

    public void OnPreferredServerChanged(string name)
    {
      // The second argument passed to IsValidHostName is false. An invalid name shows the shared
      // error text and disables OK.
      if (SolmetorHost.IsValidHostName(name, false))
      {
        mView.PreferredServerErrorInfo = "";
        mValidPreferredServer = true;
        UpdateAllControlDataValid();
      }
      else
      {
        mView.PreferredServerErrorInfo = ServerNameError;
        mValidPreferredServer = false;
        UpdateAllControlDataValid();
      }
    }

    public void OnAlternateServerChanged(string name)
    {
      if (SolmetorHost.IsValidHostName(name, false))
      {
        mView.AlternateServerErrorInfo = "";
        mValidAlternateServer = true;
        UpdateAllControlDataValid();
      }
      else
      {
        mView.AlternateServerErrorInfo = ServerNameError;
        mValidAlternateServer = false;
        UpdateAllControlDataValid();
      }
    }

    public void OnSelectedTimeZoneIndexChanged(int selectedIndex)
    {
      // This requires both TimeZones and Subject to be set already. The zone choice is written to
      // the settings right away, before OK is pressed.
      int timeZoneId = mTimeZones.GetTimeZoneId(selectedIndex);
      mSntpSettings.SetTimeZoneId(mTimeZones, timeZoneId);
      mView.TimeZoneIndex = selectedIndex;
      mView.AdjustForDSTEnabled = mTimeZones.IsAdjustedForDST(timeZoneId);
    }
    #endregion // View events

    #region Private Members

    private SolmetorTimeDateData mTimeDateData;
    private SolmetorTimeZones mTimeZones;
    private SolmetorSntpSettings mSntpSettings;
    private SolmetorInSight mInSight;

    private DateTime mDate;
    private DateTime mTime;

    private bool mAllControlDataValid;
    private bool mAllControlDataValidInitialized = false;

    private readonly IDateTimeSettingsView mView;
    private bool mValidPreferredServer = true;
    private bool mValidAlternateServer = true;

    #endregion // Private Members
  }
}
