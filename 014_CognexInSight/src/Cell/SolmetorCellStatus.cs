using System;
using Cognex.InSight.Internal;
using Cognex.InSight.Internal.Resources;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Cell
{
  /// <summary>
  /// A status cell.
  /// </summary>
  [Serializable]
  [Guid("7EF17819-517E-450b-A4BE-BCA3C39C90B8")]
  public sealed class SolmetorCellStatus : SolmetorCell
  {
    private int mValue;
    private string mText = "";

    /// <summary>
    /// Value of the status.
    /// </summary>
    public int Value
    {
      get { return mValue; }
    }

    /// <summary>
    /// Label of the status.
    /// </summary>
    public override string Text
    {
      get { return mText; }
    }

    internal SolmetorCellStatus()
    {
    }

    internal SolmetorCellStatus(SolmetorCellStatus cell)
      : base(cell)
    {
      mValue = cell.mValue;
      mText = cell.mText;
    }

    /// <summary>
    /// Text stays empty; only the value is set.
    /// </summary>
    internal SolmetorCellStatus(SolmetorCellLocation cell, int val)
      : base(cell)
    {
      mValue = val;
    }

    /// <summary>
    /// Clone object. Needed because results statistics cloning
    /// cell holder data.
    /// </summary>
    /// <returns>cloned object</returns>
    internal override Object InternalClone()
    {
      return new SolmetorCellStatus(this);
    }

    /// <summary>
    /// Return the value of the cell.
    /// </summary>
    /// <returns>Value</returns>
    public override string ToString()
    {
	  // Shows the numeric value, not the label.
	  return Strings.NL("Status: ") + mValue;
    }

    /// <summary>
    /// Read the cell data from the sensor.
    /// </summary>
    /// <param name="br">Reader</param>
	protected override void Read( IspReader br )
    {
      // The field order is fixed by the sensor stream: value, a flags word that is skipped, then
      // the label.
      mValue = br.ReadInt32();
      br.ReadInt32(); // flags
      mText = br.ReadLabel();
    }

    /// <summary>
    /// The type of data this cell represents.
    /// </summary>
    public override SolmetorCellDataType DataType
    {
      get
      {
        return SolmetorCellDataType.Integer;
      }
    }
  } // class

} // namespace
