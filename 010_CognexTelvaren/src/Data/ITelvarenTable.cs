/*
 * A table read either by flat index or by TelvarenTableLocation, with LocationOf and
 * IndexOfLocation converting between the two. The generic forms add typed indexers. The editable
 * forms add batch updates, removal and moving, and the generic editable form adds inserting and
 * setting by location. Formatting gives the frame bounds, the column and row bands, and formats
 * for ranges of cells.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

using Cognex.Telvaren.Geometry;

namespace Cognex.Telvaren.Data
{
  public interface ITelvarenTable : IEnumerable
  {
    int Count { get; }
    TelvarenTableRange TableRange { get; }
    ITelvarenTableFormatting Formatting { get; }
    object GetItem(int index);
    object GetItem(TelvarenTableLocation location);
    TelvarenTableLocation LocationOf(int index);
    int IndexOfLocation(TelvarenTableLocation location);
    /// <summary>
    /// Searches by item. The result is the same kind of flat index that GetItem(int) and LocationOf
    /// take.
    /// </summary>
    int IndexOf(object item);
    event EventHandler Changed;
  }

  /// <summary>
  /// Hidden from COM, which cannot describe generic interfaces.
  /// </summary>
  [ComVisible(false)]
  public interface ITelvarenTable<ItemType> : ITelvarenTable
  {
    ItemType this[int index] { get; }
    ItemType this[TelvarenTableLocation location] { get; }
  }

  public interface ITelvarenEditableTable : ITelvarenTable
  {
    void BeginUpdate();
    void EndUpdate();
    void Clear();
    bool Remove(TelvarenTableLocation location);
    void RemoveAt(int index);
    void MoveItem(TelvarenTableLocation source, TelvarenTableLocation destination);
  }

  [ComVisible(false)]
  public interface ITelvarenEditableTable<ItemType> : ITelvarenEditableTable, ITelvarenTable<ItemType>
  {
    void Add(TelvarenTableLocation location, ItemType item);
    /// <summary>
    /// new hides the read-only location indexer from ITelvarenTable&lt;ItemType&gt; with one that
    /// can also set.
    /// </summary>
    new ItemType this[TelvarenTableLocation location] { get; set; }
  }

  /// <summary>
  /// One row or column band, with a settable size and header text. Each raises its own change
  /// event.
  /// </summary>
  public interface ITelvarenTableBand
  {
    float Size { get; set; }
    event EventHandler SizeChanged;
    string Header { get; set; }
    event EventHandler HeaderChanged;
  }

  public interface ITelvarenTableBandCollection : IEnumerable
  {
    int FirstIndex { get; }
    int Count { get; }
    ITelvarenTableBand this[int index] { get; }
    int Offset { get; }
    event EventHandler Changed;
  }

  public interface ITelvarenTableFormatting
  {
    TelvarenRectangleF FrameBounds { get; }
    ITelvarenTableBandCollection Columns { get; }
    ITelvarenTableBandCollection Rows { get; }
    TelvarenTableRangeFormat[] TableRangeFormats { get; }
    event EventHandler TableRangeFormatsChanged;
  }
}
