using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Net.NetworkInformation;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Net.Implementation;
using Cognex.Telvaren.Services;
using Cognex.Common;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Sensor;
using Cognex.Explorer;

namespace Cognex.InSight.Controls.Display.Internal
{
  /// <summary>
  /// Controller that manages the IO module configure/discovery UI 
  /// </summary>
  internal class IoModuleConfigureController : IoModuleController, IDisposable
  {
    #region Member Variables
    private readonly IIoModuleConfigureView _view;
    private readonly ITelvarenSystemManager _sysMgr;
    private readonly ITelvarenSystemDiscoveryService _sysDetect;
    private ITelvarenSystemInformation _resolvedSystem;
    private ITelvarenAsyncMethod _resolveMethod;
    private ITelvarenSystemInformation[] _moduleList;
    private TelvarenEthernetSettings _newSettings;
    private bool _configValid = true;
    /// <summary>
    /// The warning icon is loaded once and reused for every flagged list entry.
    /// </summary>
    private readonly Image _warningIcon = Image.FromStream(System.Reflection.Assembly.GetAssembly(typeof(IoModuleConfigureController)).GetManifestResourceStream("Cognex.InSight.Controls.Display.Resources.warnfor16.png"));
    #endregion // member variables

    #region Constructor
    /// <summary>
    /// Creates an IoModuleConfigureController using the provided view
    /// </summary>
    /// <param name="view">view to control</param>
    public IoModuleConfigureController( IIoModuleConfigureView view ) : base( view )
    {
      _view = view;

      _sysMgr = TelvarenApplication.GetSystemManager();
      _sysDetect = (ITelvarenSystemDiscoveryService)_sysMgr.GetService( typeof( ITelvarenSystemDiscoveryService ) );
      // This also lists devices whose network settings do not fit the host, so they can be
      // reconfigured here.
      _sysDetect.DetectMisconfiguredDevices = true;
    }
    #endregion // Constructor

    #region IDisposable implementation
    /// <summary>
    /// Clean up the Discovery and Manager resources
    /// </summary>
    public void Dispose()
    {
      // Discovery is disposed before the manager that supplied it.
      _sysDetect.Dispose();
      _sysMgr.Dispose();
      _warningIcon.Dispose();
    }
    #endregion // IDisposable implementation

    #region Properties
    /// <summary>
    /// Indicator of whether the IO Module part of the configuration is valid
    /// </summary>
    public bool ConfigValid
    {
      get
      {
        return _configValid;
      }
    }

    /// <summary>
    /// Resets the ConfigValid property and fires the ConfigValidChanged event if necessary
    /// </summary>
    private void ValidateConfiguration()
    {
      bool valid = true;

      if (_view.ConnectToIpAddressVisible || _view.IpAddressVisible)
      {
        // Null and empty both count as "no error".
        if (_view.EthernetIOAddressError != string.Empty
            && _view.EthernetIOAddressError != null)
        {
          valid = false;
        }
      }

      // The user can still Connect passed invalid input. This is to
      // allow SOLMETOR to continue to the error dialog and produce an
      // explicit error message
      if (_view.ConnectToVisible && !_view.ConnectToIpAddressVisible)
      {
        // && binds tighter than ||, so a negative selected index alone makes the configuration
        // invalid.
        if (_view.SelectedDeviceError != string.Empty
            && _view.SelectedDeviceError != null
            || _view.ConnectToSelectedItemIndex < 0)
        {
          valid = false;
        }
      }

      // ConfigValidChanged fires only when the value actually flips.
      if (valid != _configValid)
      {
        _configValid = valid;
        if (ConfigValidChanged != null)
        {
          ConfigValidChanged( this, new EventArgs() ); 
        }
      }
    }

    /// <summary>
    /// Event fired whenever the ConfigValid property changes
    /// </summary>
    public event EventHandler ConfigValidChanged;
    #endregion // Properties

