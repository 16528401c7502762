using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
namespace Cognex.VisionPro.ColorMatch
{
  //
  // CogSimpleColorItem
  //

  /// <summary>
  /// Class of color value item. It has Selected property to indicate whether it might be used in a 
  /// collection for color match.
  /// </summary>
  [Serializable]
  [CogDocSummary("Class of color value item. It has Selected property to indicate whether it might be used in a " +
                 "collection for color match.")]
  public class CogSimpleColorItem : CogSimpleColor
  {
    private System.Boolean selected;
    
    //Flag Names
    /// <summary>
    /// The Flag ID used to indicate whether this CogSimpleColorItem is selected 
    /// for color match. Flag name is selected.
    /// </summary>
    public const long SfSelected = 1L << 5;

    //Start flag for derived classes
    protected const long SfNextSf = 1L << 6;

    
    /// <summary>
    /// Serialization constructor.
    /// </summary>
    /// <param name="info">A SerializationInfo filled with serialized object data for the CogSimpleColorItem object</param>
    /// <param name="ctxt">The source of the serialization steam for this CogSimpleColorItem object</param>
    [CogDocSummary("Serialization constructor.")]
    protected CogSimpleColorItem (System.Runtime.Serialization.SerializationInfo info,System.Runtime.Serialization.StreamingContext ctxt) : 
            base (info, ctxt)
    {}

    /// <summary>
    /// Construct a deep copy of the supplied CogSimpleColorItem object.
    /// </summary>
    /// <param name="other">The CogSimpleColorItem object to be copied. May not be NULL.</param>
    /// <exception cref="ArgumentNullException">If <paramref name="other"/> is NULL.  </exception>
    [CogDocParam("other", "The CogSimpleColorItem object to be copied. May not be NULL.")]
    [CogDocSummary("Construct a deep copy of the supplied CogSimpleColorItem object.")]
    [CogDocException("T:System.ArgumentNullException", "If <paramref name=\"other\"/> is NULL.")]
    public CogSimpleColorItem (CogSimpleColorItem other) : base(other)
    {
      // Selection is copied along with the color planes the base copies, so a cloned item keeps
      // its on/off state. The field is set directly, so no Changed event fires on the new object.
      selected = other.selected;
    }

    /// <summary>
    /// Constructs a SimpleColorItem object using the supplied color space and plane values.
    /// Sets slection to be true.
    /// </summary>
    /// <param name="space">The color space for the new object.</param>
    /// <param name="plane0">  The value for the first color plane.</param>
    /// <param name="plane1">  The value for the second color plane.</param>
    /// <param name="plane2">  The value for the third color plane.</param>
    [CogDocSummary("Constructs a SimpleColorItem object using the supplied color space and plane values. " +
                   "Sets slection to be true."),
    CogDocParam("space", "The color space for the new object."),
    CogDocParam("plane0", "The value for the first color plane."),
    CogDocParam("plane1", "The value for the second color plane."),
    CogDocParam("plane2", "The value for the third color plane."),
    ]
    public CogSimpleColorItem(CogImageColorSpaceConstants space, double plane0, double plane1, double plane2) 
        : base(space, plane0, plane1, plane2)
    {
      // New items start selected, so they count in GetSelectedCount and take part in a match until
      // someone switches them off.
      selected = true;
    }

    /// <summary>
    /// Construct a CogSimpleColorItem object with the specified color space.
    /// Sets each color plane value to be 0, and sets selection to be true.
    /// </summary>
    /// <param name="colorSpaceValue">The color space for the new object.</param>
    [CogDocSummary("Construct a CogSimpleColorItem object with the specified color space. Sets each color plane value " +
                   "to be 0, and sets selection to be true."),
    CogDocParam("colorSpaceValue", "The color space for the new object.")]
    public CogSimpleColorItem(CogImageColorSpaceConstants colorSpaceValue) : base(colorSpaceValue)
    {
      // Selected by default, the same as the plane-value constructor.
      selected = true;
    }

    /// <summary>
    /// Gets/sets the selection property for this CogSimpleColorItem.
    /// </summary>
    [CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes."),
    CogDocSummary("Gets/sets the selection property for this CogSimpleColorItem."),
    CogDocValue("This read/write property of type Boolean is used to indicate whether this "+
    "object is selected for running."),
    CogFilterThreshold(CogFilterThresholdConstants.NovicePlus)]
    public System.Boolean Selected
    {
      // U1 marshals the Boolean as a single byte for unmanaged callers, not as a four-byte BOOL.
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        return(this.selected);
      }

