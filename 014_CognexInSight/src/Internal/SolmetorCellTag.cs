using System;
using Cognex.InSight.Internal;
using Cognex.InSight.Cell;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace Cognex.InSight.Internal
{
  /// <summary>
  /// Tag for a cell range.
  /// </summary>
  [Serializable]
  [ComVisible(false)]
  [Guid("7E449993-566E-450b-A4BE-BCA3C11220B8")]
  public class SolmetorCellTag : SolmetorTag
  {
    internal SolmetorCellRange mCellRange;

    /// <summary>
    /// Constructor.
    /// </summary>
    public SolmetorCellTag(SolmetorCellRange cellRange)
    {
      mCellRange = cellRange;
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    /// <param name="other">Tag to copy.</param>
    public SolmetorCellTag(SolmetorCellTag other)
      : base(other)
    {
      mCellRange = other.mCellRange;
    }

    /// <summary>
    /// Read a tag from a byte array.
    /// </summary>
    /// <param name="cellRange">Cell range where tags are applied.</param>
    /// <param name="bytes">Byte array containing tag.</param>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public SolmetorCellTag(SolmetorCellRange cellRange, byte[] bytes)
      : base(bytes)
    {
      mCellRange = cellRange;
      // Runs after the base constructor has read the values, so the format sees the loaded keys.
      SolmetorCellFormat.FromTag(this);
    }
    
    /// <summary>
    /// Clone the contents of this tag.
    /// </summary>
    /// <returns>cloned tag</returns>
    public override object Clone()
    {
      return new SolmetorCellTag(this);
    }

    /// <summary>
    /// The unique identifier for this tag.
    /// </summary>
    protected internal override byte Identifier
    {
      // Must match the first byte of the data, or the byte constructor ignores it.
      get { return 99; }
    }

    /// <summary>
    /// The cell range where this tag is applied.
    /// </summary>
    public SolmetorCellRange CellRange
    {
      get { return mCellRange; }
    }
  } // end class

} // end namespace