    #region Methods
    #region IO Module List Initializer
    /// <summary>
    /// Initializes a list of IO Modules to choose from, 
    /// including an option of "IP Address". Also sets 
    /// whether the IP address should be seen or not 
    /// depending on the IO settings defined in the InSight
    /// </summary>
    private void InitializeIoModuleList()
    {
      if( InSight == null )
      {
        return;
      }

      List<ITelvarenSystemInformation> modules = new List<ITelvarenSystemInformation> ();
      List<string> displayNames = new List<string> ();
      List<string> masters = new List<string> ();
      List<Bitmap> typeImages = new List<Bitmap> ();

      try
      {
        _view.ShowWaitCursor = true;
        List<ITelvarenSystemInformation> remainingModules;

        // Get the list of IO Modules
        string initialIOModuleAddress = Subject.EthernetIOAddress;
        int initialSelectedDevice = -1;

        // Slot 0 is always the "connect by IP address" entry. A null module stands in for it, with
        // an empty owner and no image, so the four parallel lists stay index-aligned.
        // OnConnectToSelectionChanged relies on _moduleList[0] being null to switch to IP entry
        // mode.
        modules.Add( null );
        displayNames.Add( InSightDisplay.ConnectByIpAddress );
        masters.Add( string.Empty );
        typeImages.Add( null );
        modules.AddRange( GetIoModules( out remainingModules ) );

        // Check if input is an existing IO module by its name
        IPAddress ip;
        // This starts at 1 to skip the null placeholder. If several modules share the configured
        // name, the last one wins.
        for (int i = 1; i < modules.Count; i++)
        {
          if (modules[i].BrowseName.Equals(initialIOModuleAddress, StringComparison.CurrentCultureIgnoreCase))
          {
            initialSelectedDevice = i;
          }
        }

        // Check if input displays an IP Address and move it to top.
        if( IPAddress.TryParse( initialIOModuleAddress, out ip ) )
        {
          _view.ConnectToIpAddressVisible = true;
          _view.IpAddressVisible = false;
          _view.ConnectToIpAddress = ip;
          initialSelectedDevice = 0;
        }
        // Check if input already exists in list and move it to top of list.
        else if( initialSelectedDevice >= 0 )
        {
          ITelvarenSystemInformation si = modules[initialSelectedDevice];
          modules.RemoveAt( initialSelectedDevice );
          // A found module moves to index 1, directly below the IP entry, so the configured device
          // heads the list.
          modules.Insert( 1, si );
          initialSelectedDevice = 1;
          _view.ConnectToIpAddressVisible = false;
          _view.IpAddressVisible = false;
        }
        else
        {
          //create a system information for unresolved, non-empty input
          if( initialSelectedDevice == -1
           && initialIOModuleAddress.Length > 0
           && ( _resolvedSystem == null
                || !_resolvedSystem.BrowseName.Equals( initialIOModuleAddress )))
          {
            bool addMissingSystem = true;

            // remainingModules holds discovered devices of the other module type. If the
            // configured name matches one of them, nothing is manufactured and the selection stays
            // at -1.
            for( int i=0; addMissingSystem && i < remainingModules.Count; i++ )
            {
              addMissingSystem = !remainingModules[i].BrowseName.Equals( initialIOModuleAddress, StringComparison.CurrentCultureIgnoreCase );
            }

            if( addMissingSystem )
            {
              ITelvarenSystemInformation si;
              // A temporary object of the correct "Type" is needed in order to remain
              // unperturbed by the results of the discovery. A CIO_Micro is used for this,
              // since marking it as unconfigured is the only way of preventing discovery
              // from taking notice of it and discovering that it really does exist on the network
              TelvarenConnectionParameters tmpCP = new TelvarenConnectionParameters( "telvaren-cio-micro://127.0.0.1", null, "" );
              ITelvarenSystemTypeInformation ti = _sysMgr.GetSystemType( tmpCP );

              // then, manufacture the IO Module that is configured on the Display
              si = new TelvarenSystemInformation( ti.DisplayStringToAddress( initialIOModuleAddress ), // ID can be set to a string (in TelvarenParseConnectionString format) for some protocols
                                              null,                                               // additional metadata that is useful to that system (like serial, etc.)
                                              "CIO-Micro",                                        // model
                                              string.Empty,                                       // serial
                                              string.Empty,                                       // current firmware version
                                              initialIOModuleAddress,                             // browse name
                                              initialIOModuleAddress,                             // display name
                                              string.Empty,                                       // description
                                              string.Empty,                                       // provided by
                                              ti );                                               // system type

              modules.Insert( 1, si );
              initialSelectedDevice = 1;
              _view.ConnectToIpAddressVisible = false;
              _view.IpAddressVisible = false;
            }
            else
            {
              UpdateViewForInvalidIndex();
            }
          }
          else
          {
            UpdateViewForInvalidIndex();
          }
        }

        // Now, loop over that list and find the corresponding 
        // list of Names and Images used to display in the
        // combo box
        for( int idx = 1; idx < modules.Count; idx++ )
        {
          // The bitmap is cloned so the warning overlay is drawn on a private copy and not on the
          // type's image. A magenta pixel at (0,0) is taken as the transparency key for the whole
          // image.
          Bitmap typeImage = (Bitmap)modules[idx].TypeInformation.GetSystemBitmap( new TelvarenVector2( 16, 16 ) ).Clone();
          if( typeImage.GetPixel( 0, 0 ).ToArgb() == Color.Magenta.ToArgb() )
          {
            typeImage.MakeTransparent( Color.Magenta );
          }

          if( ShouldShowWarning( modules[idx] ) )
          {
            // Draw the warning icon over the IO Module icon
            using( Graphics g = Graphics.FromImage( typeImage ) )
            {
              // The warning icon is drawn into the bottom-right corner. With a 16x16 base and a
              // 16x16 icon, the rectangle is (0,0,16,16) and the icon covers the whole image.
              g.DrawImage( _warningIcon, new Rectangle( typeImage.Width - _warningIcon.Width,
                                                        typeImage.Height - _warningIcon.Height,
                                                        _warningIcon.Width,
                                                        _warningIcon.Height ) );
            }
          }
          typeImages.Add( typeImage );

          displayNames.Add( modules[idx].DisplayName );

          string master = GetMaster( modules[idx] );
          if( master.Length > 0 )
          {
            // An owner that is this sensor, by host name or by the address used to reach it, is
            // blanked. Only foreign owners appear in the list's owner column.
            if( master.Equals( InSight.Sensor.HostName ) || master.Equals( InSight.RemoteIPAddressString ) )
            {
              master = string.Empty;
            }
          }
          masters.Add( master );
        }
        _moduleList = modules.ToArray();
        // Items must be set before the selected index so the index refers to the new list. -1
        // leaves nothing selected.
        _view.SetConnectToItems( displayNames.ToArray(), masters.ToArray(), typeImages.ToArray() );
        _view.ConnectToSelectedItemIndex = initialSelectedDevice;
      }
      finally
      {
        _view.ShowWaitCursor = false;
      }
    }

