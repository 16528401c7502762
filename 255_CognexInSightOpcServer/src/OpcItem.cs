using System;
using System.Diagnostics;
using System.Globalization;

using Cognex.InSight.Opc.Server.Resources;
using System.Runtime.CompilerServices;

namespace Cognex.InSight.Opc.Server
{
  /// <summary>
  /// Description of OpcItem.
  /// </summary>
  internal class OpcItem : IItem, IItemConfiguration
  {
    #region Constructors

    internal OpcItem(int handle, string name, OpcTag.DataType type, object initialValue, 
      OpcQuality quality, OpcAccessRights rights, OpcTag.Type tagType)
    {
      if (_ItemSwitch.TraceVerbose)
        Trace.WriteLine("[" + DateTime.Now.ToLongTimeString() + "] Creating item: "
          + name + " " + quality, _TraceCategory);

      _AccessRights = rights;
      _ItemName = name;
      _Quality = quality;
      _Type = type;
      _TagType = tagType;
      _Value = initialValue;
      _Handle = handle;
      _CellName = "??";
      
    } // OpcItem

    internal OpcItem()
    {
      _ItemName = string.Empty;
      _Type = OpcTag.DataType.Invalid;
      _Quality = OpcQuality.Bad;
    }

    #endregion Constructors

    #region Events

    /// <summary>
    /// Notification of a pending asynchronous write. This is fired when a channel mode 
    /// write notify message is received from the wintech npwiomgr module. 
    /// </summary>
    public event EventHandler WriteRequested;

    #endregion

    #region IOpcTag Members

    /// <summary>
    /// Compare two tags for equality.
    /// </summary>
    /// <param name="item">object to compare</param>
    /// <returns>true if this and the passed parameter are equal</returns>
    public override bool Equals(object item)
    {
      // The added resiliency of checking the type automatically
      // yields false on obj == null
      OpcItem comparisonItem = item as OpcItem;
      // A null or non-OpcItem argument is never equal.
      if (comparisonItem == null) return false;

      // Remaining comparisons
      return
        Handle == comparisonItem.Handle &&
        Name == comparisonItem.Name &&
        Quality == comparisonItem.Quality &&
        (Value == null ? null : Value.ToString()) == (comparisonItem.Value == null ? null : comparisonItem.Value.ToString());
    }

    /// <summary>
    /// For all intents and purposes, the tag handle is a useful hash of this tag.
    /// </summary>
    public override int GetHashCode()
    {
      // The handle is the hash, while Equals also compares name, quality and value. Items that are
      // equal therefore share a hash, as Equals requires.
      return Handle;
    }

    public IOpcClient Owner
    {
      get { return _Owner; }
      set { _Owner = value; }
    }

    public int Handle
    {
      get
      {
        return _Handle;
      }
    }

    /// <summary>
    /// This items quality
    /// </summary>
    public OpcQuality Quality
    {
      get
      {
        return _Quality;
      }
      set
      {
        _Quality = value;
      }
    }

    /// <summary>
    /// True if this tag supports Write operations (write only or read write)
    /// </summary>
    public bool Writable
    {
      get
      {
        // Write is a bit flag, so read-write counts as writable.
        return (Access & OpcAccessRights.Write) == OpcAccessRights.Write;
      }
    }

    /// <summary>
    /// Events such at trigger or online/offline that ought to be written back in
    /// idle state.
    /// </summary>
    public OpcTag.Type TagType
    {
      get
      {
        return _TagType;
      }
    }

    /// <summary>
    /// Flag to allow us to specify whether the tag has been explicitly
    /// marked as refreshed.
    /// </summary>
    public bool Refreshed
    {
      get
      {
        return _Refreshed;
      }
      set
      {
        _Refreshed = value;
      }
    }

