using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Diagnostics;
using System.Runtime.Remoting.Messaging;

using Cognex.InSight.Opc.Server.Resources;

namespace Cognex.InSight.Opc.Server
{
  /// <summary>
  /// Owns the channel mode client and, once a writable tag is configured, a native mode client,
  /// together with the tag set they share. LoadConfig must run before Connect, State or Disconnect,
  /// since those use the channel client without a null check.
  /// </summary>
  internal class OpcInSightServer : IDisposable
  {
#region Constructors

    /// <summary>
    /// Create the InSight instance
    /// </summary>
    /// <param name="name">The name given to this server instance</param>
    /// <param name="winTech">Which OPC library are we integrated with</param>
    /// <param name="eventLog">The event log object shared by
    /// all InSightOpcServer objects.</param>
    public OpcInSightServer(string name, IWinTech winTech, OpcEventLog eventLog)
    {
      _Name = name;
      _WinTech = winTech;
      _EventLog = eventLog;
      _Items = new OpcItemSet(_WinTech);
    }

    #endregion Constructors

    #region Public methods

    /// <summary>
    /// Kick off a connection to the InSight device. Client will attempt
    /// periodically to reconnect if connection is lost for any reason.
    /// </summary>
    public void Connect()
    {
      // Create and initialize Channel Mode communication client
      _OpcClient.Connect();
      // The handler is attached after Connect returns, so any state change raised during Connect
      // itself does not reach this server.
      _OpcClient.StateChanged += opcServer_ClientStateChangedEventHandler;

      // If Native mode is configured, make sure it is started
      // too.
      if (_NativeClient != null)
      {
        _NativeClient.Connect();
        // Both clients share one handler, which tells them apart by reference against _OpcClient.
        _NativeClient.StateChanged += opcServer_ClientStateChangedEventHandler;
      }
    }

    /// <summary>
    /// Stop the client
    /// </summary>
    public void Disconnect()
    {
      // Set for the whole teardown so the state handler does not restart the native client when
      // the channel client reports ConnectionClosed.
      _mDisconnecting = true;

      // The finally clears the flag even if a client throws while disconnecting, so later drops
      // are handled again.
      try
      {
        _OpcClient.Disconnect();
        _OpcClient.StateChanged -= opcServer_ClientStateChangedEventHandler;

        if (_NativeClient != null)
        {
          _NativeClient.Disconnect();
          _NativeClient.StateChanged -= opcServer_ClientStateChangedEventHandler;
        }
      }
      finally
      {
        _mDisconnecting = false;
      }
    }

    /// <summary>
    /// Clean up the InSight object resources.
    /// </summary>
    public void Dispose()
    {
      // Remove any items that haven't already been removed.
      ArrayList tags = new ArrayList(_Items);
      // A copy is enumerated because RemoveTag removes from _Items, and removing from the
      // ArrayList while walking it would break its enumerator.
      foreach (IItem tag in tags) RemoveTag(tag);

      // Destory the channel mode client
      if (_OpcClient != null)
      {
        _OpcClient.Dispose();
        // Nulling the clients lets LoadConfig later tell that it has to build a new channel
        // client.
        _OpcClient = null;
      }

      // Destory the native mode client if it was created
      if (_NativeClient != null)
      {
        _NativeClient.Dispose();
        _NativeClient = null;
      }
    }

    /// <summary>
    /// The name given to this server instance
    /// </summary>
    public string Name
    {
      get
      {
        return _Name;
      }
    }

    /// <summary>
    /// Get the state of the underlying clients.
    /// </summary>
    public OpcClientState State
    {
      // This whole server is only considered connected
      // if all communication channels are connected.

      get
      {
        // Native state wins only when the channel is established and the native client is not. For
        // example, channel established with native closed reports closed.
        OpcClientState state = _OpcClient.State;

        if (state == OpcClientState.ConnectionEstablished &&
            _NativeClient != null && _NativeClient.State != OpcClientState.ConnectionEstablished)
          state = _NativeClient.State;

        return state;
      }
    }