    private void UpdateViewForInvalidIndex()
    {
      _view.IpAddressVisible          = false;
      _view.CurrentIPAddress          = string.Empty;
      _view.SerialNumber              = string.Empty;
      _view.FirmwareVersion           = string.Empty;
      _view.ConnectToIpAddressVisible = false;
      _view.FirmwareUpdateEnabled     = false;
      _view.SetNetworkEnabled         = false;
    }

    /// <summary>
    /// Discovers all the IO Modules on the network that are 
    /// the correct type for the connected sensor and are not
    /// currently bound to another sensor (on a local subnet).
    /// </summary>
    /// <returns>List of valid IO Modules</returns>
    private ITelvarenSystemInformation[] GetIoModules( out List<ITelvarenSystemInformation> remainingModules )
    {
      remainingModules = new List<ITelvarenSystemInformation> ();

      if( InSight == null )
      {
        return Arrays<ITelvarenSystemInformation>.Empty;
      }

      List<ITelvarenSystemInformation> infos = new List<ITelvarenSystemInformation>();

      // Find IO Modules of the proper type (CIOMicro or CIOMicroCC)
      if( InSight.LocalIPAddress == null ||
          IsOnSameSubnet( InSight.RemoteIPAddress, InSight.LocalIPAddress ) )
      {
        // Identify all IO Modules on the network that are unclaimed
        _sysDetect.RefreshDetectedSystems();
        // This blocks the UI thread for three seconds so discovery replies can arrive before
        // GetDetectedSystems reads them. The wait cursor set by InitializeIoModuleList covers this
        // pause.
        Thread.Sleep( 3000 );

        foreach( ITelvarenSystemInformation sysInfo in _sysDetect.GetDetectedSystems() )
        {
          if( GetIoModuleType( sysInfo.Model ) == Subject.ActiveIOModule )
          {
            infos.Add( sysInfo );
          }
          else
          {
            remainingModules.Add (sysInfo);
          }
        }
      }
      else
      {
        // Do an FFI to have the sensor query across subnets
        int rc = InSight.GetInternalIsp().EvMessageHandler.SendEvCommand( "FindLocalDevices(1024)" );
        if( rc == 0 )
        {
          string response = InSight.GetInternalIsp().EvMessageHandler.LastResponse;
          if( response != null )
          {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml( response );
            XmlNodeList nodes = doc.SelectNodes( "Devices/Device" );
            foreach( XmlNode node in nodes )
            {
              XmlElement model = node.SelectSingleNode( "Model" ) as XmlElement;
              if( model != null )
              {
                XmlElement name = node.SelectSingleNode( "Name" ) as XmlElement;
                XmlElement ip = node.SelectSingleNode( "IPAddress" ) as XmlElement;
                XmlElement serial = node.SelectSingleNode( "Serial" ) as XmlElement;
                XmlElement version = node.SelectSingleNode( "Version" ) as XmlElement;

                // A Device node missing any of Name, IPAddress, Serial or Version is skipped
                // silently.
                if( name != null
                  && ip != null
                  && serial != null
                  && version != null )
                {
                  TelvarenConnectionParameters tmpCP = new TelvarenConnectionParameters( "telvaren-cio-micro://127.0.0.1", null, "" );
                  ITelvarenSystemTypeInformation ti = _sysMgr.GetSystemType( tmpCP );
                  ITelvarenSystemInformation i = new TelvarenSystemInformation( ti.DisplayStringToAddress( ip.InnerText ),   // ID can be set to a string (in TelvarenParseConnectionString format) for some protocols
                     null,                                 // additional metadata that is useful to that system (like serial, etc.)
                     model.InnerText,                      // model
                     serial.InnerText,                     // serial
                     version.InnerText,                    // current firmware version
                     name.InnerText,                       // browse name
                     name.InnerText,                       // display name
                     string.Empty,                         // description
                     string.Empty,                         // provided by
                     ti );                                 // system type

                  if( GetIoModuleType( model.InnerText ) == Subject.ActiveIOModule )
                  {
                    infos.Add( i );
                  }
                  else
                  {
                    remainingModules.Add( i );
                  }
                }
              }
            }
          }
        }
      }
      // Modules without warnings sort first, then by name ignoring case. Only matching-type
      // modules are sorted; remainingModules keeps discovery order.
      infos.Sort( new ModuleListSorter( this ) );

      return infos.ToArray();
    }

