/*
 * Discovers cameras on the network, lists them in the network tree, and drives connecting to and
 * disconnecting from one sensor for the wafer-reading controller. Discovery goes through a
 * listener that is created when first needed. WaferGetDetectedSystems filters the listener's hosts
 * by type, firmware version and model text and sorts them by display name, and the tree view and
 * both name/address lookups are built on that list. A connect request runs through
 * control_Connect_Clicked, ConnectToCamera, ConnectToNewSensor and ConnectToSystem in that order,
 * and installs the connection and display through the Connection and Display setters so event
 * handlers and button bindings always follow the current objects. Waits are busy loops that keep
 * pumping window events, and AttemptToRestoreConnection retries a connection between sleeps while
 * reaching the control only through Invoke.
 */
namespace Cognex.Telvaren.WaferID.UI
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Drawing;
  using System.Drawing.Drawing2D;
  using System.Drawing.Text;
  using System.IO;
  using System.Net;
  using System.Threading;
  using System.Windows.Forms;

  using Cognex.Telvaren.ComponentModel;
  using Cognex.Telvaren.ComponentModel.Implementation;
  using Cognex.Telvaren.Diagnostics;
  using Cognex.Telvaren.InSight;
  using Cognex.Telvaren.Net.Implementation;
  using Cognex.Telvaren.View;
  using Cognex.Telvaren.View.Implementation;
  
  using Cognex.Explorer;

  using Cognex.InSight;
  using Cognex.InSight.Net;
  using Cognex.InSight.Sensor;

  using Cognex.InSight.Controls;
  using Cognex.InSight.Controls.Display;
  
  using Cognex.InSight.WaferID;
  using Cognex.InSight.WaferID.WaferIDControl.Communication;
  using Cognex.InSight.WaferID.WaferIDControl.UI;
  using Cognex.InSight.WaferID.WaferIDControl.Utility;

  using Cognex.Telvaren.WaferID.Controls;

  public partial class TelvarenWaferGUIController : IDisposable
  {
    /// <summary>
    /// Returns the discovered hosts that pass the type, version and model checks, sorted by display
    /// name. Only the first call, which creates the listener, waits through a refresh; later calls
    /// read whatever host set the listener currently holds. A host whose data throws a null, format
    /// or argument exception is skipped instead of failing the whole scan.
    /// </summary>
    public ITelvarenSystemInformation[] WaferGetDetectedSystems()
    {
      if (_networkListener == null)
      {
        _networkListener = new SolmetorNetworkListener();
        this.RefreshDiscoveryService();
      }

      SolmetorHostCollection hosts = _networkListener.Hosts;
      List<ITelvarenSystemInformation> sysInfo = new List<ITelvarenSystemInformation>();
      foreach (SolmetorHostSensor sensor in hosts) {
        try
        {
          // Hosts of any other type are dropped without a check.
          if (sensor.Type == SolmetorHostType.InSightSensor || sensor.Type == SolmetorHostType.Mobile || sensor.Type == SolmetorHostType.Serial)
          {
            // The flag starts false, so only a camera that passes the version branches below is
            // shown; the model-number check can still clear it.
            bool displayCamera = false;
            // Firmware must be at least 3.20 build 700. For example, 3.20.699 is rejected, while
            // 3.20.700 and 3.21.0 pass, and any major version above 3 passes whatever its minor
            // and build.
            if (sensor.Version.Major > 3) 
            {
              displayCamera = true;
            }
            else if (sensor.Version.Major == 3)
            {
              if (sensor.Version.Minor > 20)
              {
                displayCamera = true;
              }
              else if (sensor.Version.Minor == 20 && sensor.Version.Build >= 700)
              {
                displayCamera = true;
              }
            }
            // Non-serial hosts also need "17" in the model number even after the version passed;
            // serial hosts skip this test.
            if (sensor.Type != SolmetorHostType.Serial && !sensor.ModelNumber.Contains("17"))
            {
              displayCamera = false;
            }
            if (displayCamera == true)
            {
              AddSensorToDectectedSystems(sensor, sysInfo);
            }
          }
        }
        catch (System.NullReferenceException) 
        {
          // A host with missing or malformed version or model data is left out of the list.
          continue; 
        }
        catch (System.FormatException) 
        {
          continue; 
        }
        catch (System.ArgumentException) 
        {
          continue; 
        }
      }

      ITelvarenSystemInformation[] arraySys = sysInfo.ToArray();
      String[] keys = new string[arraySys.Length];

      for (int i = 0; i < arraySys.Length; i++)
      {
        keys[i] = arraySys[i].DisplayName;
      }

      // Sorting the parallel array of names reorders the system array with it, using the default
      // string comparer, so callers receive entries in display-name order.
      Array.Sort(keys, arraySys);

      return arraySys;
    }

    /// <summary>
    /// Asks the listener to rediscover hosts, then spins for two seconds while pumping window
    /// events so replies can arrive and the form keeps repainting. The calling thread is blocked
    /// for the whole period. Does nothing when there is no listener.
    /// </summary>
    private void RefreshDiscoveryService()
    {
      if (this._networkListener != null)
      {
        _networkListener.Refresh();

        DateTime start = DateTime.UtcNow;

        // Wait about 2 seconds
        TimeSpan delta;
        do
        {
          ProcessWindowEvents(_control);
          delta = DateTime.UtcNow - start;
        }
        while (delta.TotalMilliseconds < 2000);
      }
    }
   
    /// <summary>
    /// Function to update the Network Tab of the Insight Tools.
    /// </summary>
    public void UpdateNetworkTreeView(int delay)
    {
      // The delay is how many milliseconds to keep pumping events before reading the host list.
      // Values above MAX_ZOOM_VALUE also force a full discovery refresh first.
      // RefreshButton_Clicked passes 1001 and the other callers pass 1, so whether a refresh
      // happens depends on how those values compare with that constant.
      if (!UseNetworkTab)
      {
        // return if not using network tab
        return ;
      }

      ITelvarenSystemInformation[] allSysInfo = new ITelvarenSystemInformation[0];

      // Because the listener is created here, the WaferGetDetectedSystems call below finds it
      // already set and runs no refresh of its own; only the delay branch refreshes.
      if (null == _networkListener)
      {
        _networkListener = new SolmetorNetworkListener();
      }
      
      if ( this._networkListener != null )
      {
        if ( delay > MAX_ZOOM_VALUE )
        {
          this.RefreshDiscoveryService();
          ProcessWindowEvents(_control);
        }
        DateTime start = DateTime.UtcNow;
        TimeSpan delta;
        do
        {
          ProcessWindowEvents(_control);
          delta = DateTime.UtcNow - start;
        }
        while ( delta.TotalMilliseconds < delay );
      }

      allSysInfo = WaferGetDetectedSystems(); 

      TreeView networkTreeView = _control.NetworkTreeView;
      networkTreeView.Nodes.Clear();

      // The node to highlight defaults to the first one. The name to match comes from the host
      // text box, and the connected sensor's host name overrides it when a connection exists;
      // "NoNe" is the fallback when neither gives a name.
      int selectedServer = 0;
      String myServer = "NoNe";
      if ( !String.IsNullOrEmpty(_control.HostNameTextBox1.Text) )
      {
        myServer = _control.HostNameTextBox1.Text;
      }
      if ( _connection != null && _connection.SensorInfo != null )
      {
        myServer = _connection.SensorInfo.HostName;
      }

      // With no hosts the tree stays empty and the handler wiring at the end is skipped.
      if (allSysInfo.Length < 1 ) return;

      for ( int i=0; i < allSysInfo.Length; i++ )
      {
        TreeNode node = networkTreeView.Nodes.Add(allSysInfo[i].DisplayName);

        // A matching node gets image 1 only while connected and becomes the node selected below;
        // if several nodes match, the last one wins.
        if ( allSysInfo[i].DisplayName == myServer )
        {
          if ( this._connection != null )
          {
            node.ImageIndex = node.SelectedImageIndex = 1;
          }
          node.ForeColor = System.Drawing.Color.Black;
          selectedServer = i;
        }
        else
        {
          // Other nodes are grayed while the connect button is disabled, which is the case during
          // and after a successful connect.
          if ( _control.ConnectButton.Enabled )
          {
            node.ForeColor = System.Drawing.Color.Black;
          }
          else
          {
            node.ForeColor = System.Drawing.Color.Gray;
          }
        }

        // Image 2 replaces image 1 even on the connected node. Serial hosts can reach this line
        // because they skip the model test.
        if ( !allSysInfo[i].Model.Contains( "17" ) )
        {
          node.ImageIndex = node.SelectedImageIndex = 2;
        }

        TelvarenEthernetSettings ethernetSettings = allSysInfo[i].ConnectionSettings as TelvarenEthernetSettings;
        String[] versionPieces = allSysInfo[i].SoftwareVersion.Split('.');
        node.Tag = allSysInfo[i].DisplayName + " - " + LocalStrings.IPAddress + ethernetSettings.IpAddress + " - " + LocalStrings.Version + versionPieces[0] + "." + versionPieces[1] + "." + versionPieces[3] + " (" + versionPieces[2] + ")";
      }

      // Expands the tree, scrolls to the chosen node, selects it and focuses the tree so the
      // current sensor is visible.
      networkTreeView.ExpandAll();
      networkTreeView.Nodes[selectedServer].EnsureVisible();
      networkTreeView.SelectedNode = networkTreeView.Nodes[selectedServer];
      
      networkTreeView.Focus();

      ProcessWindowEvents(_control);

      // Each handler is removed before it is added, so repeated refreshes leave one subscription
      // per event; removing a handler that was never attached has no effect.
      _control.NetworkTreeView.AfterSelect -= NetworkTreeView_AfterSelect;
      _control.NetworkTreeView.AfterSelect += NetworkTreeView_AfterSelect;
      _control.NetworkTreeView.NodeMouseClick -= _connection_hostname_click;
      _control.NetworkTreeView.NodeMouseClick += _connection_hostname_click;
      _control.NetworkTreeView.MouseMove -= NetworkTreeView_MouseMove;
      _control.NetworkTreeView.MouseMove += NetworkTreeView_MouseMove;

      _control.NetworkTreeView.DoubleClick -= _connection_hostname_doubleclick;
      _control.NetworkTreeView.DoubleClick += _connection_hostname_doubleclick;
    }

    /// <summary>
    /// Copies the hovered button's Tag into the network tree's tooltip. Both branches of the
    /// expand/collapse check set the same text.
    /// </summary>
    private void ExpandImageButton_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      // Get the control from sender.  If tag is set, use it as the tooltip.
      Button thisControl = sender as Button;       
      if ( (thisControl != null) && (thisControl.Tag != null) )            
      {
        if (_control.ExpandImageButton.Tag.ToString() == CollapseImgString)
        {
          _control.NetworkTreeToolTip.SetToolTip(_control.NetworkTreeView, thisControl.Tag.ToString());
        }
        else
        {
          _control.NetworkTreeToolTip.SetToolTip(_control.NetworkTreeView, thisControl.Tag.ToString());
        }
      }
    }

    /// <summary>
    /// Shows the hovered node's Tag, which is the summary built in UpdateNetworkTreeView, as the
    /// tree tooltip. The tooltip is cleared over empty space or over a node that has no Tag.
    /// </summary>
    private void NetworkTreeView_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      System.Windows.Forms.TreeNode node = _control.NetworkTreeView.GetNodeAt(e.X, e.Y);
      if (node != null)
      {
        if (node.Tag != null)
        {
          //only update the tip if it is new, otherwise the "bubble" resets every 100ms
          if (node.Tag.ToString() != _control.NetworkTreeToolTip.GetToolTip(_control.NetworkTreeView))
          {
            // ReSharper disable RedundantToStringConversion
            _control.NetworkTreeToolTip.SetToolTip(_control.NetworkTreeView, node.Tag.ToString());
            // ReSharper restore RedundantToStringConversion
          }
        }
        else
        {
          _control.NetworkTreeToolTip.SetToolTip(_control.NetworkTreeView, "");
        }
      }
      else
      {// if theres nothing at this location, remove tooltip
        _control.NetworkTreeToolTip.SetToolTip(_control.NetworkTreeView, "");
      }
    }

    /// <summary>
    /// Finds a discovered host by display name, ignoring case, and returns its IP address text. It
    /// returns an empty string when the name is empty, when nothing was discovered or when no name
    /// matches. On a first call it creates the listener and waits about four seconds in total: two
    /// inside RefreshDiscoveryService and two more in the loop here.
    /// </summary>
    public string FindIPAddressFromName(string hostname)
    {
      ITelvarenSystemInformation[] allSysInfo = new ITelvarenSystemInformation[0];
      if (null == _networkListener)
      {
        _networkListener = new SolmetorNetworkListener();
        this.RefreshDiscoveryService();
        ProcessWindowEvents(_control);
        DateTime st = DateTime.UtcNow;
        // Wait about 2 seconds
        TimeSpan delt;
        do
        {
          ProcessWindowEvents(_control);
          delt = DateTime.UtcNow - st;
        }
        while (delt.TotalMilliseconds < 2000);
      }
      allSysInfo = WaferGetDetectedSystems();
     
      bool foundit = false;
      String retval = String.Empty;
      TelvarenEthernetSettings ethernetSettings;
      // The do-while runs its body before it tests, so this guard makes sure there is at least one
      // element to read.
      if ( !( hostname == retval || allSysInfo.Length < 1 ) )
      {
        int i = 0;
        do
        {
          // The search stops at the first match. The matched host's connection settings are read
          // as Ethernet settings.
          if (allSysInfo[i].DisplayName.ToLower() == hostname.ToLower()) 
          {
            ethernetSettings = allSysInfo[i].ConnectionSettings as TelvarenEthernetSettings;
            foundit = true;
            retval = ethernetSettings.IpAddress;
          }
          i++;
        }
        while ( foundit == false && i < allSysInfo.Length );
      }
      return retval;
    }

    /// <summary>
    /// Reverse lookup: it compares IP text exactly and returns the host name held in the Ethernet
    /// settings, not the display name. Hosts without Ethernet settings are skipped, and the result
    /// is empty when nothing matches. A first call waits for discovery in the same way as
    /// FindIPAddressFromName.
    /// </summary>
    public string FindHostNameFromIPAddress(string ipaddr)
    {
      ITelvarenSystemInformation[] allSysInfo = new ITelvarenSystemInformation[0];
      if (null == _networkListener)
      {
        _networkListener = new SolmetorNetworkListener();
        this.RefreshDiscoveryService();
        ProcessWindowEvents(_control);
        DateTime st = DateTime.UtcNow;
        // Wait about 2 seconds
        TimeSpan delt;
        do
        {
          ProcessWindowEvents(_control);
          delt = DateTime.UtcNow - st;
        }
        while (delt.TotalMilliseconds < 2000);
      }
      allSysInfo = WaferGetDetectedSystems();
     
      bool foundit = false;
      String retval = String.Empty;
      TelvarenEthernetSettings ethernetSettings;
      if ( !( ipaddr == retval || allSysInfo.Length < 1 ) )
      {
        int i = 0;
        do
        {
          ethernetSettings = allSysInfo[i].ConnectionSettings as TelvarenEthernetSettings;
          if (ethernetSettings != null && ethernetSettings.IpAddress == ipaddr) 
          {
            foundit = true;
            retval = ethernetSettings.HostName;
          }
          i++;
        }
        while ( foundit == false && i < allSysInfo.Length );
      }
      return retval;
    }

    /// <summary>
    /// Converts text to an address. A literal address string is parsed directly; any other text is
    /// treated as a discovered display name and resolved through FindIPAddressFromName, which may
    /// block for discovery waits. An unknown name yields null, because the empty string returned
    /// for no match fails to parse, and every other failure also yields null.
    /// </summary>
    private System.Net.IPAddress createIPAddress(string ipAddress)
    {
      System.Net.IPAddress ipAddr;
      try
      {
        ipAddr = System.Net.IPAddress.Parse(ipAddress);
        return ipAddr;
      }
      catch (System.FormatException)
      {
        try
        {
          ipAddr = System.Net.IPAddress.Parse(FindIPAddressFromName(ipAddress));
          return ipAddr;
        }
        catch (Exception)
        {
          return null;
        }
      }
      catch (System.ArgumentNullException)
      {
        return null;
      }
      catch (Exception)
      {
        return null;
      }
    }

    /// <summary>
    /// Function that handles connection to camera and does local GUI changes
    /// </summary>
    private void ConnectToCamera()
    {      
      // Input is locked before the attempt and unlocked again only on failure, so the fields can't
      // change during a connect. Events are pumped so the locked state paints before the blocking
      // call.
      this._control.ConnectButton.Enabled      = false;
      this._control.HostNameTextBox1.ReadOnly  = true;
      this._control.UserNameTextBox.ReadOnly   = true;
      this._control.PasswordTextBox.ReadOnly   = true;

      ProcessWindowEvents(_control);
      
      if( this._control.HostNameTextBox1.Text == null && this._control.NetworkTreeView.SelectedNode.Text == null)
      {
        return;
      }
      if (this._control.HostNameTextBox1.Text == null)
      {
        this._control.HostNameTextBox1.Text = this._control.NetworkTreeView.SelectedNode.Text;
      }
      // ConnectToNewSensor always receives the numeric form; a typed name is first resolved
      // through discovery.
      System.Net.IPAddress ia = createIPAddress(this._control.HostNameTextBox1.Text);

      // An unresolvable host shows an error, then falls through to the state checks below, which
      // unlock the input when no connection exists.
      if (ia == null)
      {
        MessageBox.Show(this._control.InSightNetworkTab, LocalStrings.InvalidHostName, LocalStrings.UnableConnect, MessageBoxButtons.OK);
        this._control.HostNameTextBox1.Focus();
      }
      else
      {
        // Forcing makes connection errors appear in a message box and lets a failed UpdateControls
        // trigger a disconnect.
        bool forceConnection = true;
        ConnectToNewSensor(ia.ToString(), this._control.UserNameTextBox.Text,
                           this._control.PasswordTextBox.Text, forceConnection);
      }

      if (_connection != null)
      {
        String tempSensorName = _connection.SensorInfo.HostName;

        // A connection that ends up Disconnected restores the same editable state as having no
        // connection at all.
        if (_connection.State != SolmetorInSightState.Disconnected)
        {
          // Checking for the file tab keeps a reconnect from adding the tabs twice.
          if ( !this._control.MainTabs.TabPages.Contains(this._control.FileTab) )
          {
            this.AddTabs();
          }

          _control.DisconnectButton.Enabled  = true;

          if(this.setTitleBar != null)
          {
            this.setTitleBar.Invoke(_control.GetFormatedTitleBarString(tempSensorName, -111));
          }
          this._control.MainTabs.SelectTab(_control.RunTab); // Bring focus to the GUI
          // Rebuilding the tree after connecting marks the connected node with image 1 and grays
          // the others.
          this.UpdateNetworkTreeView(1);
          // The text box then shows the sensor's reported host name, which can differ from the
          // typed address.
          this._control.HostNameTextBox1.Text = tempSensorName;
          this.do_Acquire(this.SelectedConfigIndex);
        }
        else
        { 
          this._control.ConnectButton.Enabled        = true; 
          this._control.DisconnectButton.Enabled     = false;
          this._control.HostNameTextBox1.ReadOnly    = false;
          this._control.UserNameTextBox.ReadOnly     = false;
          this._control.PasswordTextBox.ReadOnly     = false;
        }
      }
      else
      {
        this._control.ConnectButton.Enabled        = true;
        this._control.DisconnectButton.Enabled     = false;
        this._control.HostNameTextBox1.ReadOnly    = false;
        this._control.UserNameTextBox.ReadOnly     = false;
        this._control.PasswordTextBox.ReadOnly     = false;
      }

      // The job check runs whenever a connection object exists, even if it is disconnected, and
      // sends the user to the file tab.
      if (_connection != null && !_connection.ValidWaferJob)
      {
        MessageBox.Show(this._control.FileTab, global::Cognex.InSight.WaferID.WaferIDControl.Resources.Strings.InvalidWaferReaderJobText());
        _control.ShowFileTab();
      }
      ProcessWindowEvents(_control);
      // The recovery flag is cleared before the status check so that the check starts from a known
      // state.
      this._control.AlreadyInRecovery = false;
      this.CheckRecoveryModeStatus();
    }

    /// <summary>
    /// Event handler for connect buttons in Telvaren Application GUI Proper.
    /// </summary>
    private void control_Connect_Clicked(object sender, EventArgs e)
    {
      // A click during automatic reconnection aborts the restore thread and forgets the stored
      // credentials, so the manual connect takes over.
      if ( Reconnecting == true )
      {
        if ( restoreThread != null )
        {
          restoreThread.Abort();
        }
        Reconnecting = false;
        this.sensorName = "";
        this.sensorUser = "";
        this.sensorPass = "";
      }

      if(this.setTitleBar != null)
      {
        this.setTitleBar.Invoke(this._control.GetFormatedTitleBarString(null, -111));
      }

      // The host and user fields must not be blank after trimming, but the password may be empty.
      // The trimmed values serve only this check; ConnectToCamera reads the text boxes again
      // itself.
      string HostNameText  = this._control.HostNameTextBox1.Text;
      string UserNameText  = this._control.UserNameTextBox.Text;

      if (HostNameText != null && UserNameText != null)
      {
        HostNameText = HostNameText.Trim();
        UserNameText = UserNameText.Trim();
        if (HostNameText == "")
        {
          MessageBox.Show(this._control.InSightNetworkTab, LocalStrings.SpecifyHostName, LocalStrings.UnableConnect, MessageBoxButtons.OK);
          return;
        }
        if (UserNameText == "")
        {
          MessageBox.Show(this._control.InSightNetworkTab, LocalStrings.SpecifyUserName, LocalStrings.UnableConnect, MessageBoxButtons.OK);
          return;
        }
        ConnectToCamera();
      }  
    }

    /// <summary>
    /// Event handler for refresh buttons for connect buttons in Telvaren Application GUI Proper.
    /// </summary>
    private void RefreshButton_Clicked( object sender, EventArgs e )
    {
      // Clearing first empties the tree even if no hosts are found, and 1001 is the delay passed
      // to UpdateNetworkTreeView.
      this._control.NetworkTreeView.Nodes.Clear();
      this.UpdateNetworkTreeView(1001);
    }
   

    /// <summary>
    /// A double-click connects only when the connect button is enabled, using the text the click
    /// handlers placed in the host box.
    /// </summary>
    private void _connection_hostname_doubleclick(object sender, EventArgs e )
    {
      if( _control.ConnectButton.Enabled && _control.HostNameTextBox1.Text != null)
      {
        this.control_Connect_Clicked( sender, e );
      }
    }

    /// <summary>
    /// Copies the selected node's name into the host box only while a new connection can be
    /// started.
    /// </summary>
    private void NetworkTreeView_AfterSelect(object sender, TreeViewEventArgs e)
    {
      if ( _control.ConnectButton.Enabled && (e.Node != null) )
      {
        _control.HostNameTextBox1.Text = e.Node.Text;
      }
    }

    /// <summary>
    /// Selecting the clicked node, with any mouse button, also raises AfterSelect, so both handlers
    /// write the same text.
    /// </summary>
    private void _connection_hostname_click(object sender, TreeNodeMouseClickEventArgs e)
    {
      if (_control.ConnectButton.Enabled && (e.Node != null))
      {
        e.Node.TreeView.SelectedNode = e.Node;
        _control.HostNameTextBox1.Text = e.Node.Text;
      }
    }
    
    /// <summary>
    /// Function to handle disconnect actions in Telvaren Application GUI
    /// </summary>
    private void control_Disconnect_Clicked(object sender, EventArgs e){

      // Tuning controls and views are torn down before the connection is disposed.
      this.KillTuningControls();

      this._control.DisposeViews();

      if (restoreThread != null) 
      {
        restoreThread.Abort();
      }

      // DisposeOfSensorConnection unhooks the connection's events through the setter and then
      // disposes it.
      this.DisposeOfSensorConnection();
      // ensure the SOLMETORDisplay will not call methods on InSight
      this.Display = null; 

      // Clearing the services obtained from the system keeps later calls from reaching it.
      fileXferService = null;
      imageXferService = null;
      jobService = null;

      if(this.setTitleBar != null)
      {
        this.setTitleBar.Invoke(_control.GetFormatedTitleBarString(null, -111));
      }

      this.RemoveTabs();
      this.ClearSensorSettings();

      this._control.ConnectButton.Enabled        = true;
      this._control.DisconnectButton.Enabled     = false;
      

      this._control.ExpandImageButton.Enabled = false;
      
      this._control.AcquireButton.Enabled        = false;   // Set initial state of Acquire button
      this._control.LiveManualButton.Enabled     = false;   // Set initial state of LiveManual button
      this._control.ZoomComboBox.Enabled         = false;   // Set initial state of ZoomComboBox
      this._control.OnlineCheckBox.Enabled       = false;   // Set initial state of inpectiononlinecheck
      this._control.DisableAcquireCheckBox.Enabled = false; // Set initial state of storeenableacquirecheck

      // The tree is rebuilt while the host box still holds the old name, so the just-disconnected
      // sensor's node stays selected, without image 1 because no connection remains.
      this.UpdateNetworkTreeView( 1 );
      this.SetAllGuiItems_EnabledState();
      this._control.HostNameTextBox1.Text        = "";
      this._control.HostNameTextBox1.ReadOnly    = false;
      this._control.UserNameTextBox.ReadOnly     = false;
      this._control.PasswordTextBox.ReadOnly     = false;
      this.StatusBarUpdate( ConnectionInfoId.NULL );

      GC.Collect();
    }

    /// <summary>
    /// Lets ConnectToSystem create its own connection and display.
    /// </summary>
    public void ConnectToSystem(ITelvarenSystem system, TelvarenInSightSystemManager systemManager)
    {
      ConnectToSystem(system, systemManager, null, null);
    }

    /// <summary>
    /// The setter moves the load, save, state-change, results and connection-state handlers from
    /// the old connection to the new one. It doesn't dispose the old connection;
    /// DisposeOfSensorConnection does that.
    /// </summary>
    private SensorConnection Connection
    {
      get
      {
        return _connection;
      }
      set
      {
        if (_connection != null)
        {
          if (_connection.InSight != null)
          {
            _connection.InSight.LoadCompleted -= new SolmetorLoadCompletedEventHandler(LoadFile_Completed);
            _connection.InSight.SaveCompleted -= new SolmetorSaveCompletedEventHandler(SaveJob_Completed);
            _connection.InSight.StateChanged -= new SolmetorStateChangedEventHandler(InSight_StateChanged);
          }
          _connection.WaferResultsChanged -= new EventHandler(_connection_ResultsChanged);
          _connection.ConnectionStateChanged -= new EventHandler(_connection_StateChanged);
        }
        _connection = value;
        if (_connection != null)
        {
          if (_connection.InSight != null)
          {
            _connection.InSight.LoadCompleted += new SolmetorLoadCompletedEventHandler(LoadFile_Completed);
            _connection.InSight.SaveCompleted += new SolmetorSaveCompletedEventHandler(SaveJob_Completed);
            _connection.InSight.StateChanged += new SolmetorStateChangedEventHandler(InSight_StateChanged);
          }
          _connection.WaferResultsChanged += new EventHandler(_connection_ResultsChanged);
          _connection.ConnectionStateChanged += new EventHandler(_connection_StateChanged);
        }
      }
    }
    
    //To support 4.2 File Dialogs and InSight integration.

    private SolmetorInSightDisplay Display
    {
      get
      {
        return _display;
      }
      // The setter unbinds the five file buttons from the old display's actions and disables those
      // actions. It then binds and enables them on the new display and gives it a device
      // enumerator built from the shared listener and the current connection. The enumerator keeps
      // the group name of any enumerator the new display already had. Connection must be set
      // before this setter runs, as ConnectToSystem does.
      set
      {
        if (_display != null)
        {
          _display.Edit.OpenJob.Unbind(_control.LoadJobButton, "Enabled", "Click");
          _display.Edit.SaveJob.Unbind(_control.SaveJobButton, "Enabled", "Click");
          _display.Edit.SaveJobAs.Unbind(_control.SaveAsJobButton, "Enabled", "Click");

          _display.Edit.OpenImage.Unbind(_control.LoadImageButton, "Enabled", "Click");
          _display.Edit.SaveImageAs.Unbind(_control.SaveAsImageButton, "Enabled", "Click");

          SolmetorAction.SetEnabled(_display.Edit.OpenJob, false);
          SolmetorAction.SetEnabled(_display.Edit.SaveJob, false);
          SolmetorAction.SetEnabled(_display.Edit.SaveJobAs, false);
          SolmetorAction.SetEnabled(_display.Edit.OpenImage, false);
          SolmetorAction.SetEnabled(_display.Edit.SaveImageAs, false);

          _display.Edit.FileDialogDeviceEnumerator = null;
        }
        _display = value;
        if (_display != null)
        {
          _display.Edit.OpenJob.Bind(_control.LoadJobButton, "Enabled", "Click");
          _display.Edit.SaveJob.Bind(_control.SaveJobButton, "Enabled", "Click");
          _display.Edit.SaveJobAs.Bind(_control.SaveAsJobButton, "Enabled", "Click");

          _display.Edit.OpenImage.Bind(_control.LoadImageButton, "Enabled", "Click");
          _display.Edit.SaveImageAs.Bind(_control.SaveAsImageButton, "Enabled", "Click");

          SolmetorAction.SetEnabled(_display.Edit.OpenJob, true);
          SolmetorAction.SetEnabled(_display.Edit.SaveJob, true);
          SolmetorAction.SetEnabled(_display.Edit.SaveJobAs, true);
          SolmetorAction.SetEnabled(_display.Edit.OpenImage, true);
          SolmetorAction.SetEnabled(_display.Edit.SaveImageAs, true);

          string group = string.Empty;
          if (_display.Edit.FileDialogDeviceEnumerator != null)
          {
            group = _display.Edit.FileDialogDeviceEnumerator.GroupName;
          }
          DeviceEnumerator de = new DeviceEnumerator(this._networkListener, Connection.InSight) { GroupName = group };
          _display.Edit.FileDialogDeviceEnumerator = de;
        }
      }
    }

    /// <summary>
    /// Returns null while no display is installed.
    /// </summary>
    private SolmetorInSightDisplayEdit DisplayEdit
    {
      get
      {
        if (_display == null)
        {
          return null;
        }
        return _display.Edit;
      }
    }

    private void DisposeOfSensorConnection()
    {
      if (Connection != null)
      {
        // The field is cleared before disposal so the setter unhooks handlers from an object that
        // is still live.
        SensorConnection oldConnection = Connection;
        Connection = null;
        oldConnection.Dispose();
      }
    }

    /// <summary>
    /// Installs a system. It builds a connection when none is given, rejects sensors that fail the
    /// wafer-reader test, sets Connection before Display, and then wires the views, graphics, zoom
    /// handler and the image, file and job services. It does nothing when the system or the control
    /// is null.
    /// </summary>
    public void ConnectToSystem(ITelvarenSystem system, TelvarenInSightSystemManager systemManager, SensorConnection connection, SolmetorInSightDisplay display)
    {
      if (system == null || _control == null)
      {
        return;
      }
      if (connection == null)
      {
        connection = new SensorConnection(system);
      }
      // Rejection needs all three: the model lacks "17", the host is sensor-type, and the barcode
      // tool is unsupported. A serial host, or one with barcode support, passes whatever its
      // model.
      if ( !connection.SensorInfo.ModelNumber.Contains( "17" ) && connection.InSight.Sensor.SystemType == SolmetorHostType.InSightSensor && !connection.InSight.Sensor.SupportsTool(SolmetorSupportedTools.Barcode))
      {
        // If not a Wafer ID system, return
        MessageBox.Show(_control.AboutTab, "This camera is not a Wafer ID system.", LocalStrings.InvalidHostName, MessageBoxButtons.OK);
        if (null != connection.InSight)
        { 
          connection.InSight.Dispose();
        }
        connection.Dispose();
        connection = null;
        return;
      }

      // Connection must be set before Display because the Display setter reads Connection to build
      // its device enumerator.
      Connection = connection;
      if (display == null)
      {
        display = new SolmetorInSightDisplay();
      }
      display.InSight = connection.InSight;
      display.Edit.FileDialogCurrentDevice = null;
      this.Display = display;
      this._control.AddViews();
      _control.MainView.UpdateControl = system.GetService(typeof(ITelvarenUpdateControl)) as ITelvarenUpdateControl;
      _graphicsView = FindGraphicsView(_control.MainView);

      // Unsubscribing first keeps a reconnect from adding a second handler on the graphics view.
      _graphicsView.SelectedHandleChanged -= _graphicsView_SelectedHandleChanged;
      _graphicsView.SelectedHandleChanged += _graphicsView_SelectedHandleChanged;

      // Each service is null when the system doesn't provide it.
      imageXferService = system.GetService(typeof(ITelvarenImageTransferService)) as ITelvarenImageTransferService;
      fileXferService = system.GetService(typeof(ITelvarenFileSystemService)) as ITelvarenFileSystemService;
      jobService = system.GetService(typeof(ITelvarenChangeJobService)) as ITelvarenChangeJobService;

      this._control.ImageView.ZoomPanChanged -= ImageView_ZoomPanChanged;
      this._control.ImageView.ZoomPanChanged += ImageView_ZoomPanChanged;
      
    }

    /// <summary>
    /// Disposes any current connection, then connects through a system manager that lives only for
    /// this call. With force set, errors go to a message box and a failed UpdateControls
    /// disconnects. Without it, as during reconnection, errors go to the job label.
    /// </summary>
    public void ConnectToNewSensor(String hostname, String username, String password, bool force)
    {

      DisposeOfSensorConnection();
      using (TelvarenInSightSystemManager systemManager = new TelvarenInSightSystemManager())
      {
        ITelvarenSystem system = null;
        try
        {
          TelvarenUrl url = new TelvarenUrl(InSightPrefix + hostname);
          TelvarenInSightConnectionParameters cnnParms = new TelvarenInSightConnectionParameters(url, username, password, force, TelvarenIspResultItem.JobInfoOnly);
          cnnParms.AggressiveResourceCounting = false;
          system = systemManager.Connect(cnnParms, typeof(ITelvarenSystem)) as ITelvarenSystem;
        }

        catch (System.Exception exc)
        {
          if (force == true)
          {
            MessageBox.Show(this._control.InSightNetworkTab, exc.Message, LocalStrings.UnableConnect, MessageBoxButtons.OK);
          }
          else
          {
            UpdateJobLabel(exc.Message, Color.Red);
          }
        }
        
        // After a failure, Reconnecting is left unchanged so the restore loop keeps trying.
        if (system == null) return; // Throws Exception: ERROR (without this)
        
        Reconnecting = false;
        // Puts the discovered host name in the box in place of the address; this may run discovery
        // waits when no listener exists yet.
        String tempHostName = FindHostNameFromIPAddress(hostname);
        if ( !String.IsNullOrEmpty(tempHostName) )
        {
          _control.HostNameTextBox1.Text = tempHostName;
        }
        this.ConnectToSystem(system, systemManager);

        // A failed control update undoes a forced connection by running the full disconnect path.
        if ( !UpdateControls() )
        {
          if (force)
          {
            this.control_Disconnect_Clicked(null, null);
          }
        }
      }
    }

    /// <summary>
    /// Moves to the UI thread, then reacts only to Connecting or Disconnected. Graphic editing,
    /// filter editing, tuning, live display and recovery are checked in that order, so only the
    /// first active mode is exited. On Disconnected it also collapses an expanded image and shows
    /// the About tab.
    /// </summary>
    private void _connection_StateChanged(object sender, EventArgs e)
    {
      if (e == null )
      {
        return;
      }
      if (_control.InvokeRequired)
      {
        // Invoke blocks the raising thread until the handler has run on the UI thread.
        _control.Invoke(new EventHandler(_connection_StateChanged), new Object[] { sender, e });
        return; 
      }

      // This direct cast assumes every non-null event argument here is a SolmetorStateChangedEventArgs,
      // and throws otherwise.
      SolmetorStateChangedEventArgs sce = (SolmetorStateChangedEventArgs)e;
      if (sce.State == SolmetorInSightState.Connecting || sce.State == SolmetorInSightState.Disconnected)
      {
        bool closeEvents = false;
        if ( sce.State == SolmetorInSightState.Disconnected )
        {
          if (_control.ExpandImageButton.Tag.ToString() == CollapseImgString)
          {
            ExpandImageButton_Click(sender, e);
          }
          _control.MainTabs.SelectedTab = _control.AboutTab;
       
        }
        if ( IsGraphicEditing )
        {
          closeEvents = true;
          editMode = InSightGraphicEditMode.None;
          _control.ExitEditingMode();
        }
        else if ( filterEditing )
        {
          closeEvents = true;
          if (sce.State == SolmetorInSightState.Disconnected)
          {
            ExitFilterEditingMode(true);
          }
          else
          {
            ExitFilterEditingMode(false);
          }
        }
        else if ( this.tuning ) 
        {
          // Stopping tuning doesn't refresh the enabled state of the GUI items here, unlike the
          // other branches.
          closeEvents = false;
          this.acceptedTune = false;
          this.StopTuning();
        }
        else if ( this._control.LiveManualButton.Text == global::Cognex.InSight.WaferID.WaferIDControl.Resources.Strings.ManualButtonText() ) 
        {
          closeEvents = true;

          this._control.LiveManualButton.Text = global::Cognex.InSight.WaferID.WaferIDControl.Resources.Strings.LiveButtonText();
          this._control.CollapseImage();
        }
        else if ( this._control.AlreadyInRecovery == true )
        {
          // Look to see if it is a soft online off case or there are inspections in store buffer 
          bool recoveryMode = _connection.GetWaferRecoveryMode().Value > 0 && !_connection.SoftOnlineOff;
          if (recoveryMode == false)
          {
            closeEvents = true;
            this._control.AlreadyInRecovery = false;
            this._control.ExitRecoveryMode();
            this.UpdateReadButtonState();
          }
        }
        if ( closeEvents == true )
        {
          this.SetAllGuiItems_EnabledState();
        }
        
      }
    }

    
    /// <summary>
    /// Loops until Reconnecting is cleared or the control is gone. Each pass invokes
    /// ConnectToNewSensor on the UI thread with the stored credentials and force off, then sleeps
    /// eleven times for MAX_ZOOM_VALUE milliseconds each, showing a countdown from 6 to 0. A
    /// successful connect clears Reconnecting inside ConnectToNewSensor, which ends the loop.
    /// </summary>
    public void AttemptToRestoreConnection()
    {
      ConnectToSensorDelegate sensorDel = new ConnectToSensorDelegate(ConnectToNewSensor);
      UpdateConnectMessageDelegate messageDel = new UpdateConnectMessageDelegate(UpdateJobLabel);
      this.Reconnecting = true;

      try
      {
        while (this.Reconnecting && _control != null)
        {
          if (_control != null && sensorDel != null)
          {
            _control.Invoke(sensorDel, new object[] { this.sensorName, this.sensorUser, this.sensorPass, false });
          }
          for (int i = 10; i >= 0; i--)
          {
            if (this.Reconnecting)
            {
              Thread.Sleep(MAX_ZOOM_VALUE);
            }
            if (i < 7 && this.Reconnecting && _control != null && messageDel != null)
            {
              _control.Invoke(messageDel, new object[] { LocalStrings.WaitForReconnectFormat(i), SystemColors.Control });
            }
          }
        }
      }
      catch
      {
        if ( _control != null && messageDel != null && _control.IsHandleCreated)
        {
          _control.Invoke(messageDel, new object[] { "", SystemColors.Control });
        }
      }
    }
  }
}