    /// <summary>
    /// When the configuration changes, any OPC tags that have changed should
    /// be notified to the OPC server client(s). Make sure to notify both if
    /// we have access to both channel mode and native mode.
    /// </summary>
    ///
    public void LoadConfig(OpcInSightConfig config)
    {
      // Set only when a tag is created or its data type changes. Removals alone never trigger
      // SendUpdate.
      bool anyChanges = false;
      // Captured before Disconnect, because running state is lost once the client is torn down.
      bool willReconnect = false;

      // The top level configuration must not have changed names (OPC address space)
      // When we initialize, the caller passes us the name at the highest
      // level of the structure, but this must match the tag names given
      // in the loaded configuration file.
      if (config.Name != _Name) throw new ArgumentException("Configuration name mismatch");

      // Tag configuration change scenario 1. Version 1 & 2 server.
      // Creating a new InSight Channel & OPC-enabled InSight object.
      if (_OpcClient == null)
        _OpcClient = new OpcChannelClient(_Name, new InSightConnection(config), _Items, new OpcParser());

      // Tag configuration change scenario 2. Version 1 & 2 server.
      // The inSight object connection to the Channel it is supposed
      // to be connected to has changed (Loading a configuration file
      // registered for a different InSight object)
      //
      // Note: This is unusual since a broken InSight object is often replaced
      // with a new vision sensor camera device.
      else if (_OpcClient.Connection.DnsName != config.DnsName ||
          (!config.UseDNS && !Object.Equals(_OpcClient.Connection.IPAddress, config.IPAddress)) ||
          _OpcClient.Connection.Username != config.Username ||
          _OpcClient.Connection.Password != config.Password ||
          _OpcClient.Connection.Port != config.Port ||
          _OpcClient.Connection.UseDNS != config.UseDNS)
      {
        // The IP address is compared only when UseDNS is false, because the DNS name alone then
        // identifies the device.
        willReconnect = _OpcClient.IsRunning;

        // Shutdown the existing channel mode object
        // and close the ports.
        Disconnect();
        // Dispose removes every tag and nulls both clients, so the native client is rebuilt below
        // when a writable tag needs it.
        Dispose();

        // Remove all of the internal tags for the original log on
        ArrayList tags = new ArrayList(_Items);
        // Normally finds nothing, since Dispose has already removed every tag.
        foreach (IItem tag in tags) RemoveTag(tag);

        // Create a new Channel Mode object 
        _OpcClient = new OpcChannelClient(_Name, new InSightConnection(config), _Items, new OpcParser());
      }

      // The tagsConfigured are the OPC tags that have been configured in this configuration - only. We
      // enumerate all the tagsConfigured actually stored in the OPC server and see which of those have
      // changed or are now missing.
      Hashtable tagsConfigured = new Hashtable();
      foreach (OpcTagConfig opcTagConfig in config.Tags)
      {
        // Duplicate names in config.Tags overwrite each other here, so the last entry wins in the
        // removal pass below.
        tagsConfigured[opcTagConfig.Name] = opcTagConfig;

        // If we haven't configured and OPC tag with this name -OR- this OPC tag has not been configured with the
        // same mode, then start from scratch, get rid of the old one and configure a new tag. Changing the tag
        // mode requires recreating the tag.
        if (_Items[opcTagConfig.Name] == null || opcTagConfig.Writable != _Items[opcTagConfig.Name].Writable)
        {
          // Remove any pre-existing tag, it doesn't have a matching configuration
          if (_Items[opcTagConfig.Name] != null) { RemoveTag(_Items[opcTagConfig.Name]); }

          //  make the new OPC tag
          object initialValue = opcTagConfig.Value;
          // The library sees the full name, config name plus delimiter plus tag name, while _Items
          // keys on the short tag name.
          string fullname = config.Name + OpcTag.TagDelimiter + opcTagConfig.Name;
          // New tags start as BadOutOfService until a client connection state change raises their
          // quality.
          int handle = _WinTech.CreateTag(fullname, initialValue, OpcQuality.BadOutOfService, opcTagConfig.Writable);
          if (_ServerSwitch.TraceInfo)
            Trace.WriteLine("[" + DateTime.Now.ToLongTimeString() + "] handle " + handle + "->" + opcTagConfig.Name, _TraceCategory);
          // A handle of -1 means the library refused the tag, so no item is created and anyChanges
          // stays false.
          if (handle != -1)
          {
            // Set the type using tag config indirection.
            IItem newItem;
            try
            {
              newItem = _Items.Create(handle, opcTagConfig.Name, opcTagConfig.DataType, initialValue, opcTagConfig.Access,
                OpcQuality.BadOutOfService, _OpcClient);
            }
            catch
            {
              _WinTech.RemoveTag(handle);
              throw;
            }
            // ItemAdded runs before the null check below, so handlers can receive a null item.
            if (ItemAdded != null) ItemAdded(this, new ServerItemEventArgs(newItem));

            anyChanges = true;

            if (newItem == null && _ServerSwitch.TraceWarning)
              Trace.WriteLine("[" + DateTime.Now.ToLongTimeString() + "] Failed to create internal tag " + opcTagConfig.Name, _TraceCategory);

            // Only a writable tag brings the native client into being. After a rebuild it uses the
            // config name instead of _Name, which match because of the check above.
            if (opcTagConfig.Writable && _NativeClient == null)
            {
              _NativeClient = new OpcNativeClient(config.Name, new InSightConnection(config), _Items);
            }
          }
          else
            if (_ServerSwitch.TraceError)
          {
            Trace.WriteLine("[" + DateTime.Now.ToLongTimeString() + "] CreateTag Failed: " + opcTagConfig.Name, _TraceCategory);
          }
        }
        else
        {
          // We already have this OPC tag, and it has the same mode. Maybe the user changed it's data type in 
          // tag config. If so, update it.
          IItem opcTag = _Items[opcTagConfig.Name];
          // Only the data type is reconciled. A changed initial value alone does not update an
          // existing tag.
          if (opcTag.DataType != opcTagConfig.DataType)
          {
            // Change underlying type
            opcTag.DataType = opcTagConfig.DataType;

            // Send it to server with a bad quality.
            opcTag.Update(OpcQuality.BadOutOfService, opcTagConfig.ValueAsString);

            anyChanges = true;

          } // Data types don't match

        } // Existing tag with configured mode & tagname

      } // Each configured tag

      // Enumerate all of the OPC tags the server knows about. Peruse each, looking for 
      // the ones we originally configured. For those no longer configured, remove them.
      ArrayList itemsInServer = new ArrayList(_Items);
      // Any tag missing from the new config is dropped, including every tag when the config lists
      // none.
      foreach (IItem opcTag in itemsInServer)
      {
        // This OPC tag is not in the current configuration file. Remove.
        if (tagsConfigured[opcTag.Name] == null) RemoveTag(opcTag);

      } // Each OPC tag in the Server

      // If we shutdown the client method for inSight configuration reasons, 
      // then start it up again.
      if (willReconnect)
      {
        // The early return skips SendUpdate because the reconnect starts the client over.
        Connect();
        return;
      }

      // If any changes occurred that result in a new tag added to WinTech library (OPC SDK), 
      // send an Update() message to clients. If we're connected, execute the SendUpdate() method. 
      // We can reach the SendUpdate() RPC, but if we're NOT connected, the SendUpdate() method 
      // on the InSightChannel object will not return. (blocked)
      // Removing a tag is fine - and this code takes care of that. SendUpdate does not see 
      // changes because tags are not auto removed in the Update() method.

      // Fix 8971 crash - Ensure we can Send by calling the Simple IsConnected prop
      // rather than using the existing connection check.
      //
      if (anyChanges && _OpcClient.IsConnected)
      {
        // Guarded by IsConnected because SendUpdate blocks when the camera is not connected.
        _OpcClient.SendUpdate();
        _OpcClient.SendUpdateJobStatus();
      }

    } // LoadConfig

