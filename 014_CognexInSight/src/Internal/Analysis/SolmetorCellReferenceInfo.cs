using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Cognex.InSight.Cell;

namespace Cognex.InSight.Internal.Analysis
{
  /// <summary>
  /// Reference information for a cell. Use the <see cref="SolmetorCellReferenceTable"/>
  /// to get this object.
  /// </summary>
  [Guid("DCA3154D-3EE5-4C26-B168-08C25A68A18F")]
  public class SolmetorCellReferenceInfo
  {
    /// <summary>
    /// Cell associated with this reference info.
    /// </summary>
    /// <remarks>This property should only be used for reference; changes made to
    /// this object won't be reflected by inSight sensor.</remarks>
    public Cell.SolmetorCell Cell
    {
      get { return mCell; }
      internal set
      {
        // Reference comparison, so assigning the same cell object keeps the cached symbolic
        // expression; any other cell clears it so it is rebuilt from the new expression.
        if (!ReferenceEquals(mCell, value))
        {
          mCell = value;
          // Cleared here because SymbolicExpression caches text built from the previous cell's
          // expression.
          mSymbolicExpression = null;
        }
      }
    }

    /// <summary>
    /// Tag for this cell (if any). Tags are used for formatting.
    /// </summary>
    public SolmetorCellTag CellTag
    {
      get { return mCellTag; }
    }

    /// <summary>
    /// Cells that this cell refers to.
    /// </summary>
    public SolmetorCellReference[] Precedents
    {
      get { return mPrecedents; }
    }

    /// <summary>
    /// Cells that refer to this cell.
    /// </summary>
    public SolmetorCellReference[] Dependents
    {
      get
      {
        // The dependent list is frozen into an array on first read and then dropped, so
        // AddDependent must not be called after Dependents has been read.
        if (mDependents == null)
        {
          mDependents = mDependentList.ToArray();
          mDependentList = null;
        }

        return mDependents;
      }
    }

    /// <summary>
    /// String representation of this reference info.
    /// </summary>
    /// <returns>The string representation of this object.</returns>
    public override string ToString()
    {
      return ToString(false);
    }

    /// <summary>
    /// Return a string representation of this reference info.
    /// If <paramref name="expandNames"/> is <see langword="true"/>
    /// any cell referenced that has a name will be substitute 
    /// the name into the returned expression string. This represed the
    /// Cell's expression text as if it had been typed and not cut and pasted.
    /// </summary>
    /// <param name="expandNames">Replace cell location text with spread sheet name.</param>
    /// <returns>A String representation of this object.</returns>
    [ComVisible(false)]
    public string ToString(bool expandNames)
    {
      string result = "";

      if (expandNames)
      {
        // Named cells print as "[NAME] " before the location.
        string symbol = mTable.GetCellSymbolicName(mCell.Location);
        if (symbol != null)
        {
          result = "[" + symbol + "] ";
        }
      }

      result = result + mCell.Location.ToString() + ":  " + SymbolicExpression;
      // The " = text" part is added only when the cell has display text.
      if (mCell.Text.Length > 0)
      {
        result = result + " = " + mCell.Text;
      }

      return result;
    }

    /// <summary>
    /// String representation of the expression in this cell in terms
    /// of searchable tags rather than cell locations.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Returns the expression string with references to single named cells
    /// replaced with searchable tags. For example, a reference to a cell
    /// named RESULT6 becomes "[RESULT6]"</para>
    /// </remarks>
    public string SymbolicExpression
    {
      get
      {
        if (mSymbolicExpression == null)
        {
          // Computed once and cached; the cache is cleared only when Cell is replaced with a
          // different object.
          mSymbolicExpression = ExpandSymbolicTags(mCell.Expression);
        }
        return mSymbolicExpression;
      }
    }

    /// <summary>
    /// Replace the references to single named cells in the expression with
    /// their names. References are replaced from the end of the expression
    /// backwards so that earlier text positions stay valid.
    /// </summary>
    private string ExpandSymbolicTags(string expr)
    {
      //get unsorted, unfiltered, probably too wide list
      List<CellRefRange> refs = new List<CellRefRange>();
      foreach (SolmetorCellReference pred in mPrecedents)
      {
        if ((pred.ExpressionCellReference != null))
        {
          refs.Add(pred.ExpressionCellReference);
        }
      }
      // Sorted by TextStart, descending, so each replacement changes only text after the positions
      // still to be processed. For example, references at 10 and 2 are replaced in the order 10,
      // then 2.
      refs.Sort(delegate(CellRefRange a, CellRefRange b) { return b.TextStart - a.TextStart; });

      foreach (CellRefRange item in refs)
      {
        // Only single-cell references (1 row by 1 column) are replaced; ranges keep their location
        // text.
        if (item.Range.Rows == 1)
        {
          if (item.Range.Columns == 1)
          {
            string symbol = mTable.GetCellSymbolicName(item.Range.Location);
            if (symbol != null)
            {
              expr = expr.Substring(0, item.TextStart) + "[" + symbol + "]" + expr.Substring(item.TextEnd);
            }
          }
        }
      }

      return expr;
    }

    /// <summary>
    /// Returns a hash code for this cell reference info.
    /// </summary>
    public override int GetHashCode()
    {
      // The hash uses only the location, so infos for the same location hash alike even when they
      // hold different cell objects.
      return mCell.Location.GetHashCode();
    }

    internal SolmetorCellReferenceInfo(Cell.SolmetorCell cell, SolmetorCellReferenceTable table)
    {
      mCell = cell;
      mTable = table;
      // The tag is looked up from the table's result set, so the table's ResultSet must already be
      // set when an info is built.
      UpdateTag(table.ResultSet.CellTags);
    }

    internal void UpdateTag(SolmetorCellTagCollection cellTags)
    {
      mCellTag = cellTags[mCell.Location];
    }

    internal void SetPrecedents(SolmetorCellReference[] precedents)
    {
      mPrecedents = precedents;
    }

    internal void AddDependent(SolmetorCellReference dependent)
    {
      mDependentList.Add(dependent);
    }

    private Cell.SolmetorCell mCell;
    private string mSymbolicExpression;
    private SolmetorCellTag mCellTag;
    private readonly SolmetorCellReferenceTable mTable;
    private SolmetorCellReference[] mPrecedents;
    private List<SolmetorCellReference> mDependentList = new List<SolmetorCellReference>();
    private SolmetorCellReference[] mDependents;
  }
}