    /// <summary>
    /// Converts a string model type to a SolmetorIOModule
    /// </summary>
    /// <param name="model">model string to convert</param>
    /// <returns>SolmetorIOModule for the model provided, or SolmetorIOModule.CIO_None 
    /// if the model does not correspond to a valid IO Module</returns>
    private SolmetorIOModule GetIoModuleType( string model )
    {
      if( model != null )
      {
        // ToLower uses the current culture. Both dash and underscore spellings of each model are
        // accepted.
        switch (model.ToLower())
        {
          case "cio-micro":
          case "cio_micro":
            return SolmetorIOModule.CIO_Micro;

          case "cio-micro-cc":
          case "cio_micro_cc":
            return SolmetorIOModule.CIO_Micro_CC;

          default:
            break;
        }
      }
      return SolmetorIOModule.CIO_None;
    }

    /// <summary>
    /// Determines if the provided ITelvarenSystemInformation matches the one on the subject
    /// and should show a warning icon in the list
    /// </summary>
    private bool ShouldShowWarning( ITelvarenSystemInformation sysInfo )
    {
      // A module is flagged when it is off the sensor's subnet or bound to another host. Modules
      // whose settings are not Ethernet count as on-subnet.
      return !IsOnSameSubnet( sysInfo ) || IsOwned( sysInfo );
    }