    /// <summary>
    /// When a tag is to be removed, we must first release any
    /// resources taken by WinTech/DA.
    /// </summary>
    private void RemoveTag(IItem tag)
    {
      // Fix 3790. Call Update with a bad quality rather than the last good value.
      // Prior to this change, this block was executed AFTER the Remove method below.
      if (ItemRemoved != null) ItemRemoved(this, new ServerItemEventArgs(tag));
      // Listeners are notified first, then the tag is published as BadOutOfService before its
      // handle is released, so OPC clients never keep the last good value.
      tag.Update(OpcQuality.BadOutOfService);

      _Items.Remove(tag);
      // The library handle is released last, after the tag has left _Items and no longer resolves
      // by handle.
      _WinTech.RemoveTag(tag.Handle);

    } // RemoveTag

    /// <summary>
    /// Handle the write request from the DA client.
    /// Directing the request to the native mode client
    /// if it has been configured.
    /// </summary>
    /// <param name="handle"></param>
    /// <param name="newValue"></param>
    /// <returns></returns>
    public int WriteInSightTag(int handle, object newValue)
    {
      // Without a native client, every write is refused with this code.
      int result = OpcNativeClient.InSightWriteNotAvailable;

      // Is there a native mode connection?
      if (_NativeClient != null) result = _NativeClient.WriteInSightTag(handle, newValue);

      return result;
    } // WriteInSightTag

