/*
 * Holds one cell's reference data for the reference table: its precedents (the references its
 * expression makes, plus an optional cell-state reference), its dependents (references from other
 * cells that reach it), its cell tag, and a cached copy of its expression with symbolic names. The
 * table builds one per cell, then calls SetPrecedents and AddDependent while rebuilding. When only
 * results change, the table calls UpdateTag and the Cell setter instead. All AddDependent calls
 * must come before Dependents is first read.
 */
using System;
using System.Collections.Generic;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Analysis
{
  /// <summary>
  /// The SolmetorCellReferenceInfo class defines the info contained in a SolmetorCellReference.
  /// </summary>
  public class SolmetorCellReferenceInfo
  {
    /// <summary>
    /// The tag is read from table.ResultSet at construction, so the table's result set must already
    /// be assigned.
    /// </summary>
    internal SolmetorCellReferenceInfo(SolmetorCell cell, SolmetorCellReferenceTable table)
    {
      mCell   = cell;
      mTable  = table;
      this.UpdateTag(table.ResultSet.CellTags);
    }

    internal void UpdateTag(SolmetorCellTagCollection cellTags)
    {
      mCellTag = cellTags[this.mCell.Location];
    }

    internal void SetPrecedents(SolmetorCellReference[] precedents)
    {
      mPrecedents = precedents;
    }

    internal void AddDependent(SolmetorCellReference dependent)
    {
      mDependentList.Add(dependent);
    }

    #region public accessors
    public SolmetorCell Cell
    {
      get { return mCell; }
      internal set
      {
        // Clearing the cached symbolic expression makes it rebuild from the new cell's expression
        // on next read.
        if (mCell != value)
        {
          mCell  = value;
          mSymbolicExpression = null;
        }
      }
    }

    public SolmetorCellTag CellTag
    {
      get
      {
        return mCellTag;
      }
    }

    public SolmetorCellReference[] Precedents
    {
      get { return mPrecedents; }
    }

    public SolmetorCellReference[] Dependents
    {
      get
      {
        // The first read freezes the list into an array and drops the list, so later AddDependent
        // calls are not supported.
        if (mDependents == null)
        {
          mDependents = mDependentList.ToArray();
          mDependentList = null;
        }
        return mDependents;
      }
    }

    #endregion

    public override string ToString()
    {
      return ToString(false);
    }

    [global::System.Runtime.InteropServices.ComVisible(false)]
    public string ToString(bool expandNames)
    {
      string ex = "";
      if (expandNames)
      {
        string tag = mTable.GetCellSymbolicName(mCell.Location);
        if (tag != null)
        {
          ex = "[" + tag + "] ";
        }
      }
      ex += mCell.Location.ToString() + ":  " + this.SymbolicExpression;
      // Cell text is appended only when non-empty, giving e.g. "A1:  expr = 5".
      if (mCell.Text.Length > 0)
      {
        ex = ex + " = " + this.mCell.Text;
      }
      return ex;
    }

    public string SymbolicExpression
    {
      get
      {
        if (mSymbolicExpression == null)
        {
          mSymbolicExpression = this.ExpandSymbolicTags(mCell.Expression);
        }
        return mSymbolicExpression;
      }
    }

    private string ExpandSymbolicTags(string expr)
    {
      SolmetorCellCollection cells     = mTable.ResultSet.Cells;

      var cellReferences  = new List<CellRefRange>();

      // Requires SetPrecedents to have run; cell-state references carry no expression reference
      // and are skipped.
      foreach (var reference in mPrecedents)
      {
        if (reference.ExpressionCellReference != null)
        {
          cellReferences.Add(reference.ExpressionCellReference);
        }
      }
      // Sorting by descending TextStart replaces later text first, so earlier offsets stay valid:
      // with references at 0–2 and 5–7, replacing 5–7 leaves 0–2 untouched.
      cellReferences.Sort((a, b) =>
      {
        return b.TextStart - a.TextStart;
      });
      foreach (var reference in cellReferences)
      {
        var range = reference.Range;
        // Only single-cell ranges are renamed; multi-cell ranges keep their original text.
        if (range.Rows == 1 && range.Columns == 1)
        {
          string tag = mTable.GetCellSymbolicName(reference.Range.Location);
          if (tag != null)
          {
            expr = expr.Substring(0, reference.TextStart) 
              + "[" + tag + "]"
              + expr.Substring(reference.TextEnd);
          }
        }
      }
      return expr;
    }

    /// <summary>
    /// Returns the hashcode for this class.
    /// </summary>
    /// <returns>The hashcode for this object.</returns>
    public override int GetHashCode()
    {
      // Hashes by location only, matching the table's location keys.
      return mCell.Location.GetHashCode();
    }

    private SolmetorCell               mCell;
    private string                mSymbolicExpression;
    private SolmetorCellTag            mCellTag;
    private SolmetorCellReferenceTable mTable;
    private SolmetorCellReference[]    mPrecedents;
    private SolmetorCellReference[]    mDependents;
    private List<SolmetorCellReference> mDependentList = new List<SolmetorCellReference>();
  }
}
