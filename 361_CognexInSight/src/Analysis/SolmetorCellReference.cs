using System;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Analysis
{
  /// <summary>
  /// A class that defines a reference to a single cell.
  /// </summary>
  public class SolmetorCellReference
  {
    /// <summary>
    /// This property defines info about a cell at a location.
    /// </summary>
    /// <value>This is a cell location.</value>
    public SolmetorCellLocation  CellLocation
    {
      get { return mCellLocation; }
    }
    /// <summary>
    /// This defines a range of cells from a location.
    /// </summary>
    /// <value>A range of cells from a location</value>
    public SolmetorCellRange     ReferencedRange
    {
      get { return mReferencedRange; }
    }
    /// <summary>
    /// Defines if the cell state contains a reference to a specific cell.
    /// </summary>
    /// <value>True if the cell state is a reference.</value>
    public bool             IsCellStateReference
    {
      get { return mIsCellStateReference; }
    }
    /// <summary>
    /// Null for cell state references, which are built with the public constructor and have no
    /// expression text.
    /// </summary>
    public CellRefRange     ExpressionCellReference
    {
      get { return mExpressionCellReference; }
    }

    /// <summary>
    /// Returns the hashcode for this class.
    /// </summary>
    /// <returns>The hashcode for this object.</returns>
    public override int GetHashCode()
    {
      // The hash uses only the owning location, which is consistent with Equals because equal
      // references share that location.
      return mCellLocation.GetHashCode();
    }

    /// <summary>
    /// Returns true if this object is the same object as the object referenced by the 'obj' parameter.
    /// </summary>
    /// <param name="obj">The object to compare with.</param>
    /// <returns>True if the objects are the same, false otherwise.</returns>
    public override bool Equals(object obj)
    {
      var reference = obj as SolmetorCellReference;
      // Two references are equal only when owner, referenced range and cell state flag all match.
      return reference != null 
        && reference.CellLocation == CellLocation
        && reference.ReferencedRange == ReferencedRange
        && reference.IsCellStateReference == IsCellStateReference;
    }

    /// <summary>
    /// Constructor used only by InSight for cell state references.
    /// </summary>
    /// <param name="cellLocation">The constructed cell location.</param>
    /// <param name="referencedRange">The constructed referenced range.</param>
    /// <param name="isCellStateReference">Flags whether or not this is a cell state reference.</param>
    public SolmetorCellReference(SolmetorCellLocation cellLocation, SolmetorCellRange referencedRange, bool isCellStateReference)
    {
      mCellLocation         = cellLocation;
      mReferencedRange      = referencedRange;
      mIsCellStateReference = isCellStateReference;
    }

    internal SolmetorCellReference(SolmetorCellLocation cellLocation, CellRefRange expressionCellReference)
    {
      mCellLocation = cellLocation;
      // The range comes from the parsed expression, and the parse result is kept so its text
      // position can be used to substitute names.
      mReferencedRange = expressionCellReference.Range;
      mIsCellStateReference = false;
      mExpressionCellReference = expressionCellReference;
    }

    private SolmetorCellLocation   mCellLocation;
    private SolmetorCellRange      mReferencedRange;
    private bool              mIsCellStateReference;
    private CellRefRange     mExpressionCellReference;
  }
}