    // Whenever any client we are associated with changes state
    // re-assign the quality for all our tags and call update

    private void opcServer_ClientStateChangedEventHandler(object sender, ClientStateChangedEventArgs e)
    {
      try
      {
        // Update Log as necessary (@ and D&E only)
        IOpcClient client = (IOpcClient)sender;

        // Fix 5373 - set the quality to Generic Good only if we
        // don't have 'extra' info on why we are good, like we are in Simulation Mode.
        if (e.State == OpcClientState.ConnectionEstablished)
        {
          // We get this message on connect and on disconnect.
          // Update any Quality to reflect the current state
          // of the connection to the camera. First get a reference
          // to the client other than the one that is currently chiming in
          OpcBaseClient refClient = object.ReferenceEquals(sender, _OpcClient) ?
                 (_NativeClient as OpcBaseClient) : (_OpcClient as OpcBaseClient);

          // Update all tags that are configured for this mode.
          if (refClient != null && refClient.IsConnected)
          {
            // Tags owned by the other client are raised to good only when that client is also
            // connected. ConfigurationError is kept as a sticky marker.
            foreach (IItem item in refClient.Items)
            {
              if (item.Quality != OpcQuality.ConfigurationError)
                item.Update(OpcQuality.Good);
            }
          }
        }
        else if (e.State == OpcClientState.ConnectionClosed &&
          !_mDisconnecting &&
          object.ReferenceEquals(sender, _OpcClient) &&
          _NativeClient != null &&
          _NativeClient.IsConnected)

          // Bug 3551. Under specific circumstances, the native client stops
          // trying to reconnect during a general network outage originated by a
          // channel client disconnect message. In such circumstances, we were
          // not reconnecting when the channel client reconnects. Fix 3551 addresses
          // this. A regression test for Fix 3551 is described in Ticket 3551
          // zip.
          // 1) client connect to camera.
          // 2) disable network port on camera @ gui
          // 3) reenable network port on camera @gui
          // 4) close server.
          // 5) unplug network cable
          // 6) start server
          // 7) plug network cable
          // 8) let connecions run for 1+ minute
          // 9) plug in network cable
          // <-- no OPC events, but channel mode connection is restablished,
          //  but native mode is not. This fix will service this specific case.
          {
            // Restarting the native client after an unplanned channel drop keeps it reconnecting
            // alongside the channel client.
            _NativeClient.Disconnect();
            _NativeClient.Connect();
          }

        // Every state change is logged and forwarded, whichever branch ran above.
        _EventLog.AddItem(client.Identifier, e.State);
        if (StateChanged != null)
          StateChanged(this, new ServerToInSightStateChangedEventArgs(e.State, client.Identifier, client.Name));

      }
      catch (Exception)
      {
        throw;
      }

    } // opcServer_ClientStateChangedEventHander