    /// <summary>
    /// Determines if the provided ITelvarenSystemInformation is owned by another host
    /// </summary>
    private bool IsOwned( ITelvarenSystemInformation sysInfo )
    {
      string master = GetMaster( sysInfo );
      if( master.Length > 0 )
      {
        if( !master.Equals( InSight.Sensor.HostName ) && !master.Equals( InSight.RemoteIPAddressString ) )
        {
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Determines if the ITelvarenSystemInformation matches the one on the subject
    /// </summary>
    private bool IsOnSameSubnet( ITelvarenSystemInformation sysInfo )
    {
      if( sysInfo.ConnectionSettings is TelvarenEthernetSettings )
      {
        // The sensor's active mask is the DHCP one when DHCP is on, otherwise the static one.
        IPAddress netMask = ( Subject.NetworkSettings.DhcpEnabled ) ? Subject.NetworkSettings.DhcpSubnetMask : Subject.NetworkSettings.StaticSubnetMask;
        TelvarenEthernetSettings sensorSettings = (TelvarenEthernetSettings)sysInfo.ConnectionSettings;

        if( netMask == null
         || sensorSettings.IpAddress == null
         || !IsOnSameSubnet( IPAddress.Parse( sensorSettings.IpAddress ), InSight.RemoteIPAddress, netMask )
         || !netMask.ToString().Equals( sensorSettings.SubMask ) )
        {
          return false;
        }
      }
      return true;
    }

    /// <summary>
    /// Determines if the provided IP address is on the same subnet as the subject
    /// </summary>
    private bool IsOnSameSubnet( IPAddress remoteIP )
    {
      IPAddress netMask = ( Subject.NetworkSettings.DhcpEnabled ) ? Subject.NetworkSettings.DhcpSubnetMask : Subject.NetworkSettings.StaticSubnetMask;
      return netMask != null && IsOnSameSubnet( remoteIP, InSight.RemoteIPAddress, netMask );
    }

    /// <summary>
    /// Gets the host name of the master of an IO module
    /// </summary>
    /// <param name="sysInfo">the <see cref="ITelvarenSystemInformation"/> of the IO module</param>
    /// <returns>"" if not bound, else Hostname of bound master</returns>
    private static string GetMaster( ITelvarenSystemInformation sysInfo )
    {
      if( sysInfo is TelvarenCogNamerSystemInformation )
      {
        // An owner is only known for CogNamer-discovered entries. Manufactured and sensor-reported
        // entries always report an empty owner.
        return ( (TelvarenCogNamerSystemInformation)sysInfo ).GetDeviceSpecificAttributeString( 64 );
      }
      return string.Empty;
    }

    /// <summary>
    /// Determines if two IP addresses are on the same subnet using the local adapters subnet masks.
    /// </summary>
    /// <param name="remoteIP">The IP address of the sensor to test.</param>
    /// <param name="localIP">The IP address of a local network adapter
    /// defining a particular subnet</param>
    private bool IsOnSameSubnet( IPAddress remoteIP, IPAddress localIP )
    {
      return IsOnSameSubnet( remoteIP, localIP, GetNetMaskForAdapter( localIP ) );
    }

    /// <summary>
    /// Determines if two IP addresses are on the same subnet.
    /// </summary>
    /// <param name="remoteIP">IP address of one device on the subnet.</param>
    /// <param name="localIP">IP address of some other device on the subnet.</param>
    /// <param name="netMask">An IPv4 mask representing the network of the devices</param>
    /// <returns>If the localIP and remoteIP IP addresses are on the same subnet
    /// based on the provided subnet mask, true.</returns>
    /// <remarks>Results are undefined if IP addresses are not in the same network.</remarks>
    private bool IsOnSameSubnet( IPAddress remoteIP, IPAddress localIP, IPAddress netMask )
    {
      int remoteIPAsInt = BitConverter.ToInt32( remoteIP.GetAddressBytes(), 0 );
      int localIPAsInt = BitConverter.ToInt32( localIP.GetAddressBytes(), 0 );
      int subnetMaskAsInt = BitConverter.ToInt32( netMask.GetAddressBytes(), 0 );

      return ( remoteIPAsInt & subnetMaskAsInt ) == ( localIPAsInt & subnetMaskAsInt );
    }

    /// <summary>
    /// Gets the subnet mask for the network that supports the
    /// given IP address.
    /// </summary>
    /// <remarks>If there are multiple network adapters on the sub
    /// net that support the given IP address, the first matching
    /// network adapter is used.</remarks>
    /// <param name="adapter">The IP address of a local network
    /// adapter.</param>
    /// <returns>The subnet mask for the supporting network. If no
    /// network adapter matches the given IP address, then an
    /// <c>IPAddress</c> reference using <c>None</c>.</returns>
    private IPAddress GetNetMaskForAdapter( IPAddress adapter )
    {
      NetworkInterface[] netAdapters = NetworkInterface.GetAllNetworkInterfaces();
      foreach( NetworkInterface na in netAdapters )
      {
        if( na.Supports( NetworkInterfaceComponent.IPv4 ) )
        {
          foreach( UnicastIPAddressInformation info in na.GetIPProperties().UnicastAddresses )
          {
            if( info.Address.Equals( adapter ) )
            {
              // The first adapter holding this exact address decides the mask.
              return info.IPv4Mask;
            }
          }
        }
      }
      // none found, return an IPv4Mask of none
      return IPAddress.None;
    }
    #endregion // IO Module List Initializer

    /// <summary>
    /// Does everything that the base class does, plus lists the discovered IO modules
    /// and hides all the network settings if selectedModule is CIOMicro, CIOMicroCC or IPAddress
    /// </summary>
    /// <param name="selectedModule"></param>
    public override void OnSelectedModuleChanged( SolmetorIOModule selectedModule )
    {
      // Set the visibility of the control
      // CIOMicro, ethernetRS485 and CIOMicroCC use the ethernet settings
      bool showEthernet = ( selectedModule == SolmetorIOModule.CIO_Micro
                         || selectedModule == SolmetorIOModule.WAGO_750_341
                         || selectedModule == SolmetorIOModule.CIO_Micro_CC );

      // CIOMicro and CIOMicroCC show the serial number only
      bool serialVisible = ( selectedModule == SolmetorIOModule.CIO_Micro
                          || selectedModule == SolmetorIOModule.CIO_Micro_CC );

      // CIOMicro and CIOMicroCC show the firmware version only
      bool firmwareVisible = ( selectedModule == SolmetorIOModule.CIO_Micro
                            || selectedModule == SolmetorIOModule.CIO_Micro_CC );

      // CIOMicro and CIOMicroCC show the device address drop-down only
      bool connectToVisible = ( selectedModule == SolmetorIOModule.CIO_Micro || selectedModule == SolmetorIOModule.CIO_Micro_CC );

      // Everything except for CIOMicro, CIOMicroCC and ConnectToIpAddress shows the IP address box
      bool ipAddressTextVisible = !(connectToVisible) && showEthernet;

      _view.CurrentIPAddressVisible = connectToVisible && showEthernet;
      _view.FirmwareVersionVisible  = firmwareVisible;
      _view.SerialNumberVisible     = serialVisible;
      _view.ConnectToVisible        = connectToVisible;
      _view.IpAddressVisible        = ipAddressTextVisible;
      _view.EthernetIOAddressError  = string.Empty;
      _view.EthernetIOUpdateRateError = string.Empty;
      _view.SelectedDeviceError     = string.Empty;

      // The IP textbox for connect-to mode is hidden whenever the drop-down itself is not shown.
      if( !showEthernet || !connectToVisible )
      {
        _view.ConnectToIpAddressVisible = false;
      }

      // Find any existing IO modules of the type desired (CIOMicro or CIOMicroCC)
      // and fill out the combo box on the dialog
      if( connectToVisible )
      {
        // Rebuilding the list runs discovery and can take several seconds.
        InitializeIoModuleList();
      }
      // Otherwise, reset to an IP address
      else
      {
        IPAddress ip;

        if( IPAddress.TryParse( Subject.EthernetIOAddress, out ip ) )
        {
          _view.IpAddress = ip;
        }
      }

      // The base handler runs after the view is rearranged. Validation comes last so it sees the
      // final visibility flags.
      base.OnSelectedModuleChanged( selectedModule );
      ValidateConfiguration();
    }

    /// <summary>
    /// Checks to see if the selected IO Module is to be obtained by
    /// resolution, and does so if there
    /// </summary>
    public void OnConnectToSelectionChanged( int index )
    {
      // This can sometimes be called before we have our list ready 
      if( _moduleList == null )
      {
        return;
      }

      IPAddress ip = null;

      // Index 0 maps to null, which means the user wants to type an IP address.
      ITelvarenSystemInformation sysInfo = _moduleList[index];

      // Display the IP Address textbox when the "Static IP Address" option is selected
      if( sysInfo == null )
      {
        _view.ConnectToIpAddressVisible = true;
        _view.SelectedDeviceError = null;
        OnConnectToIPAddressChanged( _view.ConnectToIpAddress );
        return;
      }

      // Null ConnectionSettings means the entry is not yet resolved. The async resolve completes
      // in OnConnectToResolveCompleted, which calls back into this method with _resolvedSystem
      // set.
      if( sysInfo.ConnectionSettings != null )
      {
        _resolvedSystem = sysInfo;
      }
      else
      {
        // A resolve is skipped when the same name, ignoring case, is already resolved. This stops
        // the callback from starting another resolve in a loop.
        if( _resolvedSystem == null || !_resolvedSystem.BrowseName.Equals( sysInfo.BrowseName, StringComparison.CurrentCultureIgnoreCase ) )
        {
          _resolvedSystem = null;
          _resolveMethod = _sysDetect.BeginResolveSystem( sysInfo.Address );
          _resolveMethod.Completed += OnConnectToResolveCompleted;
          _resolveMethod.Start();
        }
      }

      TelvarenEthernetSettings networkSettings = null;
      if( _resolvedSystem != null && _resolvedSystem.ConnectionSettings is TelvarenEthernetSettings )
      {
        networkSettings = _resolvedSystem.ConnectionSettings as TelvarenEthernetSettings;
      
        if( !IsOnSameSubnet( _resolvedSystem ) )
        {
          _view.SelectedDeviceError = InSightDisplay.IoModuleNotOnSubnet;
        }
        else if( IsOwned( _resolvedSystem ) )
        {
          _view.SelectedDeviceError = string.Format( InSightDisplay.IoModuleAlreadyOwned, GetMaster( _resolvedSystem ) );
        }
        else
        {
          _view.SelectedDeviceError = null;
        }
      }

      // If we resolved this already, fill in the settings for the additional info and set flags
      if( networkSettings != null )
      {
        IPAddress.TryParse( networkSettings.IpAddress, out ip );
        _view.CurrentIPAddress = ip == null ? string.Empty : ip.ToString();
        _view.SerialNumber = _resolvedSystem.SerialNumber;
        _view.FirmwareVersion = _resolvedSystem.SoftwareVersion;
        _view.ConnectToIpAddressVisible = false;
        _view.FirmwareUpdateEnabled = true;
        _view.SetNetworkEnabled = true;
      }
      // Otherwise, clear out anything we assumed/guessed in the UI, and keep it in flux till we know more
      else
      {
        _view.CurrentIPAddress = string.Empty;
        _view.SerialNumber = string.Empty;
        _view.FirmwareVersion = string.Empty;
        _view.ConnectToIpAddressVisible = false;
        _view.FirmwareUpdateEnabled = false;
        _view.SetNetworkEnabled = false;
        // While unresolved, no error is shown, so an unresolved name still validates as long as an
        // index is selected.
        _view.SelectedDeviceError = null;
      }

      // And update our subject with the new settings
      Subject.EthernetIOAddress = sysInfo.BrowseName;
      ValidateConfiguration();
    }

    /// <summary>
    /// Does everything that the base class does and udates both the "current" IP address
    /// field and the error message
    /// </summary>
    /// <param name="ip">the new IP address</param>
    public void OnConnectToIPAddressChanged( IPAddress ip )
    {
      string firmware = string.Empty;
      string serialNumber = string.Empty;
      string status = string.Empty;
      if( ip != null )
      {
        // If we already have a resolved system, see if it's the device they typed
        // and if so, display the proper info
        if( _resolvedSystem != null )
        {
          TelvarenEthernetSettings networkSettings = _resolvedSystem.ConnectionSettings as TelvarenEthernetSettings;
          // Cached details are reused only if the resolved module's address equals the typed one.
          // Otherwise the cache is dropped and a new resolve starts.
          if( networkSettings != null && networkSettings.IpAddress.Equals( ip.ToString() ) )
          {
            firmware = _resolvedSystem.SoftwareVersion;
            serialNumber = _resolvedSystem.SerialNumber;
            _view.FirmwareUpdateEnabled = true;
            _view.SetNetworkEnabled = true;
            if( !IsOnSameSubnet( _resolvedSystem ) )
            {
              status = InSightDisplay.IoModuleNotOnSubnet;
            }
            else if( IsOwned( _resolvedSystem ) )
            {
              status = string.Format( InSightDisplay.IoModuleAlreadyOwned, GetMaster( _resolvedSystem ) );
            }
          }
          else
          {
            _resolvedSystem = null;
          }
        }

        // If we still have no resolved system, go out and find one
        if( _resolvedSystem == null )
        {
          // This uses the same scheme prefix as the placeholder connection parameters.
          _resolveMethod = _sysDetect.BeginResolveSystem( "telvaren-cio-micro://" + ip.ToString() );
          _resolveMethod.Completed += OnConnectToResolveCompleted;
          _resolveMethod.Start();
          _view.FirmwareUpdateEnabled = false;
          _view.SetNetworkEnabled = false;

          if( !IsOnSameSubnet( ip ) )
          {
            status = InSightDisplay.IoModuleNotOnSubnet;
          }
        }

        // The base handler may set its own address error.
        base.OnEthernetIOAddressChanged( ip.ToString() );

        // Make sure we don't overwrite the warning from the base class
        if( _view.EthernetIOAddressError == null || _view.EthernetIOAddressError == string.Empty )
        {
          _view.EthernetIOAddressError = status;
        }

        ValidateConfiguration();
      }
      else
      {
        _view.FirmwareUpdateEnabled = false;
        _view.SetNetworkEnabled = false;
      }

      _view.CurrentIPAddress = ip == null ? string.Empty : ip.ToString();
      _view.SerialNumber = serialNumber;
      _view.FirmwareVersion = firmware;
    }

    /// <summary>
    /// Does everything that the base class does and udates both the "current" IP address
    /// field and the error message
    /// </summary>
    /// <param name="address">the new IP address or NAME</param>
    public override void OnEthernetIOAddressChanged( string address )
    {
      // Make sure we don't do this if we're a CIO Micro
      if( _view.IpAddressVisible || _view.ConnectToIpAddressVisible )
      {
        base.OnEthernetIOAddressChanged( address );

        IPAddress ipAddress = null;
        IPAddress.TryParse( address, out ipAddress );
        // The subnet warning is added only when the base validation left the error exactly empty
        // and the text parsed as an IP.
        if( _view.EthernetIOAddressError == string.Empty
         && ipAddress != null
         && !IsOnSameSubnet( ipAddress ) )
        {
          _view.EthernetIOAddressError = InSightDisplay.IoModuleNotOnSubnet;
        }

        _view.CurrentIPAddress = address;
        ValidateConfiguration();
      }
    }

    /// <summary>
    /// Completion handler for async resolution of IO Modules
    /// </summary>
    private void OnConnectToResolveCompleted( object sender, TelvarenCompletedEventArgs e )
    {
      ITelvarenSystemInformation sysInfo = e.Result as ITelvarenSystemInformation;

      if( sysInfo != null )
      {
        // If we expected this to be an IP address, see if they're the same
        if( _view.ConnectToSelectedItemIndex < 1 )
        {
          // If they are, update the UI
          TelvarenEthernetSettings networkSettings = sysInfo.ConnectionSettings as TelvarenEthernetSettings;
          // A result is applied only if it still matches what is typed or selected now. Results
          // from earlier, superseded resolves are ignored.
          if( networkSettings != null && _view.ConnectToIpAddress != null && networkSettings.IpAddress.Equals( _view.ConnectToIpAddress.ToString() ) )
          {
            _resolvedSystem = sysInfo;
            OnConnectToSelectionChanged( 0 );
          }
        }
        // If it was NOT the expected IP, see if it is the expected Name
        else
        {
          if( sysInfo.BrowseName.Equals( _moduleList[_view.ConnectToSelectedItemIndex].BrowseName, StringComparison.CurrentCultureIgnoreCase ) )
          {
            _resolvedSystem = sysInfo;
            OnConnectToSelectionChanged( _view.ConnectToSelectedItemIndex );
          }
        }
      }
    }

    /// <summary>
    /// Creates a device for the resolved IO module
    /// </summary>
    public void OnUpdateFirmware()
    {
      if( _resolvedSystem != null )
      {
        ISolmetorDevice dev = new SolmetorTelvarenDevice( _sysMgr, _resolvedSystem );
      }
    }

    /// <summary>
    /// Launches the Network setup dialog for the resolved IO module
    /// and applies the new settings
    /// </summary>
    public void OnChangeIPSettings()
    {
      if( _resolvedSystem != null )
      {
        using( IoModuleConfigureNetworkDialog dlg = new IoModuleConfigureNetworkDialog() )
        {
          // The resolved settings are copied so the dialog edits a separate object.
          // _resolvedSystem keeps its old values until the list is rebuilt.
          _newSettings = new TelvarenEthernetSettings( _resolvedSystem.ConnectionSettings as TelvarenEthernetSettings );
          dlg.Subject = _newSettings;

          if( DialogResult.OK == dlg.ShowDialog() )
          {
            _newSettings.HostName = dlg.HostName;
            _newSettings.IpAddress = dlg.IPAddress.ToString();
            _newSettings.SubMask = dlg.SubnetMask.ToString();
            // A missing gateway or DNS server is sent as 0.0.0.0.
            _newSettings.Gateway = ( dlg.DefaultGateway != null ) ? dlg.DefaultGateway.ToString() : "0.0.0.0";
            _newSettings.PrimaryDNS = ( dlg.DnsServer != null ) ? dlg.DnsServer.ToString() : "0.0.0.0";
            _newSettings.Dhcp = dlg.DhcpChecked;
            _newSettings.DomainName = dlg.DomainName;

            // Send the message
            TelvarenConnectionParameters cParms = new TelvarenConnectionParameters( _resolvedSystem.Address, "admin", null );
            ITelvarenSystemChangeEthernetSettingsService changeService = _sysMgr.Connect( cParms, typeof( ITelvarenSystemChangeEthernetSettingsService ) ) as ITelvarenSystemChangeEthernetSettingsService;
            ITelvarenAsyncMethod asyncMethod = changeService.BeginChange( _newSettings );
            TelvarenProgressThread progressThread = new TelvarenProgressThread( asyncMethod );
            using( ProgressDialog dlg2 = new ProgressDialog( progressThread ) )
            {
              dlg2.ShowDialog( _view as IWin32Window );
              // An empty error message, or a null result, is reported as success.
              if( ( progressThread.Result != null ) && ( progressThread.Result.ErrorMessage != string.Empty ) )
              {
                SolmetorMessageBox.Show( progressThread.Result.ErrorMessage, InSightDisplay.ErrorCaption, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error );
              }
              else
              {
                SolmetorMessageBox.Show( InSightDisplay.AddSensors_SetNetworkSuccess, InSightDisplay.MessageBoxMessageTitle, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Information );
                // In typed-IP mode the subject keeps the user's static address. Otherwise it
                // follows the module's new host name.
                if( ! _view.ConnectToIpAddressVisible )
                {
                  // If the connect-to is the static ip, the user can only configure the static ip in the sensor itself disregarding any change on the network settings of IO module
                  Subject.EthernetIOAddress = _newSettings.HostName;
                }
              }
            }
            // The cache is cleared and the list rebuilt because the module's address or name may
            // have changed.
            _resolvedSystem = null;
            InitializeIoModuleList();
          }
        }
      }
    }
    #endregion // methods

    class ModuleListSorter : Comparer< ITelvarenSystemInformation >
    {
      private readonly IoModuleConfigureController _controller;

      public ModuleListSorter( IoModuleConfigureController controller )
      {
        _controller = controller;
      }

      /// <summary>
      /// The comparer calls ShouldShowWarning on each compare, so subnet and owner checks run
      /// repeatedly during a sort.
      /// </summary>
      public override int Compare( ITelvarenSystemInformation x, ITelvarenSystemInformation y )
      {
        bool xBad = _controller.ShouldShowWarning( x );
        bool yBad = _controller.ShouldShowWarning( y );
        if( xBad && ! yBad )
        {
          return 1;
        }
        else if( !xBad && yBad )
        {
          return -1;
        }
        else
        {
          return x.BrowseName.ToLower().CompareTo( y.BrowseName.ToLower() );
        }
      }

    }
  }
}
