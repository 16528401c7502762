namespace Cognex.Designer.Scripting.Internal
{
  using Cognex.Designer.Core;
  using Cognex.Designer.Core.Internal;
  using Cognex.Designer.Core.ObjectModel.Internal;
  using System;
  using System.Runtime.Serialization;

  /// <summary>
  ///  An individual script reference in the scripting API.  Contains object's handle info,
  ///  line number, start position, and other which is used to connect reference to script.
  /// </summary>
  [DataContract(Name = "ScriptObjectReference")]
  public class ScriptObjectReference
  {
    private Handle handle;
    /// <summary>
    /// Backing fields for the serialized properties below. Handle and Usage are not data members.
    /// </summary>
    private string pOriginalName;
    private string pOriginalDataTypeId;
    private int pLineNumber;
    private int pStartIndex;
    private int pEndIndex;
    private SyntaxSegmentType pType;
    private bool pIsReadOnly;
    private SyntaxSegmentType pUsage;

    /// <summary>
    /// The handle that the scripting window is attached to.  As a result of setting the handle,
    /// disconnects the previous handle, if any.
    /// </summary>
    public Handle Handle
    {
      get
      {
        return this.handle;
      }
      // Always disconnects the previous handle before replacing it, so each assignment releases
      // the old connection.
      private set
      {
        if (this.handle != null)
        {
          this.handle.Disconnect();
        }

        this.handle = value;
      }
    }

    /// <summary>
    /// Order 1 makes the name deserialize first. Its setter rebuilds Handle, which is not
    /// serialized itself.
    /// </summary>
    [DataMember(Order = 1)]
    public string OriginalName
    {
      get
      {
        return pOriginalName;
      }
      set
      {
        pOriginalName = value;
        // Every assignment, including deserialization, creates a new proxy and disconnects the old
        // one.
        Handle = new HandleProxy(value);
      }
    }

    /// <summary>
    /// Not serialized. It is derived from OriginalDataTypeId, which is the stored form.
    /// </summary>
    public Type OriginalDataType
    {
      get
      {
        try
        {
          return SystemTypeResolver.TypeFromName(OriginalDataTypeId);
        }
        catch (Exception)
        {
          // An unresolvable type id yields the UnsupportedType placeholder instead of throwing.
          return typeof(UnsupportedType);
        }
      }
      set
      {
        OriginalDataTypeId = SystemTypeResolver.TypeToName(value);
      }
    }

    [DataMember(Order = 2)]
    public string OriginalDataTypeId
    {
      get
      {
        return pOriginalDataTypeId;
      }
      set
      {
        pOriginalDataTypeId = value;
      }
    }

    [DataMember(Order = 3)]
    public int LineNumber
    {
      get
      {
        return this.pLineNumber;
      }
      set
      {
        this.pLineNumber = value;
      }
    }

    [DataMember(Order = 4)]
    public int StartIndex
    {
      get
      {
        return this.pStartIndex;
      }
      set
      {
        this.pStartIndex = value;
      }
    }

    [DataMember(Order = 5)]
    public int EndIndex
    {
      get
      {
        return this.pEndIndex;
      }
      set
      {
        this.pEndIndex = value;
      }
    }

    [DataMember(Order = 6)]
    public SyntaxSegmentType Type
    {
      get
      {
        return pType;
      }
      set
      {
        pType = value;
      }
    }

    [DataMember(Order = 7)]
    public bool IsReadOnly
    {
      get
      {
        return pIsReadOnly;
      }
      set
      {
        pIsReadOnly = value;
      }
    }

    /// <summary>
    /// Indicates how the item refers to the Connected item.
    /// </summary>
    public SyntaxSegmentType Usage
    {
      get
      {
        return pUsage;
      }
      set
      {
        this.pUsage = value;
      }
    }

    /// <summary>
    /// Disconnect the reference from the handle object, so garbage collection can proceed on the object.
    /// </summary>
    public void Disconnect()
    {
      // Only proxy handles are disconnected. The handle field itself is left in place.
      HandleProxy h = this.Handle as HandleProxy;
      if (h != null)
      {
        h.Disconnect();
      }
    }
  }
}