    #endregion

    #region Private member data

    private static readonly TraceSwitch _ServerSwitch = new TraceSwitch("OpcInSightServer", "Trace Level");

    private const string _TraceCategory = "OpcInSightServer";

    private readonly IWinTech _WinTech; // Which OPC library we are attached too
    private OpcChannelClient _OpcClient;  // Only one channel instance
    private OpcNativeClient _NativeClient; // Only one native instance
    private readonly OpcItemSet _Items;   // Collection of tags
    private readonly OpcEventLog _EventLog;  // System event log
    /// <summary>
    /// Public and writable, yet LoadConfig requires it to match the config name.
    /// </summary>
    public string _Name;
    private bool _mDisconnecting;

    #endregion

    #region Public events

    // Notification events for tag management. Clients are only allowed to
    // interact with tags created by the server. 
    public event ServerItemEventHandler ItemAdded;
    public event ServerItemEventHandler ItemRemoved;

    /// <summary>
    /// Fired whenever the state of the underlying communication channel changes.
    /// This event is used to notify the client application of the state of the
    /// server.
    /// </summary>
    public event OpcServer.ServerToInSightStateChangedEventHandler StateChanged;

    #endregion
  } // OpcInSightServer

    /// <summary>
    /// Arguments for an item event.
    /// </summary>
  internal class ServerItemEventArgs : EventArgs
  {
    #region Public methods

    /// <summary>
    /// Constructor (OpcItemEventArgs)
    /// </summary>
    public ServerItemEventArgs(IItem item)
    {
      mItem = item;
    }
    #endregion

    #region Public properties

    public IItem Item
    {
      get { return mItem; }
    }

    #endregion

    #region Private members

    private readonly IItem mItem;  // The item

    #endregion
  }

  /// <summary>
  /// The set of internal tags maintained bow by the server.
  /// </summary>
  internal class OpcItemSet : System.Collections.ICollection, IOpcItemSet, IOpcItemSetTest
  {
    #region Constructors

    /// <summary>
    /// OpcItemSet constructor. Creates an instance of a wrapper class
    /// for the tags being maintained by the server.
    /// </summary>
    /// <param name="iWinTech">Instance of WinTech</param>
    public OpcItemSet(IWinTech iWinTech)
    {
      _ItemCollection = new ArrayList();
      _IWinTech = iWinTech;
    }

    #endregion Constructors

    #region Public Methods

