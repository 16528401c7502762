using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;

namespace Cognex.Telvaren.Data.Implementation
{
/// <summary>
/// Represents a ListTable of Items (It is also a Changed Event)
/// </summary>
[ComVisible(false)]
public class TelvarenListTable<ItemType> : TelvarenChangedEvent, IList<ItemType>, ITelvarenTable<ItemType>, ITelvarenTable
{
    /// <summary>
    /// Instantiates a new instance of the table
    /// </summary>
    public TelvarenListTable()
    {
        // These are the defaults used until the width and row height are set: width 100, rows 50.
        _formattedWidth = 100;
        _formattedRowHeight = 50;
        _items = new List<ItemType>();
    }

    /// <summary>
    /// Occurs when changed (Invalidates the OnChanged)
    /// </summary>
    protected override void OnChanged()
    {
        // Dropping the cached formatting makes the next read of Formatting rebuild it from the
        // current items and sizes.
        _formatting = null;
        base.OnChanged ();
    }

    #region IList<ItemType> Members

    /// <summary>
    /// Returns the index where the specified item is located
    /// </summary>
    /// <param name="item">The item to return the index of</param>
    /// <returns>The index where the item is located in this table</returns>
    public int IndexOf(ItemType item)
    {
        return _items.IndexOf(item);
    }

    /// <summary>
    /// Inserts a new item at a particular index of the table
    /// </summary>
    /// <param name="index">The index to insert an item into</param>
    /// <param name="item">The item to insert</param>
    public void Insert(int index, ItemType item)
    {
        _items.Insert(index, item);
        OnChanged();
    }

    /// <summary>
    /// Removes an item from a particular index of the table
    /// </summary>
    /// <param name="index">The index to remove</param>
    public void RemoveAt(int index)
    {
        _items.RemoveAt(index);
        OnChanged();
    }

    /// <summary>
    /// Gets or Sets an item at a particular index
    /// </summary>
    /// <param name="index">The index to look at / set</param>
    /// <returns>The ItemType specified</returns>
    public ItemType this[int index]
    {
        get
        {
            return _items[index];
        }
        set
        {
            // A replacement always raises a change, even when the same item is stored again.
            _items[index] = value;
            OnChanged();
        }
    }

    #endregion

    #region ICollection<ItemType> Members

    /// <summary>
    /// Returns the size of this table (the number of items in this collection)
    /// </summary>
    public int Count
    {
        get
        {
            return _items.Count;
        }
    }

    /// <summary>
    /// Clears this table and resets OnChanged
    /// </summary>
    public void Clear()
    {
        // An empty table raises no change when cleared.
        if (_items.Count > 0)
        {
            _items.Clear();
            OnChanged();
        }
    }

    /// <summary>
    /// Adds an ItemType to this collection
    /// </summary>
    /// <param name="item">The item to add</param>
    public void Add(ItemType item)
    {
        _items.Add(item);
        OnChanged();
    }

    /// <summary>
    /// Determines whether or not this collection contains the specified
    /// Item.
    /// </summary>
    /// <param name="item">The Item to check containment for</param>
    /// <returns>Whether this collection contains the Item or not</returns>
    public bool Contains(ItemType item)
    {
        return _items.Contains(item);
    }

    /// <summary>
    /// Copies this collection to the specified array with items beginning
    /// at the given array index.
    /// </summary>
    /// <param name="array">The array to copy this collection into</param>
    /// <param name="arrayIndex">The Array index to start at</param>
    public void CopyTo(ItemType[] array, int arrayIndex)
    {
        _items.CopyTo(array, arrayIndex);
    }

    /// <summary>
    /// Gets whether or not this collection is Read Only
    /// </summary>
    public bool IsReadOnly
    {
        get
        {
            return false;
        }
    }

    /// <summary>
    /// Removes a collection from this table
    /// </summary>
    /// <param name="item">The Item to remove</param>
    /// <returns>The success of the remove</returns>
    public bool Remove(ItemType item)
    {
        bool result = _items.Remove(item);
        if (result)
        {
            OnChanged();
        }
        return result;
    }

    #endregion

    #region IEnumerable<ItemType> Members

    /// <summary>
    /// Gets the Enumerator for this list table
    /// </summary>
    /// <returns>The IEnumerator for this list table</returns>
    IEnumerator<ItemType> IEnumerable<ItemType>.GetEnumerator()
    {
        return _items.GetEnumerator();
    }

    #endregion

    #region ITelvarenTable<ItemType> Members

    /// <summary>
    /// Gets the Item at a specified column and row location (only 0 column)
    /// </summary>
    /// <param name="location">Location of the column and row to look for</param>
    /// <returns>The item at the specified column and row</returns>
    [SuppressMessage("Microsoft.Design", "CA1043:UseIntegralOrStringArgumentForIndexers",
        Justification = "Needed for ITelvarenTable<> interface.")]
    ItemType ITelvarenTable<ItemType>.this[TelvarenTableLocation location]
    {
        get
        {
            // Any location outside column 0 or the row range returns the default item instead of
            // throwing.
            if (location.Column != 0 ||
                location.Row < 0 ||
                location.Row >= _items.Count)
            {
                return default(ItemType);
            }
            
            return _items[location.Row];
        }
    }