    public bool Update(string cellName, OpcQuality quality, string valueAsString)
    {
      // Only lock if we need to change the CellName
      if (cellName != CellName)
      {
        // Only the CellName change takes the lock. The value comparison below is done unlocked.
        lock (this)
        {
          CellName = cellName;
        }
      }

      // Update the Value and Quality
      object newValue = StringToValue(valueAsString);

      // Unlike native mode writes, there are NO spurious updates from regular camera activity,
      // so don't do more work if no work is really needs be done.
      return !newValue.Equals(Value) || Quality != quality ? UpdateTag(newValue, quality) : false;
    } // Update

    /// <summary>
    /// StringToValue can throw FormatException for Float or Integer types when the text does not
    /// parse.
    /// </summary>
    public bool Update(OpcQuality quality, string valueAsString)
    {
      object newValue = StringToValue(valueAsString);

      // Unlike native mode writes, there are NO spurious updates from regular camera activity,
      // so don't do more work if no work is really needs be done.
      return !newValue.Equals(Value) || Quality != quality ? UpdateTag(newValue, quality) : false;
    } // Update

    /// <summary>
    /// Update the quality, but not the name or value of the tag
    /// </summary>
    /// <param name="quality"></param>
    public bool Update(OpcQuality quality)
    {
      // Minimal update
      if (Quality == quality) return false;

      // Update the quality, leaving the value alone
      return UpdateTag(_Value, quality);
    } // Update

    /// <summary>
    /// Update the value & quality and notify the library.
    /// </summary>
    /// <param name="newValue"></param>
    /// <param name="quality"></param>
    private bool UpdateTag(object newValue, OpcQuality quality)
    {
      // Value and Quality change together under the lock, but the library call runs outside it.
      lock (this)
      {
        Value = newValue;
        Quality = quality;
      }

      // Now notify the tag update listeners.
      bool success =_IWinTech.UpdateTag(this);
      if (_ItemSwitch.TraceError && success == false)
        Trace.WriteLine("[" + DateTime.Now.ToLongTimeString() + "] Library failed to accept update", _TraceCategory);

      return success;
    } // UpdateTagCall

    public IWinTech WinTechNotification
    {
      set
      {
        _IWinTech = value;
      }
    }

    /// <summary>
    /// Associated name of result
    /// </summary>
    public string CellName
    {
      get
      {
        return _CellName;
      }
      set
      {
        _CellName = value;
      }
    }

    /// <summary>
    /// WinTech requests WriteNotify(). We use it with the firing of an event
    /// which allows interested object to listen and take action.
    /// This particular event is really an InSight device Online set, SaveasJobname set or LivemodeSet.
    /// InSight Method for both channel and native.
    /// </summary>
    /// <param name="newValue"></param>
    /// <param name="asyncHandle"></param>
    /// <returns></returns>
    public int WriteNotify(object newValue, int asyncHandle)
    {
      // Shim to unambiguous WriteNotify interface. 
      if (WriteRequested != null) WriteRequested(this, null);

      // The write is always acknowledged with 0 whether or not anyone handles it.
      return 0;
    }

    /// <summary>
    /// Get/set the name of the tag
    /// </summary>
    public string Name
    {
      get
      {
        return _ItemName;
      }
      set
      {
        _ItemName = value;
      }
    }

    public object Value
    {
      get
      {
        return _Value;
      }

      set
      {
        _Value = value;
      }
    }

    public OpcAccessRights Access
    {
      get
      {
        return _AccessRights;
      }
      set
      {
        _AccessRights = value;
      }
    }

    public OpcTag.DataType DataType
    {
      get
      {
        return _Type;
      }
      set
      {
        _Type = value;
      }
    }

    /// <summary>
    /// Value setter convenience method.
    /// </summary>
    public string ValueAsString
    {
      set
      {
        _Value = StringToValue(value);
      }
    }
    #endregion

    #region IItemConfiguration Permformance

    /// <summary>
    /// Give the name, data type, quality and value of this tag.
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {
      if (Value == null) return Name + " " + DataType.ToString() + " " + Quality.ToString() + " null";
      return Name + " " + DataType.ToString() + " " + Quality.ToString() + " " + Value.ToString();
    }