    /// <summary>
    /// Create an item and insert in the collection of tags managed by the instance of this object.
    /// </summary>
    /// <param name="handle">The numeric identifier assigned to the new item by WinTech</param>
    /// <param name="name">The symbolic name of this item</param>
    /// <param name="type">The data type of this item</param>
    /// <param name="initialValue">The first value of this item</param>
    /// <param name="access">Is this a read only item or a read write Item</param>
    /// <param name="initialQuality">The quality - technically initial at most only as
    /// it gets updated on a regular basis</param>
    /// <param name="owner">For items created using the WinTech library, we must know
    /// the client that originated this item's creation as this call is stimulated by
    /// both channel and native mode client objects.</param>
    /// <returns></returns>
    public IItem Create(int handle, string name, OpcTag.DataType type, object initialValue,
      OpcAccessRights access, OpcQuality initialQuality, IOpcClient owner)
    {
      // Derive the tag type from the tag name
      OpcTag.Type tagType;
      // The tag type follows the name alone, so any unlisted name is a cell. For example,
      // SaveJobAs writes as a job tag and AcquisitionCount as a trigger.
      switch (name)
      {
        case "Online":
          tagType = OpcTag.Type.Online;
          break;
        case "JobName":
          tagType = OpcTag.Type.JobName;
          break;
        case "LiveMode":
          tagType = OpcTag.Type.LiveMode;
          break;

        case "NativeOnline":
          tagType = OpcTag.Type.Online;
          break;
        case "DiscreteOnline":
          tagType = OpcTag.Type.Online;
          break;
        case "GuiOnline":
          tagType = OpcTag.Type.Online;
          break;

        case "TriggerEvent":
          tagType = OpcTag.Type.Trigger;
          break;
        case "SaveJobAs":
          tagType = OpcTag.Type.JobName;
          break;
        case "AcquisitionCount":
          // Set this pesky boolean to true. Used to determine whether
          // to take the slow path required to get a valid value 
          // for the AcquisitionCount internal cell.
          _AcquisitionCountIsConfigured = true;
          tagType = OpcTag.Type.Trigger;
          break;
        default:
          tagType = OpcTag.Type.Cell;
          break;
      }

      // Create a new OpcItem and insert into our list of tags managed
      // by this server.
      OpcItem newItem = new OpcItem(handle, name, type, initialValue, initialQuality, access, tagType);
      // This stores into a static field, so the last Create on any set decides the library for
      // every OpcItemSet.
      newItem.WinTechNotification = _IWinTech;
      newItem.Owner = owner;

      // Ensure this name and handle are unique
      if (this[name] != null) throw new OpcConfigException("Name already exists: " + name);
      // The item is built before these checks, but a rejected one is never added to the set.
      if (this[handle] != null) throw new OpcConfigException("Handle already exists: " + handle);

      // Sanity check - eliminate a common user error since we cannot validate
      // this from the UI as WinTech does not specify this as an invalid choice as an access type
      if (access == OpcAccessRights.Write) throw new OpcConfigException("Write only access is not supported: " + handle);

      // Write-only access is refused, so Writable items here are always read-write.
      if (_ItemCollectionSwitch.TraceInfo)
        Trace.WriteLine("[" + DateTime.Now.ToLongTimeString()
          + "] Add(newItem) " + newItem.ToString(), _TraceCategory);

      _ItemCollection.Add(newItem);
      return newItem;
    } // Create

    /// <summary>
    /// Remove an item previously created with Creat by providing the item interface
    /// </summary>
    /// <param name="item"></param>
    public void Remove(IItem item)
    {
      // Removal is matched by name, mirroring how Create sets the flag.
      if (item.Name == "AcquisitionCount")
        _AcquisitionCountIsConfigured = false;

      _ItemCollection.Remove(item);
    } // Remove

    #endregion

    #region Public Properties

    /// <summary>
    /// Count of items currently managed by this object.
    /// </summary>
    public int Count
    {
      get
      {
        return _ItemCollection.Count;
      }
    }
    
    /// <summary>
    /// Get a tag management object by handle optimized to interact
    /// with the calling interface of the WinTech library.
    /// </summary>
    public IItem this[int handle]
    {
      get
      {
        // Lookups scan linearly, so cost grows with the tag count and the first match wins.
        foreach (OpcItem item in _ItemCollection)
        {
          if (item.Handle == handle)
          {
            return item;
          }
        }

        return null;
      }
    }

    /// <summary>
    /// Get a tag management object by name optimized to interact
    /// with the calling interface of the WinTech library.
    /// </summary>
    public IItem this[string tag]
    {
      get
      {
        foreach (OpcItem item in _ItemCollection)
        {
          if (item.Name == tag)
          {
            return item;
          }
        }

        return null;
      }
    }