    #endregion

    #region ITelvarenTable Members

    /// <summary>
    /// Returns a range encompassing the whole list, which is the full range of the table.
    /// </summary>
    TelvarenTableRange ITelvarenTable.TableRange
    {
        get 
        { 
            // An empty table gives the end row -1, before the start row 0.
            return new TelvarenTableRange(new TelvarenTableLocation(0, 0), 
                new TelvarenTableLocation(0, Count - 1));
        }
    }

    /// <summary>
    /// Returns the formatting
    /// </summary>
    ITelvarenTableFormatting ITelvarenTable.Formatting
    {
        get 
        {
            // The formatting is built lazily and cached until the next change.
            if (_formatting == null)
                CreateTableFormatting ();

            return _formatting;
        }
    }

    /// <summary>
    /// Gets or Sets the width of the table formatting
    /// </summary>
	public float FormattedWidth
	{
		get
		{
			return _formattedWidth;
		}
		set
		{
            // Ignore the request if there is no change to the current value.
            if( _formattedWidth != value )
            {
                // Save the new value as the current value.
			    _formattedWidth = value;

                // A width change clears the cached formatting through OnChanged.
                OnChanged();
            }
		}
	}

    /// <summary>
    /// Gets or Sets the height of the rows
    /// </summary>
	public float FormattedRowHeight
	{
		get
		{
			return _formattedRowHeight;
		}
		set
		{
            // Ignore the request if there is no change to the current value.
            if( _formattedRowHeight != value )
            {
    			// Save the new value as the current value.
			    _formattedRowHeight = value;

                OnChanged();
            }
		}
	}
    #endregion

    #region Private Helper Methods

    /// <summary>
    /// Creates the table's formatting.
    /// </summary>
    private void CreateTableFormatting ()
    {
        // Create the columns.
        TelvarenTableBandCollection columns = new TelvarenTableBandCollection (0);
        // There is always one column, whose width is the formatted width.
        TelvarenTableBandCollection rows = new TelvarenTableBandCollection (0);

        columns.Add (new TelvarenTableBand (_formattedWidth, null));

        // Add all the rows.
        for (int i = 0; i < Count; i++)
        {
            float height = _formattedRowHeight;

            // Check whether one of the items is a view, as there could be a preferred height there.
            TelvarenView view = this[i] as TelvarenView;
            // Non-view items always use the formatted row height.
            if (view != null)
            {
                // Read height if it's valid.
                if (!float.IsNaN (view.Height))
                    height = view.Height;

                // Fix up the height if it's outside the valid range.
                if (height < view.MinHeight)
                    height = view.MinHeight;
                // The maximum is applied after the minimum, so it wins when MinHeight is greater
                // than MaxHeight.
                if (height > view.MaxHeight)
                    height = view.MaxHeight;
            }
            
            // Add the row, whose height favor the view's preferred height, if available.
            rows.Add (new TelvarenTableBand (height, null));
        }
        
        // Each item gives one row, in item order.
        _formatting = new TelvarenTableFormatting (columns, rows);
    }
    #endregion

    #region Private Instance Data

    /// <summary>
    /// The IList of ItemType (the table itself)
    /// </summary>
    private readonly IList<ItemType> _items;

    /// <summary>
    /// The Table formatting
    /// </summary>
    private ITelvarenTableFormatting _formatting;

    /// <summary>
    /// The Table Width
    /// </summary>
    private float _formattedWidth;

    /// <summary>
    /// The Row Height
    /// </summary>
    private float _formattedRowHeight;
    #endregion
    #region ITelvarenTable Members

    object ITelvarenTable.GetItem(int index)
    {
        // An index out of range throws here, unlike the lookup by location.
        return this[index];
    }

    object ITelvarenTable.GetItem(TelvarenTableLocation location)
    {
        return ((ITelvarenTable<ItemType>)this)[location];
    }

    int ITelvarenTable.IndexOf(object item)
    {
        // An object that is not an ItemType throws an InvalidCastException rather than returning
        // -1.
        return _items.IndexOf((ItemType)item);
    }

    TelvarenTableLocation ITelvarenTable.LocationOf(int index)
    {
        if (index < 0 || index >= Count)
        {
            // This throws for an invalid index, while IndexOfLocation returns -1 for an invalid
            // location.
            throw new IndexOutOfRangeException();
        }
        return new TelvarenTableLocation(0, index);
    }

    int ITelvarenTable.IndexOfLocation(TelvarenTableLocation location)
    {
        if (location.Row < 0 || location.Row >= _items.Count ||
            location.Column != 0)
        {
            return -1;
        }
        return location.Row;
    }

    #endregion

    #region IEnumerable Members

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
        return _items.GetEnumerator();
    }

    #endregion
}

}
