using System;
using System.Drawing;
using Cognex.InSight.Internal;
using Cognex.InSight.Internal.Resources;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Cell
{
  /// <summary>
  /// A status light cell.
  /// </summary>
  [Serializable]
  [Guid("3B80E64F-A576-4efa-AD55-60B4583CFB40")]
  public sealed class SolmetorCellStatusLight : SolmetorCell
  {
    private int mValue;
    private int mColor;
    private string mText = "";

    /// <summary>
    /// Value of the status light.
    /// </summary>
    public int Value
    {
      get { return mValue; }
    }

    /// <summary>
    /// Color of the status light;
    /// </summary>
    [ComVisible(false)]
    public Color Color
    {
      // Converted from the sensor's color encoding each time the property is read.
      get { return SolmetorColorHelper.InSightToARGB(mColor); }
    }

    /// <summary>
    /// Label of the status light.
    /// </summary>
    public override string Text
    {
      get { return mText; }
    }

    internal SolmetorCellStatusLight()
    {
    }

    internal SolmetorCellStatusLight(SolmetorCellStatusLight cell)
      : base(cell)
    {
      mValue = cell.mValue;
      mColor = cell.mColor;
      mText = cell.mText;
    }

    /// <summary>
    /// Clone object. Needed because results statistics cloning
    /// cell holder data.
    /// </summary>
    /// <returns>cloned object</returns>
    internal override Object InternalClone()
    {
      return new SolmetorCellStatusLight(this);
    }

	/// <summary>
	/// Return the value of the status light.
	/// </summary>
	/// <returns>Value</returns>
	public override string ToString()
	{
	  // Shows the numeric value, not the label or the color.
	  return Strings.NL("StatusLight: ") + mValue;
	}

    /// <summary>
    /// Read the cell data from the sensor.
    /// </summary>
    /// <param name="br">Reader</param>
	protected override void Read( IspReader br )
    {
      // The field order is fixed by the sensor stream: value, color, a flags word that is skipped,
      // then the label.
      mValue = br.ReadInt32();
      mColor = br.ReadInt32();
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