      // Keeps the setter's byte layout the same as the getter's.
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        // Changed fires only on a real change, so setting the current value again raises no event.
        if (this.selected != value)
        {
          this.selected = value;
          // The flag tells listeners which property changed. Derived classes must start their own
          // flags at SfNextSf so they do not collide with SfSelected.
          OnChanged(SfSelected);
        }
      }
    }

    /// <summary>
    /// A derived item that does not override Clone would be cloned as a plain CogSimpleColorItem
    /// and lose its own type.
    /// </summary>
    protected override System.Object Clone()
    {
      return(new CogSimpleColorItem(this));
    }

  }

  //
  // CogSimpleColorCollection
  //
  /// <summary>
  /// Class of collection of CogSimpleColorItem. 
  /// </summary>
  [Serializable]
  [CogDocSummary("Class of collection of CogSimpleColorItem. ")]
  public class CogSimpleColorCollection : CogSerializableCollectionBase
  {

    protected CogSimpleColorCollection(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt):base(info, ctxt)     {
    }

    /// <summary>
    /// Constructs a deep copy of the supplied CogSimpleColorCollection object.
    /// </summary>
    /// <param name="other">The CogSimpleColorCollection object to be copied. May not be NULL.</param>
    /// <exception cref="ArgumentNullException">If <paramref name="other"/> is NULL.  </exception>
    [CogDocSummary("Constructs a deep copy of the supplied CogSimpleColorCollection object."),
    CogDocParam("other", "The CogSimpleColorCollection object to be copied. May not be NULL."),
    CogDocException("T:System.ArgumentNullException", "If <paramref name=\"other\"/> is NULL.")]
    public CogSimpleColorCollection(CogSimpleColorCollection other) : base(other)
    {}

    /// <summary>
    /// Constructs a default CogSimpleColorCollection object.
    /// </summary>
    [CogDocSummary("Constructs a default CogSimpleColorCollection object.")]
    public CogSimpleColorCollection()
    {}

    /// <summary>
    /// Returns an enumerator that can iterate through the CogSimpleColorCollection's elements.
    /// </summary>
    /// <returns>An IEnumerator that can be used to iterate through the CogSimpleColorCollection's objects.</returns>
    [CogDocReturns("An IEnumerator that can be used to iterate through the CogSimpleColorCollection's objects."),
    CogDocSummary("Returns an enumerator that can iterate through the CogSimpleColorCollection's elements.")]
    public System.Collections.IEnumerator GetEnumerator()
    {
      // Enumerates the stored objects as plain objects, so callers must cast each one to
      // CogSimpleColorItem.
      return InnerList.GetEnumerator();
    }

    /// <summary>
    /// Determines the index of a specific CogSimpleColorItem in the CogSimpleColorCollection.
    /// </summary>
    /// <param name="value">The CogSimpleColorItem to locate in the CogSimpleColorCollection.</param>
    /// <returns>Zero-based index of value if found in the collection; otherwise -1.</returns>
    [CogDocSummary("Determines the index of a specific CogSimpleColorItem in the CogSimpleColorCollection."),
    CogDocReturns("Zero-based index of value if found in the collection; otherwise -1."),
    CogDocParam("value", "The CogSimpleColorItem to locate in the CogSimpleColorCollection.")]
    public System.Int32 IndexOf(CogSimpleColorItem value)
    {
      return ((IList)this).IndexOf(value);
    }

    /// <summary>
    /// Determines whether the CogSimpleColorCollection contains a specific CogSimpleColorItem.
    /// </summary>
    /// <param name="value">The CogSimpleColorItem to locate in the CogSimpleColorCollection.</param>
    /// <returns>True if the CogSimpleColorCollection contains value; otherwise, false.</returns>
    [CogDocReturns("True if the CogSimpleColorCollection contains value; otherwise, false."),
    CogDocSummary("Determines whether the CogSimpleColorCollection contains a specific CogSimpleColorItem."),
    CogDocParam("value", "The CogSimpleColorItem to locate in the CogSimpleColorCollection.")]
    [return:MarshalAs(UnmanagedType.U1)]
    public System.Boolean Contains(CogSimpleColorItem value)
    {
      return ((IList)this).Contains(value);
    }

    /// <summary>
    /// Gets/sets the CogSimpleColorItem at the specific index in the CogSimpleColorCollection.
    /// </summary>
    /// <param name="index">The zero-based index to specify a location in the CogSimpleColorCollection.</param>
    /// <exception cref="System.IndexOutOfRangeException">If <paramref name="index"/> is not a valid index in 
    /// the CogSimpleColorCollection.</exception>
    /// <exception cref="ArgumentNullException">If you attempt to set it to a NULL value. </exception>
    [CogDocParam("index", "The zero-based index to specify a location in the CogSimpleColorCollection."),
    CogFilterThreshold(CogFilterThresholdConstants.NovicePlus),
    CogDocSummary("Gets/sets the CogSimpleColorItem at the specific index in the CogSimpleColorCollection."),
    CogDocException("T:System.IndexOutOfRangeException", "If <paramref name=\"index\"/> is not a valid index in "+
    "the CogSimpleColorCollection."),
    CogDocException("T:System.ArgumentNullException", "If you attempt to set it to a NULL value."),
    CogDocParam("value", "The new value to set the CogSimpleColorItem in the CogSimpleColorCollection.")]
    public new CogSimpleColorItem this[int index]
    {
      // The 'as' cast yields null instead of throwing if a stored object is not a
      // CogSimpleColorItem. An index out of range still throws from the base list.
      get { return ((IList)this)[index] as CogSimpleColorItem; }
      set 
      {  if (value == null) { throw new ArgumentNullException("value"); }
         // Writing back the item already stored at this index is skipped, so the base list is
         // written only when the item actually changes.
         if ((((IList)this)[index] as CogSimpleColorItem) != value)
         {
             ((IList)this)[index] = value;
         }
      }
    }

    /// <summary>
    /// Adds an item to the CogSimpleColorCollection.
    /// </summary>
    /// <param name="value">The CogSimpleColorItem to add to the CogSimpleColorCollection.</param>
    /// <returns>The index of the added CogSimpleColorItem stored in the CogSimpleColorCollection. </returns>
    /// <exception cref="System.ArgumentNullException">If <paramref name="value"/> is NULL.</exception>
    [CogDocSummary("Adds an item to the CogSimpleColorCollection."),
    CogDocParam("value", "The CogSimpleColorItem to add to the CogSimpleColorCollection."),
    CogDocException("T:System.ArgumentNullException", "If <paramref name=\"value\"/> is NULL.")]
    public System.Int32 Add(CogSimpleColorItem value)
    {
      // Null is rejected here, and again in the setter and Insert, so the collection holds no null
      // items. GetSelectedCount depends on this, since it reads Selected on every item without
      // checking.
      if (value == null) { throw new ArgumentNullException("value"); }
      // Returns the zero-based index where the item landed, which is the old Count when appending.
      return(((IList)this).Add(value));
    }

    /// <summary>
    /// Insert an item to the CogSimpleColorCollection at the specified position.
    /// </summary>
    /// <param name="index">The zero-based index at which value should be inserted. </param>
    /// <param name="value">The CogSimpleColorItem to insert into the CogSimpleColorCollection.</param>
    [CogDocException("T:System.ArgumentOutOfRangeException", "If <paramref name=\"index\"/> is  not a valid index in " +
    "the CogSimpleColorCollection."),
    CogDocSummary("Insert an item to the CogSimpleColorCollection at the specified position."),
    CogDocParam("value", "The CogSimpleColorItem to insert into the CogSimpleColorCollection."),
    CogDocParam("index", "The zero-based index at which value should be inserted."),
    CogDocException("T:System.ArgumentNullException", "If <paramref name=\"value\"/> is NULL.")]
    public void Insert(int index, CogSimpleColorItem value)
    {
      // Same no-null rule as Add. An index outside 0..Count is rejected by the base list.
      if (value == null) { throw new ArgumentNullException("value"); }
      ((IList)this).Insert(index, value);
    }

    /// <summary>
    /// Removes the first occurrence of a specific CogSimpleColorItem from the CogSimpleColorCollection.
    /// </summary>
    /// <param name="value">The CogSimpleColorItem to remove from the CogSimpleColorCollection.</param>
    [CogDocException("T:System.ArgumentNullException", "If <paramref name=\"value\"/> is NULL."),
    CogDocSummary("Removes the first occurrence of a specific CogSimpleColorItem from the CogSimpleColorCollection."),
    CogDocParam("value", "The CogSimpleColorItem to remove from the CogSimpleColorCollection.")]
    public void Remove(CogSimpleColorItem value)
    {
      // Rejects null before the base list is searched.
      if (value == null) { throw new ArgumentNullException("value"); }
      ((IList)this).Remove(value);
    }

    /// <summary>
    ///  Gets the total number of CogSimpleColorItem items selected in the CogSimpleColorCollection.
    /// </summary>
    /// <returns> The number of CogSimpleColorItem items selected in the CogSimpleColorCollection.</returns>
    [CogDocReturns("The number of CogSimpleColorItem items selected in the CogSimpleColorCollection."),
    CogDocSummary("Gets the total number of CogSimpleColorItem items selected in the CogSimpleColorCollection.")]
    public System.Int32 GetSelectedCount()
    {
      // An empty collection returns 0. An item counts only while its Selected is true, for example
      // 3 items with 2 selected returns 2.
      int totalSelected = 0;
      int itemIndex;
      for (itemIndex = 0; itemIndex < Count; itemIndex++)
      {
        // Each item is read through the typed indexer. A null or non-item entry here would end in
        // a NullReferenceException.
        if(this[itemIndex].Selected)
          totalSelected += 1;
      }

      return totalSelected;
    }
    
    /// <summary>
    /// A derived collection must override this, or its clones come back as the base collection
    /// type.
    /// </summary>
    protected override System.Object Clone ()
	{
		return(new CogSimpleColorCollection(this));
	}
  }
}