    public OpcQuality Quality
    {
      set
      {
        if (_ItemCollectionSwitch.TraceInfo)
          Trace.WriteLine("[" + DateTime.Now.ToLongTimeString() + "] Quality "
            + value.ToString(), _TraceCategory);

        foreach (OpcItem item in _ItemCollection)
        {
          if (_ItemCollectionSwitch.TraceVerbose)
            Trace.WriteLine("[" + DateTime.Now.ToLongTimeString() + "] Quality(item) "
              + item.ToString(), _TraceCategory);

          // Only update the items whose quality differs
          if (item.Quality != value) item.Update(value);
        } // Each item
      } // Server state

    } // Quality

/// <summary>
/// Update all tags of the online type with the given quality
/// </summary>
/// <param name="quality"></param>
    public void UpdateOnlineTypes(OpcQuality quality)
    {
      // Update each tag that has a type = IOpcTag.Online.ITEM_TYPE_ONLINE
      foreach (OpcItem item in _ItemCollection)
      {
        if (item.TagType == OpcTag.Type.Online)
        {
          item.Update(quality);
        } // if it is 'online'

      } // each tag

    } // UpdateOnlineTypes

    /// <summary>
    /// Update tags depending upon their type and the quality of the connection state of its
    /// parent client object.
    /// </summary>
    public void UpdateConnectBasedTypes()
    {
      foreach (OpcItem item in _ItemCollection)
      {
        // The acquisition count is only reported as uncertain here if it is not
        // already good.
        if (item.Name == "AcquisitionCount")
        {
          // AcquisitionCount is lowered to Uncertain only when it is not already Good, so a valid
          // count is not downgraded.
          if (item.Quality != OpcQuality.Good) item.Update(OpcQuality.Uncertain);
        }
        else if (item.Name == "SaveJobAs")
          item.Update(OpcQuality.Good);
        else
        if (item.TagType == OpcTag.Type.Trigger)
          item.Update(OpcQuality.Good);

      } // each tag
    } // UpdateConnectBasedTypes

    /// <summary>
    /// Mark all of the cell tags as not refreshed.
    /// </summary>
    public void MarkCellsAsNotUpdated()
    {
      foreach (OpcItem item in _ItemCollection)
        if (item.TagType == OpcTag.Type.Cell)
          item.Refreshed = false;
    } // MarkCellsAsNotUpdated

    /// <summary>
    /// Update each cell tag that has not been refreshed with the given quality.
    /// </summary>
    public void UpdateAllMarkedCells(OpcQuality quality)
    {
      foreach (OpcItem item in _ItemCollection)
        if (!item.Refreshed && item.TagType == OpcTag.Type.Cell)
          item.Update(quality);
    } // UpdateAllMarkedCells

    public bool AcquisitionCountIsConfigured
    {
      get { return _AcquisitionCountIsConfigured; }
    }

    public string LastException
    {
      get { return _LastException; }
    }
    /// <summary>
    /// Static counter shared by all sets and never incremented in the code shown.
    /// </summary>
    static int _NumberExceptions = 0;

    public int NumberExceptions
    {
      get { return _NumberExceptions; }
    }

    static readonly string _LastException = string.Empty;

    #endregion Public Properties

    #region IEnumerable Members

    public IEnumerator GetEnumerator()
    {
      return _ItemCollection.GetEnumerator();
    }

    #endregion IEnumerable Members

    #region Collection interface methods

    // ICollection
    public bool IsSynchronized
    {
      get { return _ItemCollection.IsSynchronized; }
    }
    public void CopyTo(System.Array array, int index)
    {
      _ItemCollection.CopyTo(array, index);
    }
    public object SyncRoot
    {
      get { return _ItemCollection.SyncRoot; }
    }

    #endregion

    #region Private members

    private readonly ArrayList _ItemCollection;
    private static IWinTech _IWinTech;
    private bool _AcquisitionCountIsConfigured;

    const string _TraceCategory = "OpcItems";
    private static readonly TraceSwitch _ItemCollectionSwitch = new TraceSwitch("OpcItems", "Trace Level");

    #endregion Private members

  } // OpcItemSet

}