    #endregion

    #region Private methods

    /// <summary>
    /// Convert a string value to the appropriate value given the 
    /// internal data type. (eg. "0" with Boolean returns false. "1" with boolean
    /// yields true).
    /// </summary>
    /// <param name="itemValue">InSight retrieved value to the documented string interpretation.</param>
    /// <returns>Value as determined by item data type
    /// </returns>
    private object StringToValue(string itemValue)
    {
      switch (_Type)
      {
        case OpcTag.DataType.String:
          // The contract for update is make sure valueAsString contains the valid value
          // for the item.Type.
          return itemValue;
        case OpcTag.DataType.Float:
          // Invariant culture is used so that a decimal point from the camera parses the same on
          // any locale.
          return Convert.ToSingle(itemValue, CultureInfo.InvariantCulture);
        case OpcTag.DataType.Integer:
          return Convert.ToInt32(itemValue, CultureInfo.InvariantCulture);
        case OpcTag.DataType.Boolean:
          // Only "0" maps to false. Any other text, including an empty one, reads as true.
          return itemValue == "0" ? false : true;
        default:
          if (_ItemSwitch.TraceError)
            Trace.WriteLine("[" + DateTime.Now.ToLongTimeString() + "] StringToValue invalid type "
              + _Type, _TraceCategory);
          return itemValue;
      }
    } // StringToValue

    #endregion Private methods

    #region Private members

    private static readonly TraceSwitch _ItemSwitch = new TraceSwitch("OpcItem", "Trace Level");

    /// <summary>
    /// The channel mode or native mode client object that 'owns' this item.
    /// </summary>
    private IOpcClient _Owner;

    /// <summary>
    /// Is this tag refreshed during an acquisition process.
    /// </summary>
    private bool _Refreshed;

    /// <summary>
    /// The unique symbolic name of this tag.
    /// </summary>
    private string _ItemName;

    /// <summary>
    /// The quality of this tag.
    /// </summary>
    private OpcQuality _Quality;

    /// <summary>
    /// The access rights of this tag.
    /// </summary>
    private OpcAccessRights _AccessRights;

    /// <summary>
    /// What cell is this tag associated with.
    /// </summary>
    private string _CellName;

    /// <summary>
    /// The value of this tag.
    /// </summary>
    private object _Value;
    
    /// <summary>
    /// The handle to the tag is retrieved from WinTech.
    /// </summary>
    private readonly int _Handle;

    /// <summary>
    /// Which tags are of what type.
    /// </summary>
    private readonly OpcTag.Type _TagType;

    /// <summary>
    /// This tags data type.
    /// </summary>
    private OpcTag.DataType _Type;

    private IWinTech _IWinTech;
    #endregion

    // for _ItemSwitch
    const string _TraceCategory = "OpcItem";
  }

  /// <summary>
  /// Arguments to notify object listeners of the activity of items.. used for
  /// WriteNotify (item updating from WinTech toward the item) and UpdateNotify
  /// (InSightServer to WinTech). 
  /// </summary>
  internal class ItemEventArgs : EventArgs
  {
    /// <summary>
    /// The type determines the handler that will ultimately process
    /// the item event.
    /// </summary>
    private readonly ItemEvent _Type;

    /// <summary>
    /// Which item is this
    /// </summary>
    private readonly OpcItem _Item;

    /// <summary>
    /// Constructor for ItemEventArgs.
    /// </summary>
    /// <param name="item">OPC item being acted upon.</param>
    /// <param name="type">ItemEvent type</param>
    public ItemEventArgs(OpcItem item, ItemEvent type)
    {
      _Item = item;
      _Type = type;
    }

    /// <summary>
    /// Accessor for the item
    /// </summary>
    public OpcItem Item
    {
      get { return _Item; }
    }

    public ItemEvent Type
    {
      get { return _Type; }
    }
  }
}
