using System;
using System.Collections;
using System.Collections.Generic;

using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.View.Implementation;

namespace Cognex.Telvaren.InSight.Controls.OCV
{
  ///<summary>  
  ///This class is used to define a rectangular array of views which
  /// are to be displayed together in a single window.
  ///</summary>

  public class TelvarenOcvGridTable : TelvarenChangedEvent, ITelvarenTable
  {
    // keep formatting caches
    TelvarenTableFormatting _formatting = null;

    // True if the TelvarenViews in the table allow selection; modify through AllowSelection
    private bool _allowSelection = false;

    ///<summary>  
    ///Turns selection of Telvaren Views in the control on and off. This is
    ///used to support editable UI within the control.  If set to true, 
    /// the user will be able to select views. If set to false, the user
    /// will not be able to select views. When new views are added, their
    /// AllowSelection property is set to true by the control.
    ///</summary>
    public bool AllowSelection
    {
      get { return _allowSelection; }
      set
      {
        _allowSelection = value;
        // and set it on all child views -- this is essentially looping
        // through the view array.
        foreach (TelvarenView anotherView in this)
        {
          anotherView.AllowSelection = value;
        }
      }
    }

    ///<summary>  
    ///Gets a list of Telvaren Views arranged in rows.
    ///</summary>
    public List<TelvarenView[]> Rows
    {
      get
      {
        List<TelvarenView[]> rows = new List<TelvarenView[]>(_rows.Count);
        foreach (TelvarenOcvGridRow row in _rows)
        {
          rows.Add(row.ToArray());
        }
        return rows;
      }
    }

    ///<summary>  
    ///Gets the complete number of Telvaren Views in the grid.  
    ///</summary>
    public int Count
    {
      get
      {
        int count = 0;
        foreach (TelvarenOcvGridRow row in _rows) count += row.Count;
        return count;
      }
    }

    #region ITelvarenTable Members

    public TelvarenTableRange TableRange
    {
      get 
      {
        // With no rows, maxCols stays 0 and the end location comes out as (-1, -1).
        int totRows = _rows.Count;
        int maxCols = 0;
        foreach (TelvarenOcvGridRow row in _rows)
        {
          maxCols = Math.Max(maxCols, row.Count);
        }
        return new TelvarenTableRange(new TelvarenTableLocation(0, 0),
                new TelvarenTableLocation(maxCols-1, totRows-1));
      }
    }

    public ITelvarenTableFormatting Formatting
    {
      get
      {
        // Built lazily and cached; AddRow and Clear drop the cache so the next read re-measures
        // the views.
        if (null == _formatting)
        {
          CreateTableFormatting();
        }
        return _formatting;
      }
    }

    public object GetItem(int index)
    {
      return GetItem(LocationOf(index));
    }

    public object GetItem(TelvarenTableLocation location)
    {
      // Contains checks against the widest row, so the column is also checked against this row's
      // own length.
      if (TableRange.Contains(location) && location.Column < _rows[location.Row].Count)
        return _rows[location.Row][location.Column];
      return null;
    }

    public TelvarenTableLocation LocationOf(int index)
    {
      TelvarenTableLocation location = TelvarenTableLocation.Invalid;
      // The index is checked against rows times the widest row, the same layout as the mapping
      // below.
      if (-1 < index && index < _rows.Count * TableRange.Columns)
      {
        TelvarenTableRange range = TableRange;
        // Indexes are laid out row-major over the widest row, so with 3 columns index 7 maps to
        // row 2, column 1. Rows shorter than the widest leave gaps in this numbering.
        location.Row = index / range.Columns;
        location.Column = index % range.Columns;
      }
      return location;
    }

    public int IndexOfLocation(TelvarenTableLocation location)
    {
      TelvarenTableRange range = TableRange;
      return ((location.Column) + ((location.Row) * (range.Columns)));
	}

