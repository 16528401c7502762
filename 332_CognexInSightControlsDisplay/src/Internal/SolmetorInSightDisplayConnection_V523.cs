/*
 * Manages one sensor connection shared by several spreadsheet displays, and the values that
 * describe or wrap it. Connect and Link record the target, park the attached sensor in
 * mReattachInSight, detach it, create a fresh SolmetorInSight in InitNewConnection and start it in
 * BeginConnection. mNewInSight_ConnectCompleted then attaches the new sensor and moves to the
 * requested cell, or reattaches the previous sensor, or reports a failed link. A one-second
 * WinForms timer animates the connecting text and counts down automatic reconnects after a timeout
 * or restart. A static list of weak references lets callers find a connection already bound to the
 * same host and credentials, or to the same sensor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;
using System.Net;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.IO;
using Cognex.Explorer.Framework;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.Controls.Display.Internal
{
  // This class encapuslates the Spreadsheet Display's connection activity
  internal class SolmetorInSightDisplayConnection
  {
    // drives the connecting status text and the reconnect count down
    private readonly System.Windows.Forms.Timer mConnectTimer;

    // Track whether or not this instance was disposed
    private bool mIsDisposed = false;

    // Hold a reference to current InSight object. Could be set to null if not connected
    private SolmetorInSight mConnectedInSight;

    // Hold a reference to the InSight object whose connection is being attempted
    private SolmetorInSight mNewInSight;

    // Hold a reference to the previously connected InSight object so it can be restored if the new connection fails
    private SolmetorInSight mReattachInSight;

    // Hold connection info objects for keeping track of our status, the connection is being attempted, and the previous connection state.
    private DisplayConnectionInfo mPreviousConnectionInfo;
    /// <summary>
    /// Set by NavigateToDestination to the pre-link location when the link dialog handles a link,
    /// and used by ReturnFromLink to go back; Connect clears it at the start of every attempt.
    /// </summary>
    private DisplayConnectionInfo mReturnFromLinkInfo;
    /// <summary>
    /// Target of the attempt in progress; FindExistingConnection compares against it while
    /// mConnecting is true, and the completion handler's finally block sets it to null.
    /// </summary>
    private DisplayConnectionInfo mNewConnectionInfo;
    /// <summary>
    /// Snapshot of mActiveConnectionInfo taken when the sensor drops through a timeout or restart;
    /// it becomes the target when the reconnect countdown reaches zero.
    /// </summary>
    private DisplayConnectionInfo mReconnectConnectionInfo;
    /// <summary>
    /// Describes the attached sensor. It starts as an empty instance and is only ever replaced by
    /// new instances, so it is never null.
    /// </summary>
    private DisplayConnectionInfo mActiveConnectionInfo = new DisplayConnectionInfo();

    /// <summary>
    /// Gates Reconnect: while false, Reconnect only marks mAutoReconnectPending, and switching
    /// AutoReconnect on later runs the deferred reconnect.
    /// </summary>
    private bool mAutoReconnect = false;
    /// <summary>
    /// Cleared by the ConnectedInSight setter and by every sensor state change, so a deferred
    /// reconnect is dropped once anything newer happens.
    /// </summary>
    private bool mAutoReconnectPending = false;
    /// <summary>
    /// True from BeginConnection until the completion handler, or until a failure in Connect or the
    /// timer resets it; Connect throws while it is set, and timer ticks animate the status text
    /// instead of counting down.
    /// </summary>
    private bool mConnecting = false;

    // List of all SolmetorInSightDisplay objects sharing this connection
    private readonly ArrayList mDisplays = new ArrayList();

    // track SolmetorInSights objects that we create so they can be disposed when we are disposed
    private readonly List<SolmetorInSight> mCreatedInSights = new List<SolmetorInSight>();

    // track which instances of this class have been allocated via WeakReferences (used to find existing connections, explicitly *not* performance critical)
    private static readonly ArrayList sInstances = new ArrayList();

    // various values used in the onTimer event handler to display the connection status and seconds elapsed
    private int mConnectCounter = 0;
    /// <summary>
    /// Number of ticks the Disconnected or Restarting text stays before the countdown text replaces
    /// it; with a delay of 10 the countdown text first appears when mReconnectCountDown is 6.
    /// </summary>
    private const int ReconnectDisconnectedMessageDelay = 4;
    /// <summary>
    /// Read once per instance from configuration, in seconds, because the timer ticks once a
    /// second.
    /// </summary>
    private readonly int mReconnectDelay = AppConfigSettings.ReconnectDelaySeconds;
    /// <summary>
    /// -1 means no reconnect is scheduled; any other value is the number of ticks left before the
    /// next attempt, and Reconnecting tests exactly this.
    /// </summary>
    private int mReconnectCountDown = -1;


    // making this true makes new connections use the spreadsheet connection mode
    private static bool mConnectUsingEasyBuilder = false;

    // we need to prevent reentrancy of this function. Turns out VS is a bit reentrant from inside the timer tick handler
    private bool mInReconnectTimerTick = false;

    #region Events
    /// <summary>
    /// InSightConnecting fires before each attempt and InSightConnectingComplete after it with the
    /// error or null; InSightDetaching and InSightAttached bracket each change of ConnectedInSight;
    /// ActivateLinkDialog returns true when it handled a link destination itself.
    /// </summary>
    public event ConnectingEventHandler InSightConnecting = null;
    public event ConnectingCompleteEventHandler InSightConnectingComplete = null;
    public event EventHandler InSightAttached = null;
    public event EventHandler InSightDetaching = null;
    public event ActivateLinkDialogEventHandler ActivateLinkDialog = null;
    public event SolmetorStateChangedEventHandler StateChanged = null;
    #endregion


    /// <summary>
    /// True from Reconnect until a successful connect, Dispose or a failing timer tick puts the
    /// countdown back to -1.
    /// </summary>
    private bool Reconnecting { get { return mReconnectCountDown != -1; } }

    /// <summary>
    /// The timer starts disabled at 1000 ms. The ForceSpreadsheet setting overwrites the static
    /// mode flag, so each new instance resets the connection mode for every instance.
    /// </summary>
    public SolmetorInSightDisplayConnection()
    {
      mConnectTimer = new Timer();
      mConnectTimer.Enabled = false;
      mConnectTimer.Interval = 1000;
      mConnectTimer.Tick += new EventHandler(mConnectTimer_Tick);

      mConnectUsingEasyBuilder = AppConfigSettings.ForceSpreadsheet;
    }

    /// <summary>
    /// Duplicates are not rejected; ArrayList.Remove drops one occurrence, so a display added twice
    /// must be freed twice before the count reaches zero.
    /// </summary>
    public void AddConnection(SolmetorInSightDisplay display)
    {
      mDisplays.Add(display);
    }

    /// <summary>
    /// Freeing the last display disposes the connection, which stops its timer and disposes the
    /// sensors it created.
    /// </summary>
    public void FreeConnection(SolmetorInSightDisplay display)
    {
      mDisplays.Remove(display);
      if (mDisplays.Count == 0)
      {
        Dispose();
      }
    }

    /// <summary>
    /// Marks itself disposed first so a late ConnectCompleted returns early, then drops its weak
    /// reference, ends any reconnect, cancels an in-flight attempt and reports it as completed
    /// without error. The attached sensor is disposed only if this instance created it, and is then
    /// detached through the setter so InSightDetaching still fires.
    /// </summary>
    private void Dispose()
    {
      if (mIsDisposed)
        return;

      mIsDisposed = true;
      lock (sInstances)
      {
        for (int i = 0; i < sInstances.Count; i++)
        {
          WeakReference wr = (WeakReference)sInstances[i];
          // A collected weak reference has a null Target, which never equals this, so dead entries
          // are skipped here.
          if (Equals(wr.Target, this))
          {
            sInstances.RemoveAt(i);
            break;
          }
        }
      }
      mConnectTimer.Dispose();
      mReconnectCountDown = -1;
      if (mNewInSight != null)
      {
        SolmetorInSight newIsp = mNewInSight;
        mNewInSight = null;
        newIsp.Disconnect();
        if (InSightConnectingComplete != null)
          InSightConnectingComplete(mNewConnectionInfo, new SolmetorConnectCompletedEventArgs(null));
      }
      if (mConnectedInSight != null)
      {
        if (mCreatedInSights.Contains(mConnectedInSight))
          mConnectedInSight.Dispose();
        ConnectedInSight = null;
      }
      if (mNewInSight != null)
      {
        mNewInSight.Dispose();
      }
      if (mReattachInSight != null)
      {
        mReattachInSight.Dispose();
      }
    }

    /// <summary>
    /// The first display serves as the thread to marshal sensor events onto and as the source of
    /// the saved cell and scroll offset.
    /// </summary>
    private SolmetorInSightDisplay GetFirstDisplay()
    {
      if (mDisplays.Count == 0)
        return null;
      return (SolmetorInSightDisplay)mDisplays[0];
    }

    public SolmetorInSightDisplay[] GetDisplays()
    {
      // Returns a copy, so callers cannot change the shared list through it.
      return (SolmetorInSightDisplay[])mDisplays.ToArray(typeof(SolmetorInSightDisplay));
    }

    public SolmetorInSight ConnectedInSight
    {
      get
      {
        return mConnectedInSight;
      }
      // While the swap runs, every display's controller stops sending its view; the tokens are
      // disposed in finally, so sending resumes even if an event handler throws. The old sensor is
      // unhooked before InSightDetaching fires and the new one is hooked before InSightAttached,
      // then mActiveConnectionInfo is rebuilt.
      set
      {
        // Prevent recursion
        ArrayList oldValues = new ArrayList();
        foreach (SolmetorInSightDisplay display in mDisplays)
        {
          oldValues.Add(display.Controller.SuspendSendingInSightView());
        }
        try
        {
          mAutoReconnectPending = false;
          // Stopping the timer here ends the connecting animation and any reconnect ticking;
          // mReconnectCountDown itself keeps its value.
          mConnectTimer.Enabled = false;

          if (mConnectedInSight != null)
          {
            // Unhooking first keeps the old sensor's later state changes from reaching this
            // connection or triggering a reconnect.
            mConnectedInSight.StateChanged -= mInSight_StateChanged;
            if (InSightDetaching != null)
            {
              InSightDetaching(this, EventArgs.Empty);
            }
          }
          mConnectedInSight = value;
          if (mConnectedInSight != null)
          {
            mConnectedInSight.StateChanged += mInSight_StateChanged;
            if (InSightAttached != null)
            {
              InSightAttached(this, EventArgs.Empty);
            }
          }
          // With a null sensor the info constructor leaves every field at its default, so active
          // info becomes empty.
          CheckConnected(true);
        }
        finally
        {
          foreach (IDisposable oldValue in oldValues)
            oldValue.Dispose();
        }
      }
    }

    /// <summary>
    /// With false this does nothing; with true it rebuilds the active info from ConnectedInSight
    /// and falls back to an empty instance if reading the sensor throws SolmetorException.
    /// </summary>
    public void CheckConnected(bool forceUpdate)
    {
      if (forceUpdate)
      {
        try
        {
          // Need to update the RemoteAddress when the port changes
          mActiveConnectionInfo = new DisplayConnectionInfo(ConnectedInSight);
        }
        catch (SolmetorException)
        {
          mActiveConnectionInfo = new DisplayConnectionInfo();
        }
      }
    }

    public bool AutoReconnect
    {
      get
      {
        return mAutoReconnect;
      }
      set
      {
        // Only an actual change acts; switching on while a reconnect is pending starts the
        // countdown at once.
        if (mAutoReconnect != value)
        {
          mAutoReconnect = value;
          if (value && mAutoReconnectPending)
          {
            Reconnect(false);
          }
        }
      }
    }

    public bool Connected
    {
      get
      {
        // A null sensor or the Disconnected state counts as not connected; every other state
        // counts as connected.
        return ConnectedInSight != null && ConnectedInSight.State != SolmetorInSightState.Disconnected;
      }
    }

    /// <summary>
    /// Matches host connect name, user name and password with ordinal, case-sensitive string
    /// equality. While a connection is still connecting, its attempt target is compared instead of
    /// its active info, so a request for a host that is still being reached finds that attempt. The
    /// first match in list order is returned.
    /// </summary>
    public static SolmetorInSightDisplayConnection FindExistingConnection(DisplayConnectionInfo connectionInfo)
    {
      lock (sInstances)
      {
        foreach (WeakReference wr in sInstances)
        {
          SolmetorInSightDisplayConnection connection = (SolmetorInSightDisplayConnection)wr.Target;
          if (connection != null)
          {
            DisplayConnectionInfo compareTo;
            if (connection.mConnecting)
              compareTo = connection.mNewConnectionInfo;
            else
              compareTo = connection.mActiveConnectionInfo;

            if (compareTo.HostConnectName == connectionInfo.HostConnectName &&
              compareTo.UserName == connectionInfo.UserName &&
              compareTo.Password == connectionInfo.Password)
            {
              return connection;
            }
          }
        }
      }
      return null;
    }

    /// <summary>
    /// Matches by reference on the attached sensor only; a null argument returns null without
    /// taking the lock.
    /// </summary>
    public static SolmetorInSightDisplayConnection FindExistingConnection(SolmetorInSight inSight)
    {
      if (inSight != null)
      {
        lock (sInstances)
        {
          foreach (WeakReference wr in sInstances)
          {
            SolmetorInSightDisplayConnection connection = (SolmetorInSightDisplayConnection)wr.Target;
            if (connection != null && connection.mConnectedInSight == inSight)
              return connection;
          }
        }
      }
      return null;
    }

    /// <summary>
    /// Throws before the try block if an attempt is running, so that error reaches the caller
    /// instead of the failure handling. If the requested host is already attached with the same
    /// credentials it only navigates; with other credentials it forces the connection. Otherwise it
    /// may swap a host name for an address from the sensor's host table, saves the current
    /// location, parks and detaches the current sensor, and starts a new asynchronous attempt.
    /// </summary>
    public void Connect(DisplayConnectionInfo connectionInfo)
    {
      if (mConnecting)
      {
        throw new InvalidOperationException(Resources.InSightDisplay.InSightDisplayConnectionPreviousConnectionAttemptError);
      }

      try
      {
        mReturnFromLinkInfo = null;
        mNewConnectionInfo = connectionInfo;

        bool isIPAddress;
        IPAddress newIPAddress = IPAddress.None;
        // IPAddress.Parse throws FormatException for a string that is not an address, which
        // selects the host-name path; a null host throws ArgumentNullException instead, which
        // reaches the outer catch.
        try
        {
          newIPAddress = IPAddress.Parse(mNewConnectionInfo.HostConnectName);
          isIPAddress = true;
        }
        catch (FormatException)
        {
          isIPAddress = false;
        }

        bool isConnectedViaIPAddress = false;
        if (Connected)
        {
          if (isIPAddress)
          {
            isConnectedViaIPAddress = ConnectedInSight.RemoteIPAddress.Equals(newIPAddress);
          }
          else
          {
            // Compare case insensitive for saftey
            isConnectedViaIPAddress = mNewConnectionInfo.HostConnectName.ToLower(CultureInfo.InvariantCulture).Equals(ConnectedInSight.Sensor.HostName.ToLower(CultureInfo.InvariantCulture));
          }
        }

        // Despite its name, this is true when the requested host, given by address or by name, is
        // the sensor already attached.
        if (isConnectedViaIPAddress)
        {
          // Nothing is reconnected here: the attached sensor stays, and only the cell and offset
          // move.
          if (ConnectedInSight.Username == mNewConnectionInfo.UserName && ConnectedInSight.Password == mNewConnectionInfo.Password)
          {
            NavigateToDestination();
            return; // Don't open a new ISP and dispose the currently connected one - Can't cancel once a connect is in progress
          }
          else
          {
            // Same sensor with different credentials, force the connection
            mNewConnectionInfo.IsForceConnect = true;
          }
        }
        else if (Connected && !isIPAddress)
        {
          // We are connecting by host name
          try
          {
            // Check to see if it is in the already connected HostTable
            SolmetorHostTableEntry hte = ConnectedInSight.GetInternalIsp().HostTable[mNewConnectionInfo.HostConnectName];
            // A found entry replaces the host name with its address string, so the attempt below
            // connects by address; a communication failure leaves the name as given.
            if (hte != null)
            {
              // Connect directly to the name's IP Address
              mNewConnectionInfo.HostConnectName = hte.IPAddressString;
              isIPAddress = true;
            }
          }
          catch (SolmetorCommunicationException)
          {
            // Continue using the host name
          }
        }

        // Remember where we currently are
        mPreviousConnectionInfo = new DisplayConnectionInfo(mActiveConnectionInfo);
        // The copy constructor keeps host, credentials and location; the first display's cell and
        // scroll offset then overwrite the location, with the offset stored as text in Destination
        // for the GridOffset property to parse back.
        var display = GetFirstDisplay();
        if (display != null)
        {
          mPreviousConnectionInfo.CurrentCell = display.CurrentCell;
          mPreviousConnectionInfo.Destination = display.GridOffset.ToString();
        }

        // Kept so RestorePreviousConnectionInfo can reattach it on failure; the null assignment
        // below only detaches it through the setter and does not disconnect it.
        mReattachInSight = ConnectedInSight;

        // Disconnect existing connection
        ConnectedInSight = null;

        if (InSightConnecting != null)
          InSightConnecting(mNewConnectionInfo);

        InitNewConnection();

        // start the connect progress
        BeginConnection();
      }
      catch (Exception ex)
      {
        // Reached when anything from parsing through BeginConnection throws. For a link,
        // LinkFailed shows the message and reattaches the previous sensor; otherwise listeners get
        // the error and the target is cleared.
        mConnectTimer.Enabled = false;
        mConnecting = false;
        if (connectionInfo.IsLink)
        {
          LinkFailed(ex);
        }
        else
        {
          if (InSightConnectingComplete != null)
            InSightConnectingComplete(mNewConnectionInfo, new SolmetorConnectCompletedEventArgs(ex));

          mNewConnectionInfo = null;
        }
      }
    }

    // Create a new SolmetorInSight object and retain a reference, so that I can clean up properly
    private void InitNewConnection()
    {
      if (mNewInSight != null)
      {
        mNewInSight.Disconnect();
        mNewInSight.ConnectCompleted -= mNewInSight_ConnectCompleted;
        mNewInSight = null;
      }
      foreach (var createdInSight in mCreatedInSights)
        if (createdInSight != mReattachInSight && createdInSight != mConnectedInSight)
          createdInSight.Dispose();
      mCreatedInSights.RemoveAll(i => i != mReattachInSight && i != mConnectedInSight);
      mNewInSight = new SolmetorInSight(this);
      mCreatedInSights.Add(mNewInSight);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [ComVisible(false)]
    internal static void ConnectUsingEasyBuilder(bool value)
    {
      mConnectUsingEasyBuilder = value;
    }

    /// <summary>
    /// Marks the attempt running, resets the dot counter, starts the timer and hooks completion
    /// before starting the sensor. The connection mode comes from the static flag unless the host
    /// executable matches one of two names, in which case any parent control that provides a mode
    /// overrides it. ConnectAgainAndForce calls this again for a forced retry on the same
    /// mNewInSight and target.
    /// </summary>
    private void BeginConnection()
    {
      mConnecting = true;
      mConnectCounter = 0;

      ShowConnectingStatus();
      mConnectTimer.Enabled = true;

      mNewInSight.ConnectCompleted += mNewInSight_ConnectCompleted;

      mNewInSight.GetInternalIsp().SetEasyBuilderConnectionMode(mConnectUsingEasyBuilder ?
        Cognex.InSight.Internal.SolmetorEasyBuilderConnectionMode.EasyBuilderOnly : Cognex.InSight.Internal.SolmetorEasyBuilderConnectionMode.Disabled);

      // This is a bit of a hack so that we prefer the easy builder mode we are currently running in. This 
      // is so that we prefer the same mode that the Easy Builder or Explorer application is running in.
      SolmetorInSightDisplay display = GetFirstDisplay();
      if (display != null)
      {
        // Lowercased file name of the running executable; any other process keeps the mode chosen
        // from the static flag.
        string processExeName = Path.GetFileName(Application.ExecutablePath).ToLower();
        if (processExeName.Equals("in-sight explorer.exe") || processExeName.Equals("robotstudio.exe"))
        {
          Control parent = display.Parent;

          // The loop never stops early, so when several parents provide a mode the outermost one
          // is applied last and wins.
          while (parent != null)
          {
            var modeProvider = parent as Cognex.InSight.Internal.ISolmetorEasyBuilderConnectionModeProvider;
            if (modeProvider != null)
            {
              mNewInSight.GetInternalIsp().SetEasyBuilderConnectionMode(modeProvider.EasyBuilderConnectionMode);
            }
            parent = parent.Parent;
          }
        }
      }

      string userName = mNewConnectionInfo.UserName;
      string password = mNewConnectionInfo.Password;

      mNewInSight.AdvancedCapabilities = new SolmetorAdvancedCapabilities(
    mNewConnectionInfo.IsFENVAVELMode,
    mNewConnectionInfo.IsSecureMode,
    mNewConnectionInfo.FENVAVELServer,
    mNewConnectionInfo.IsFENVAVELSupported,
    mNewConnectionInfo.IsSecureSupported,
    mNewConnectionInfo.IsImprovedEncryptionSupported);

      // The outcome arrives through the ConnectCompleted handler hooked above, not through this
      // call.
      mNewInSight.Connect(mNewConnectionInfo.HostConnectName, userName, password, mNewConnectionInfo.IsForceConnect, true);
    }

    private void ShowConnectingStatus()
    {
      // Dots grow by one per tick from three; after two ticks the display name is followed by five
      // dots.
      SetStatusInformation(String.Format(Resources.InSightDisplay.DisplayConnectionConnectingTo, this.mNewConnectionInfo.HostDisplayName + new string('.', 3 + mConnectCounter)), SolmetorStatusInformationState.Info);
    }

    /// <summary>
    /// A null status with state None is how the timer clears the displays' status text.
    /// </summary>
    private void SetStatusInformation(string status, SolmetorStatusInformationState state)
    {
      foreach (SolmetorInSightDisplay display in mDisplays)
      {
        display.SetStatusInformation(status, state);
      }
    }

    /// <summary>
    /// Re-enters itself on the first display's thread through a blocking Invoke. Completions from
    /// senders other than the current attempt are disposed and ignored. For the current attempt, an
    /// already-connected error may start a forced retry, any other error schedules another
    /// reconnect, fails the link or restores the old sensor, and success attaches the new sensor.
    /// Unless a retry started, the finally block releases leftovers and raises
    /// InSightConnectingComplete.
    /// </summary>
    void mNewInSight_ConnectCompleted(object sender, SolmetorConnectCompletedEventArgs e)
    {
      // On some boards for some reason the connect sucessfully completes pretty quickly, but then defers
      // the InSightConnectingComplete event until later.  Making the show/hide status bar calls sent the 
      // control onto different thread which was causing an InvalidOperationException.  Adding the overkill
      // Check for a different thread is fine.  It shouldn't affect the other boards.  
      var firstDisplay = GetFirstDisplay();
      if ((firstDisplay != null) && (firstDisplay.InvokeRequired))
      {
        firstDisplay.Invoke(new SolmetorConnectCompletedEventHandler(mNewInSight_ConnectCompleted),
          new object[] { sender, e } );
        return;
      }
      if (sender == null)
        return;

      if (mNewInSight != sender)
      {
        // Close any forgotten SolmetorInSight objects that could be hanging around waiting to complete.
        var inSight = (SolmetorInSight) sender;
        inSight.ConnectCompleted -= mNewInSight_ConnectCompleted;
        inSight.Dispose();
        return;
      }

      mConnectTimer.Enabled = false;
      mConnecting = false;
      bool ignoreError = false;
      Exception ex = null;
      try
      {
        // If I have a reference to this newly connected object, unhook the event handler
        if (mNewInSight != null)
          mNewInSight.ConnectCompleted -= mNewInSight_ConnectCompleted;

        // If I disposed between the connect started and ended, return
        if (mIsDisposed)
          return;

        // The already-connected error may come directly or wrapped one level as the inner
        // exception; either form is unwrapped into ex2.
        if (e.Exception is SolmetorSensorAlreadyConnectedException || (e.Exception != null && e.Exception.InnerException is SolmetorSensorAlreadyConnectedException))
        {
          SolmetorSensorAlreadyConnectedException ex2 = e.Exception as SolmetorSensorAlreadyConnectedException ?? e.Exception.InnerException as SolmetorSensorAlreadyConnectedException;
          try
          {
            // True means a forced retry has started on the same mNewInSight; ignoreError then
            // keeps the finally block from tearing down the sensors and infos that retry still
            // needs.
            if (ConnectAgainAndForce(ex2))
            {
              ignoreError = true;
              return;
            }
            // Retry declined or not allowed, so the already-connected error is reported.
            ex = ex2;
          }
          catch (Exception forceConnectEx)
          {
            ex = forceConnectEx;
          }
        }
        else if (e.Exception != null)
        {
          ex = e.Exception;
        }

        if (ex != null)
        {
          // While reconnecting, a failure restarts the countdown from the full delay without
          // changing the status text, since Reconnect only sets that text when not already
          // reconnecting.
          if (Reconnecting)
          {
            Reconnect(false);
          }
          else if (mNewConnectionInfo.IsLink)
          {
            LinkFailed(ex);
          }
          else
          {
            // Restoring clears mReattachInSight first, so the finally block below does not
            // disconnect the restored sensor.
            RestorePreviousConnectionInfo();
          }
        }
        else
        {
          // Prevent recursion
          ArrayList oldValues = new ArrayList();
          foreach (SolmetorInSightDisplay display in mDisplays)
          {
            oldValues.Add(display.Controller.SuspendSendingInSightView());
          }
          try
          {
            // Clearing mNewInSight after attaching keeps the finally block from disconnecting it;
            // NavigateToDestination still reads mNewConnectionInfo, which is cleared only
            // afterwards.
            ConnectedInSight = mNewInSight;
            mNewInSight = null;
            if (Reconnecting)
              mReconnectCountDown = -1;
            NavigateToDestination();
          }
          finally
          {
            foreach (IDisposable oldValue in oldValues)
              oldValue.Dispose();
          }
        }
      }
      catch (Exception)
      {
      }
      finally
      {
        try
        {
          if (!ignoreError)
          {
            // Reached on every path except a forced retry. After a successful switch
            // mReattachInSight still holds the replaced sensor and is disconnected here; a new
            // sensor still held here was never attached.
            if (mNewInSight != null)
            {
              mNewInSight.Disconnect();
              mNewInSight = null;
            }
            if (mReattachInSight != null)
            {
              mReattachInSight.Disconnect();
              mReattachInSight = null;
            }
            mPreviousConnectionInfo = null;
            mNewConnectionInfo = null;

            // Reports the now-attached or restored sensor's info, not the attempted target,
            // together with the error or null.
            if (InSightConnectingComplete != null)
              InSightConnectingComplete(mActiveConnectionInfo, new SolmetorConnectCompletedEventArgs(ex));
          }
        }
        catch (Exception)
        {
        }
      }
    }

    /// <summary>
    /// For a link, ActivateLinkDialog gets the first chance; if it returns true, the pre-link
    /// location is remembered for ReturnFromLink and the grid is not moved. Otherwise every display
    /// takes the target's scroll offset and current cell when they are valid. It reads
    /// mNewConnectionInfo, so it must run before the completion handler clears that field.
    /// </summary>
    private void NavigateToDestination()
    {
      if (mNewConnectionInfo.IsLink)
      {
        if (ActivateLinkDialog != null)
        {
          if (ActivateLinkDialog(mNewConnectionInfo.Destination, mNewConnectionInfo.CurrentCell))
          {
            mReturnFromLinkInfo = mPreviousConnectionInfo;
            return;
          }
        }
      }

      // Prevent recursion
      ArrayList oldValues = new ArrayList();
      foreach (SolmetorInSightDisplay display in mDisplays)
      {
        oldValues.Add(display.Controller.SuspendSendingInSightView());
      }
      try
      {
        // Invalid when Destination is null or does not parse, so displays keep their offset.
        if (mNewConnectionInfo.GridOffset.IsValid)
        {
          foreach (SolmetorInSightDisplay display in mDisplays)
          {
            display.GridOffset = mNewConnectionInfo.GridOffset;
          }
        }

        if (mNewConnectionInfo.CurrentCell.IsValid)
        {
          foreach (SolmetorInSightDisplay display in mDisplays)
          {
            display.CurrentCell = mNewConnectionInfo.CurrentCell;
            display.EnsureCellIsVisible(display.CurrentCell);
          }
          // Returning inside try still runs the finally block, so view sending resumes.
          return;
        }
      }
      finally
      {
        foreach (IDisposable oldValue in oldValues)
          oldValue.Dispose();
      }
    }

    /// <summary>
    /// Reattaches the previous sensor through the setter, so events fire and active info is
    /// rebuilt, then puts back each display's cell and offset. With no previous sensor the displays
    /// stay without one. Either way the saved references are cleared and the new attempt is
    /// disconnected.
    /// </summary>
    private void RestorePreviousConnectionInfo()
    {
      if (mReattachInSight != null)
      {
        // Restore previous connection
        ConnectedInSight = mReattachInSight;
        if (mPreviousConnectionInfo != null)
        {
          foreach (SolmetorInSightDisplay display in mDisplays)
          {
            display.CurrentCell = mPreviousConnectionInfo.CurrentCell;
            // Not sure if this works before connect completed
            display.GridOffset = mPreviousConnectionInfo.GridOffset;
          }
        }
      }
      mReattachInSight = null;
      mPreviousConnectionInfo = null;
      if (mNewInSight != null)
      {
        mNewInSight.Disconnect();
        mNewInSight = null;
      }
    }

    /// <summary>
    /// Allowed only for a first, non-forced, non-reconnect attempt. When the blocking connection's
    /// machine name matches the local DNS host name, ignoring case, it forces silently; otherwise
    /// it picks one of three messages by remote or local and GUI limit and asks Yes or No. Returns
    /// true only when a forced attempt started; any throw, including the DNS lookup, is caught by
    /// the caller and reported.
    /// </summary>
    private bool ConnectAgainAndForce(SolmetorSensorAlreadyConnectedException ex)
    {
      if (!mNewConnectionInfo.IsForceConnect && !Reconnecting)
      {
        // Is it us?
        if (ex.Machine.ToLower(CultureInfo.InvariantCulture).Equals(Dns.GetHostName().ToLower(CultureInfo.InvariantCulture)))
        {
          mNewConnectionInfo.IsForceConnect = true;
          BeginConnection();
          return true;
        }
        else
        {
          string message;
          // Somebody else
          if (ex.IsRemoteConnection)
          {
            if (ex.IsMaxGuiConnection)
            {
              message = string.Format(CultureInfo.CurrentCulture, Cognex.InSight.Explorer.Resources.Resource.err_5411, ex.Username, ex.Machine);
            }
            else
            {
              message = string.Format(CultureInfo.CurrentCulture, Cognex.InSight.Explorer.Resources.Resource.err_5409, ex.Username, ex.Machine);
            }
          }
          else
          {
            message = String.Format(CultureInfo.CurrentCulture, Cognex.InSight.Explorer.Resources.Resource.err_5408, ex.Username);
          }
          SolmetorDialogResult result = SolmetorMessageBox.Show(message,
           Controls.Display.Resources.InSightDisplay.InSightDisplayConnectionBreakConnectionPrompt, SolmetorMessageBoxButtons.YesNo, SolmetorMessageBoxIcons.Warning);
          if (result == SolmetorDialogResult.Yes)
          {
            mNewConnectionInfo.IsForceConnect = true;
            BeginConnection();
            return true;
          }
          else
            return false;
        }
      }
      else
      { return false; }
    }

    /// <summary>
    /// Marshals onto the first display's thread like the completion handler. The active info is
    /// captured before CheckConnected(false), which leaves it untouched. Unless disabled in
    /// configuration, a Disconnected state caused by a timeout or restart while not already
    /// reconnecting stores that info as the reconnect target and starts Reconnect.
    /// </summary>
    void mInSight_StateChanged(object sender, SolmetorStateChangedEventArgs e)
    {
      // See: mNewInSight_ConnectCompleted() to see why this was added. I only first
      // notice it with the minitab 5000 series sensor.
      var firstDisplay = GetFirstDisplay();
      if (firstDisplay != null && (firstDisplay.InvokeRequired))
      {
        firstDisplay.Invoke(new SolmetorStateChangedEventHandler(mInSight_StateChanged),
          new object[] { sender, e } );
        return;
      }

      // Cancels an earlier deferred reconnect; the Reconnect call below may set a new one.
      mAutoReconnectPending = false;
      if (StateChanged != null)
      {
        StateChanged(sender, e);
      }

      DisplayConnectionInfo previousTarget = mActiveConnectionInfo;
      CheckConnected(false);

      if (!AppConfigSettings.DisableSensorReconnect)
      {
        // Try to reconnect if we were disconnected in a way that was not expected or the sensor is restarting
        if (!Reconnecting && e.State == SolmetorInSightState.Disconnected)
        {
          if ((e.Reason == SolmetorInSightStateChangedReason.Timeout) ||
            (e.Reason == SolmetorInSightStateChangedReason.Restart))
          {
            mReconnectConnectionInfo = previousTarget;
            Reconnect(e.Reason == SolmetorInSightStateChangedReason.Restart);
          }
        }
      }
    }

    /// <summary>
    /// The first call shows Restarting or Disconnected. With AutoReconnect off it only marks the
    /// reconnect pending; otherwise it arms the countdown and timer. With a delay of 5, five ticks
    /// count 5 down to 0 and the sixth tick starts the attempt, about six seconds after the drop.
    /// </summary>
    private void Reconnect(bool restarting)
    {
      if (!Reconnecting)
      {
        SetStatusInformation(restarting ? Resources.InSightDisplay.RestartingEllipses : Resources.InSightDisplay.Disconnected,
          SolmetorStatusInformationState.Info);
      }

      if (!AutoReconnect)
      {
        mAutoReconnectPending = true;
        return;
      }
      else
      {
        mAutoReconnectPending = false;
      }
      mReconnectCountDown = mReconnectDelay;
      mConnectTimer.Enabled = true;
    }

    /// <summary>
    /// The flag blocks a nested tick while one is running. While connecting it only animates the
    /// dots. While reconnecting with the dropped sensor still attached, it counts down and at zero
    /// starts a new attempt on the stored target; with no reconnect or no sensor it stops the timer
    /// and clears the status.
    /// </summary>
    private void mConnectTimer_Tick(object sender, EventArgs e)
    {
      // Prevent re-entrant
      if (mInReconnectTimerTick)
        return;

      mInReconnectTimerTick = true;

      try
      {
        if (mConnecting)
        {
          mConnectCounter++;
          ShowConnectingStatus();
        }
        else
        {
          // ConnectedInSight is the dropped sensor still attached; once Dispose or a new Connect
          // sets it to null, the else branch stops the timer and clears the status.
          if (Reconnecting && ConnectedInSight != null)
          {
            if (mReconnectCountDown == 0)
            {
              try
              {
                if (InSightConnecting != null)
                  InSightConnecting(mReconnectConnectionInfo);

                // InitNewConnection keeps the still-attached sensor because it equals
                // mConnectedInSight, so it can still be replaced on success.
                InitNewConnection();
                mNewConnectionInfo = mReconnectConnectionInfo;
                BeginConnection();
              }
              catch (SolmetorException ex)
              {
                // The countdown stays at 0 and the timer keeps running, so the next tick tries
                // again.
                mConnecting = false;
                mNewInSight = null;
                mNewConnectionInfo = null;
                SetStatusInformation(ex.Message, SolmetorStatusInformationState.Error);
              }
            }
            else
            {
              // Only update the status message when something interesting has happened
              if (mReconnectCountDown <= (mReconnectDelay - ReconnectDisconnectedMessageDelay))
              {
                SetStatusInformation(string.Format(Resources.InSightDisplay.DisplayConnectionWaitingToReconnect, this.mReconnectCountDown), SolmetorStatusInformationState.Info);
              }
              mReconnectCountDown--;
            }
          }
          else
          {
            mConnectTimer.Enabled = false;
            SetStatusInformation(null, SolmetorStatusInformationState.None);
          }
        }
      }
      catch (Exception)
      {
        // Any other failure ends reconnecting altogether and leaves a status message for the user.
        mReconnectCountDown = -1;
        mConnectTimer.Enabled = false;
        SetStatusInformation(Resources.InSightDisplay.DiaplyConnectionUnableToConnect, SolmetorStatusInformationState.Info);
      }
      finally
      {
        mInReconnectTimerTick = false;
      }
    }

    /// <summary>
    /// An empty host while connected means the attached sensor, written as address, tilde, name so
    /// SetHostNameAndAddress splits it back. The link reuses active credentials, is never forced,
    /// and carries the destination and an optional cursor cell, which becomes Invalid if it does
    /// not parse. Any error from Connect, including an attempt already running, goes to LinkFailed.
    /// </summary>
    public void Link(string hostName, string destination, string cursorPosition)
    {
      hostName = hostName.Trim();
      if (hostName.Length == 0 && Connected)
      { 
        hostName = ConnectedInSight.RemoteIPAddressString + "~" + ConnectedInSight.Sensor.HostName;
      }

      DisplayConnectionInfo connectionInfo = new DisplayConnectionInfo(mActiveConnectionInfo);
      connectionInfo.SetHostNameAndAddress(hostName);
      connectionInfo.IsForceConnect = false;
      connectionInfo.IsLink = true;
      connectionInfo.Destination = destination;

      if (cursorPosition != null && cursorPosition.Length > 0)
      {
        try
        {
          connectionInfo.CurrentCell = new SolmetorCellLocation(cursorPosition);
        }
        catch
        {
          connectionInfo.CurrentCell = SolmetorCellLocation.Invalid;
        }
      }

      try
      {
        Connect(connectionInfo);
      }
      catch (Exception ex)
      {
        LinkFailed(ex);
      }
    }

    /// <summary>
    /// Shows a modal error box, then reattaches the previous sensor and cancels the new attempt.
    /// </summary>
    private void LinkFailed(Exception ex)
    {
      SolmetorMessageBox.Show(ex.Message, Resources.InSightDisplay.InSightDisplayConnectionUnableToLink, 
        SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
      RestorePreviousConnectionInfo();
    }

    /// <summary>
    /// Reconnects to the location saved when the last link was handled; does nothing if no link was
    /// handled since the last Connect.
    /// </summary>
    public void ReturnFromLink()
    {
      if (mReturnFromLinkInfo != null)
        Connect(mReturnFromLinkInfo);
    }
  }

  // This class holds all of the members that the underlying InSight Explorer wants for DisplayConnection
  // and some of my own. Probably should merge the mine with the SolmetorInSightDisplayConnection but this is a change 
  // that is relatively safe right now
  internal class DisplayConnectionInfo
  {
    /// <summary>
    /// Fields are public and mutable; Connect edits the instance it is given, such as
    /// IsForceConnect and HostConnectName, so an instance passed to it may come back changed.
    /// </summary>
    public string UserName;
    public string Password;
    public string HostDisplayName;
    public string HostConnectName;
    /// <summary>
    /// Starts as Invalid, so navigation moves no cell unless one is set.
    /// </summary>
    public SolmetorCellLocation CurrentCell = SolmetorCellLocation.Invalid;
    public bool IsForceConnect;
    public bool IsLink;

    public bool IsImprovedEncryptionSupported;

    public bool IsFENVAVELSupported;
    public bool IsFENVAVELMode;

    public bool IsSecureSupported;
    public bool IsSecureMode;
    public Uri FENVAVELServer;

    /// <summary>
    /// Scroll offset as text, parsed on demand by the GridOffset property.
    /// </summary>
    public string Destination;

    //////////////////////////////////
    // Construction
    //////////////////////////////////

    public DisplayConnectionInfo()
    {

    }

    /// <summary>
    /// Only identity and location are copied; the encryption, FENVAVEL and secure mode flags start at
    /// their defaults.
    /// </summary>
    public DisplayConnectionInfo(DisplayConnectionInfo other)
    {
      this.CurrentCell = other.CurrentCell;
      this.Destination = other.Destination;
      this.IsForceConnect = other.IsForceConnect;
      this.HostDisplayName = other.HostDisplayName;
      this.HostConnectName = other.HostConnectName;
      this.IsLink = other.IsLink;
      this.Password = other.Password;
      this.UserName = other.UserName;
    }

    /// <summary>
    /// Connect name is the remote address; the display name becomes the sensor's host name only
    /// while not Disconnected, and stays the address if reading it throws SolmetorException. A null
    /// sensor leaves every field at its default.
    /// </summary>
    public DisplayConnectionInfo(SolmetorInSight inSight)
    {
      if (inSight != null)
      {
        HostConnectName = inSight.RemoteIPAddressString;
        this.HostDisplayName = this.HostConnectName;
        try
        {
          if (inSight.State != SolmetorInSightState.Disconnected)
          {
            if (inSight.Sensor != null)
              this.HostDisplayName = inSight.Sensor.HostName;
          }
        }
        catch (SolmetorException)
        {
        }
        this.UserName = inSight.Username;
        this.Password = inSight.Password;

        IsImprovedEncryptionSupported = inSight.AdvancedCapabilities.ImprovedEncryptionSupported;

        IsFENVAVELSupported = inSight.AdvancedCapabilities.FenvavelSupported;
        IsFENVAVELMode = inSight.AdvancedCapabilities.FenvavelMode;
        FENVAVELServer = inSight.AdvancedCapabilities.FenvavelServer;
      }
    }

    /// <summary>
    /// Null arguments become empty strings, and the force flag is taken as given.
    /// </summary>
    public DisplayConnectionInfo(string hostName, string userName, string password, bool forceConnect)
    {
      if (hostName == null)
        hostName = "";
      if (userName == null)
        userName = "";
      if (password == null)
        password = "";

      SetHostNameAndAddress(hostName);

      this.UserName = userName;
      this.Password = password;
      this.IsForceConnect = forceConnect;
    }

    public DisplayConnectionInfo(string connectionString)
    {
      string[] args = connectionString.Split(',');
      if (args.Length < 2)
        throw new ArgumentException(Resources.InSightDisplay.InvalidAutoConnectStringFormat);

      SetHostNameAndAddress(args[0].Trim());

      this.UserName = args[1].Trim();
      this.Password = args.Length > 2 ? args[2].Trim() : "";

      // Force defaults to on; a fourth part accepts 0 or false, and 1, -1 or true, in any letter
      // case, and anything else throws.
      this.IsForceConnect = true;
      if (args.Length > 3)
      {
        switch (args[3].Trim().ToLower(CultureInfo.InvariantCulture))
        {
          case "0":
          case "false":
            this.IsForceConnect = false;
            break;
          case "1":
          case "-1":
          case "true":
            this.IsForceConnect = true;
            break;
          default:
            throw new ArgumentException(Resources.InSightDisplay.InvalidAutoConnectStringForce);
        }
      }
    }

    //////////////////////////////////
    // Public Methods
    //////////////////////////////////

    public void SetHostNameAndAddress(string host)
    {
      // Splits at the first tilde: "host~Name" connects to "host" and shows "Name"; without a
      // tilde both names are the whole string. Only the whole string is trimmed, not the two
      // halves.
      host = host.Trim();
      int tilde = host.IndexOf('~');
      if (tilde >= 0)
      {
        // We are connecting via IP address
        HostConnectName = host.Substring(0, tilde);
        HostDisplayName = host.Substring(tilde + 1);
      }
      else
      {
        // We are connecting via a host name
        HostDisplayName = HostConnectName = host;
      }
    }

    //////////////////////////////////
    // Public Properties
    //////////////////////////////////

    public SolmetorCellLocation GridOffset
    {
      get
      {
        // Parse errors are swallowed and give Invalid, as does a null Destination; to change the
        // offset, set Destination.
        try
        {
          if (Destination == null)
            return SolmetorCellLocation.Invalid;
          return new SolmetorCellLocation(Destination);
        }
        catch
        {
          return SolmetorCellLocation.Invalid;
        }
      }
    }
  }

  /// <summary>
  /// An object that can be used as a value passed to a Dynamic Expression 
  /// that has the Value as a SolmetorInSight object.
  /// </summary>
  internal sealed class DisplayInSight : DynamicValue
  {
    SolmetorInSight mValue;
    /// <summary>
    /// The InSight value.
    /// </summary>
    public SolmetorInSight Value
    {
      get { return this.mValue; }
      set
      {
        // Change notification fires only when a different object is assigned; assigning the same
        // reference again raises nothing.
        if (!object.ReferenceEquals(this.mValue, value))
        {
          this.mValue = value;
          this.OnChanged();
        }
      }
    }
  }

  internal sealed class DisplayMaxUserAccess : DynamicValue
  {
    SolmetorInSightSecurityAccess mValue;
    /// <summary>
    /// gets and sets the display Max User access value. This value is used for resolving cross sheet links
    /// </summary>
    public SolmetorInSightSecurityAccess Value
    {
      get { return this.mValue; }
      // No equality check here, so every assignment raises OnChanged, even with an unchanged
      // value.
      set
      {
        this.mValue = value;
        this.OnChanged();
      }
    }
  }
}
