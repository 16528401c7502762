using System;
using Cognex.InSight.Internal;
using Cognex.InSight.Internal.Resources;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Cell
{
  /// <summary>
  /// A selector cell.
  /// </summary>
  [Serializable]
  [Guid("3395D44C-901C-41ab-AA07-F3B8BC2AEC24")]
  public sealed class SolmetorCellSelect : SolmetorCell
  {
    private int mIndex;
    private string mText = "";

    /// <summary>
    /// Index of selected item.
    /// </summary>
    public int Index
    {
      get { return mIndex; }
    }

    /// <summary>
    /// Text of selected item.
    /// </summary>
    public override string Text
    {
      get { return mText; }
    }

    /// <summary>
    /// Used when the cell is created empty and then filled by Read.
    /// </summary>
    internal SolmetorCellSelect()
    {
    }

    internal SolmetorCellSelect(SolmetorCellSelect cell)
      : base(cell)
    {
      mIndex = cell.mIndex;
      mText = cell.mText;
    }

    /// <summary>
    /// Clone object. Needed because results statistics cloning
    /// cell holder data.
    /// </summary>
    /// <returns>cloned object</returns>
    internal override Object InternalClone()
    {
      return new SolmetorCellSelect(this);
    }

    /// <summary>
    /// Return the label of the selected item.
    /// </summary>
    /// <returns>Label</returns>
    public override string ToString()
    {
      return mText;
    }

    /// <summary>
    /// Read the cell data from the sensor.
    /// </summary>
    /// <param name="br">Reader</param>
	protected override void Read(IspReader br)
    {
      // The field order is fixed by the sensor stream: index, a flags word that is skipped, then
      // the label.
      mIndex = br.ReadInt32();
      br.ReadInt32(); // flags
      mText = br.ReadLabel();
    }

    /// <summary>
    /// Is this an edit cell (otherwise it's computed).
    /// </summary>
    public override bool IsEditCell
    {
      get { return true; }
    }

    /// <summary>
    /// The type of data this cell represents.
    /// </summary>
    public override SolmetorCellDataType DataType
    {
      // Reported as an action type, although it holds an integer index.
      get { return SolmetorCellDataType.Action; }
    }
  } // class

} // namespace