    public int IndexOf(object item)
    {
      TelvarenTableRange range = TableRange;
      int row = 0;
      foreach (TelvarenOcvGridRow rowArray in _rows)
      {
        int column = 0;
        foreach (Object cell in rowArray)
        {
          if (null != cell && cell.Equals(item))
          {
            // Uses the widest row's column count, matching LocationOf and IndexOfLocation; the
            // first equal cell wins when a view appears twice.
            int index = column + (row * (range.Columns));
            return index;
          }
          column++;
        }
        row++;
      }
      return -1;
    }

    #endregion

    #region IEnumerable Members

    public IEnumerator GetEnumerator()
    {
      // Enumerates a snapshot, so changing the rows while looping does not disturb the loop.
      List<TelvarenView> enumVar = new List<TelvarenView>();
      foreach (TelvarenOcvGridRow row in _rows)
      {
        foreach (TelvarenView cell in row)
        {
          enumVar.Add(cell);
        }
      }
      return enumVar.GetEnumerator();
    }

    #endregion

    #region Private Methods

    void CreateTableFormatting()
    {
      TelvarenTableBandCollection cb = new TelvarenTableBandCollection(0);
      TelvarenTableBandCollection rb = new TelvarenTableBandCollection(0);
      try
      {
        TelvarenTableRange range = TableRange;
        float minColWidth = _formattedWidth;
        float minRowLength = _formattedRowHeight;
        foreach (TelvarenOcvGridRow row in _rows)
        {
          float prefRowLength = _formattedRowHeight;
          foreach (TelvarenView cell in row)
          {
            // A NaN height means the view gives no preference, so the row keeps the last usable
            // value, then clamps it to the view's limits.
            if (false == Single.IsNaN(cell.Height))
            {
              prefRowLength = cell.Height;
            }
            if (false == Single.IsNaN(cell.Width))
            {
              // One width is shared by every column, carried across all rows; the last view
              // visited decides it.
              minColWidth = cell.Width;
            }
            prefRowLength = TelvarenOcvUtilities.Clamp(prefRowLength, cell.MinHeight, cell.MaxHeight);
            minColWidth = TelvarenOcvUtilities.Clamp(minColWidth, cell.MinWidth, cell.MaxWidth);
          }
          TelvarenTableBand newRow = new TelvarenTableBand(prefRowLength, "ROW");
          rb.Add(newRow);
        }
        for (int index = 0; index < range.Columns; index++)
        {
          TelvarenTableBand newCol = new TelvarenTableBand(minColWidth, "COLUMN");
          cb.Add(newCol);
        }

      }
      catch (Exception e)
      {
        TelvarenApplication.LogCriticalException("CreateTableFormatting", e);
      }

      // Formatting is set even after a logged failure, so callers always get an object, possibly
      // with empty bands.
      _formatting = new TelvarenTableFormatting(cb, rb);
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Add a row of TelvarenViews to the grid layout.
    /// </summary>
    /// <param name="views">Array of TelvarenView objects in the row</param>
    public void AddRow(params TelvarenView[] views)
    {
      TelvarenOcvGridRow rowList = new TelvarenOcvGridRow();
      foreach (TelvarenView view in views)
      {
        // New views take the grid's current setting so they match views already in the grid.
        view.AllowSelection = this._allowSelection;
        rowList.Add(view);
      }

      // clear formatting
      _formatting = null;

      _rows.Add(rowList);
      // Listeners are told after the row is stored, so a handler sees the new layout.
      OnChanged();
    }

    /// <summary>
    /// Clear out grid layout.
    /// </summary>
    public void Clear()
    {
      _rows.Clear();

      // clear formatting
      _formatting = null;
      OnChanged();
    }
    #endregion

    #region Private Fields
    private readonly List<TelvarenOcvGridRow> _rows = new List<TelvarenOcvGridRow>();
    private float _formattedWidth = 100.0f;  // placeholder for generative layout
    private float _formattedRowHeight = 50.0f;  // placeholder for generative layout
    #endregion Private Fields

  }
}
