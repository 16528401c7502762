using System;
using System.Collections.Generic;
using System.IO;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Cognex.InSight.Cell;

namespace Cognex.InSight.Internal.Analysis
{
  /// <summary>
  /// Cell reference information table associated with a results set and inSight sensor.
  /// </summary>
  [Guid("2E79096E-0375-4AE5-92A2-D896A42BB306")]
  public class SolmetorCellReferenceTable : System.Collections.IEnumerable
  {
    private readonly Dictionary<SolmetorCellLocation, SolmetorCellLocation> mAliases =
        new Dictionary<SolmetorCellLocation, SolmetorCellLocation>();
    private readonly Dictionary<SolmetorCellLocation, SolmetorCellReferenceInfo> mArray =
        new Dictionary<SolmetorCellLocation, SolmetorCellReferenceInfo>();
    private readonly List<SolmetorCell> mDialogCells = new List<SolmetorCell>();
    private SolmetorResultSet mResultSet;
    private SolmetorCellTagCollection mCellTags;
    private SolmetorFunctionTable mFunctionTable;

    /// <summary>
    /// Get the reference info for the cell at <paramref name="location"/>. Returns <see langword="null"/>
    /// if there is no reference info for the given cell(e.g., it doesn't exist).
    /// </summary>
    public SolmetorCellReferenceInfo this[SolmetorCellLocation location]
    {
      get
      {
        SolmetorCellReferenceInfo t;
        mArray.TryGetValue(location, out t);
        return t;
      }
    }

    /// <summary>
    /// All cells in the reference table that are dialogs.
    /// </summary>
    public System.Collections.IEnumerable DialogCells
    {
      get { return mDialogCells; }
    }

    /// <summary>
    /// Get a list of list of paths from the destination cell <paramref name="destination"/> to the
    /// source cell <paramref name="source"/>. Any duplicate paths will be consolidated.
    /// </summary>
    /// <param name="destination">Destination cell for all of the returned paths to this cell.</param>
    /// <param name="source">Source cell for all of the returned paths from this cell.</param>
    /// <returns>The paths from <paramref name="source"/> to <paramref name="destination"/>
    /// specified as a list of lists of <see cref="SolmetorCellLocation"/>s.</returns>
    public List<List<SolmetorCellLocation>> GetReferencePaths(SolmetorCellLocation destination,
      SolmetorCellLocation source)
    {
      List<List<SolmetorCellLocation>> result = new List<List<SolmetorCellLocation>>();
      AddReferencePaths(destination, source, result);
      return result;
    }

    // Adds the path between the destination and source to pathList
    private void AddReferencePaths(SolmetorCellLocation destination, SolmetorCellLocation source, List<List<SolmetorCellLocation>> pathList)
    {
      List<SolmetorCellLocation> visited = new List<SolmetorCellLocation>();
      visited.Add(source);

      DepthFirst(destination, visited, pathList);
    }

    // The DepthFirst search algorithm.
    // Safe as long as the mArray doesn't change by an external thread during this search.
    private void DepthFirst(SolmetorCellLocation destination, 
                            List<SolmetorCellLocation> visited,
                            List<List<SolmetorCellLocation>> pathList)
    {
      // The last visited entry is the current cell; visited[0] is the search source.
      SolmetorCellReferenceInfo cellRef = this[visited[visited.Count - 1]];

      if (cellRef == null)
        return;

      SolmetorCellReference[] refs = cellRef.Dependents;

      //prevent adjacent consecutive duplicates
      SolmetorCellLocation previous = cellRef.Cell.Location;

      // Paths follow Dependents, so they run from source to destination along the cells that use
      // each other.
      foreach (SolmetorCellReference d in refs)
      {
        // Skipping visited cells prevents cycles and keeps each path simple.
        if (!visited.Contains(d.CellLocation))
        {
          SolmetorCellLocation referencedLocation = d.CellLocation;
          // A path is recorded when the destination is reached, and the search does not continue
          // past it.
          if (referencedLocation.Equals(destination) && !referencedLocation.Equals(previous))
          {
            visited.Add(d.CellLocation);
            // The path is copied because visited keeps changing as the search backtracks.
            pathList.Add(new List<SolmetorCellLocation>(visited));
            visited.RemoveAt(visited.Count - 1);
            previous = d.CellLocation;
          }
          else if (!d.CellLocation.Equals(previous))
          {
            visited.Add(d.CellLocation);
            DepthFirst(destination, visited, pathList);
            visited.RemoveAt(visited.Count - 1);
            previous = d.CellLocation;
          }
        }
      }
    }

    /// <summary>
    /// <see cref="SolmetorResultSet"/> from which this table was constructed, or <see langword="null"/>
    ///  if this table has not been populated yet.
    /// </summary>
    public SolmetorResultSet ResultSet
    {
      get { return mResultSet; }
    }

    /// <summary>
    /// Return the symbolic spreadsheet name for the cell at <paramref name="location"/> or null
    /// if the cell at <paramref name="location"/> has no name.
    /// </summary>
    public string GetCellSymbolicName(SolmetorCellLocation location)
    {
      // Throws if Update has not been called yet, because mResultSet is still null.
      SolmetorCell cell = mResultSet.Cells[location];
      if (cell != null)
      {
        if (cell.SymbolicTag != null)
        {
          return cell.SymbolicTag;
        }
        else
        {
          SolmetorCellLocation loc;
          if (mAliases.TryGetValue(location, out loc))
          {
            SolmetorCell target = mResultSet.Cells[loc];
            if ((target != null) && (target.SymbolicTag != null))
            {
              // An unnamed cell that only forwards to a named cell is shown as "~NAME".
              return "~" + target.SymbolicTag;
            }
          }
        }
      }
      return null;
    }
    

    /// <summary>
    /// Update the references given a new <see cref="SolmetorResultSet"/>.
    /// </summary>
    /// <param name="resultSet">the new result set.</param>
    /// <param name="inSight">the inSight sensor this result set was generated by. 
    /// Used for function tables in parsing.</param>
    /// <returns><see langword="true"/> if the references, cell errors or tags changed.</returns>
    public bool Update(SolmetorResultSet resultSet, SolmetorInSight inSight)
    {
      if (inSight == null)
      {
        throw new ArgumentNullException("inSight");
      }
      return Update(resultSet, inSight.GetInternalIsp().FunctionTable);
    }

    /// <summary>
    /// Not public use <see cref="SolmetorCellEditor"/>
    /// Update the references given a new result set.
    /// </summary>
    /// <param name="resultSet">the new result set.</param>
    /// <param name="functionTable">the function table to use for parsing.</param>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool Update(SolmetorResultSet resultSet, SolmetorFunctionTable functionTable)
    {
      if (resultSet == null)
      {
        throw new ArgumentNullException("resultSet");
      }

      bool errorChanged = false;
      bool tagsChanged = false;
      bool needRecalc;
      // A new function table can parse expressions differently, and a first update has nothing to
      // compare against, so both force a full rebuild.
      if (functionTable != mFunctionTable || mResultSet == null)
      {
        needRecalc = true;
      }
      else if ((object)resultSet.Cells == mResultSet.Cells)
      {
        needRecalc = false;
      }
      else if (resultSet.Cells.Count != mResultSet.Cells.Count)
      {
        needRecalc = true;
      }
      else
      {
        needRecalc = false;
        // Cells are compared position by position; a reordering counts as a change even if the
        // same cells are present.
        for (int i = 0; i < resultSet.Cells.Count; i++)
        {
          Cell.SolmetorCell cellA = mResultSet.Cells[i];
          Cell.SolmetorCell cellB = resultSet.Cells[i];
          if (cellA.Location != cellB.Location ||
              cellA.Expression != cellB.Expression ||
              cellA.CellStateReference != cellB.CellStateReference)
          {
            needRecalc = true;
            break;
          }

          // Error flags do not affect references, so they only report a change and do not force a
          // rebuild.
          if (cellA.Error != cellB.Error)
          {
            errorChanged = true;
          }
        }
      }
      // Both fields must be set before RecomputeReferences, which reads them.
      mFunctionTable = functionTable;
      mResultSet = resultSet;

      if (needRecalc)
      {
        mCellTags = resultSet.CellTags;
        RecomputeReferences();
      }
      else
      {
        tagsChanged = !ReferenceEquals(mCellTags, resultSet.CellTags);
        mCellTags = resultSet.CellTags;

        foreach (SolmetorCellReferenceInfo cri in mArray.Values)
        {
          if (tagsChanged)
          {
            cri.UpdateTag(mCellTags);
          }
          // The existing references stay, but each info is pointed at the new cell object so
          // values and text are current.
          cri.Cell = ResultSet.Cells[cri.Cell.Location];
        }
      }

      return (needRecalc || errorChanged) || tagsChanged;
    }

    private void RecomputeReferences()
    {
      // Rebuilt from scratch; earlier dependents would otherwise remain.
      mArray.Clear();
      mDialogCells.Clear();

      SolmetorCellCollection cells = mResultSet.Cells;

      // create the references and add them to the mArray
      for (int i = 0; i < cells.Count; i++)
      {
        Cell.SolmetorCell cell = cells[i];
        // Every info is created before any parsing, so AddDependent can find each referenced cell
        // in mArray.
        mArray.Add(cell.Location, new SolmetorCellReferenceInfo(cell, this));

        if (cell is SolmetorCellDialog)
        {
          mDialogCells.Add(cell);
        }
      }

      // parse the cells to get a list of the cells that that cell uses.
      for (int i = 0; i < cells.Count; i++)
      {
        Cell.SolmetorCell cell = cells[i];
        SolmetorCellReferenceInfo cri = mArray[cell.Location];
        SolmetorParse parse = SolmetorParse.Parse(mFunctionTable, mResultSet.ProcessorConstants, cell.Expression, 0);
        // create precedent cell references out of the location references from the parse
        CellRefRange[] references = parse.CellReferences;

        SolmetorCellReference[] precedents;
        int index;

        // A visible cell with a cell state reference gets that reference as an extra precedent at
        // index 0, ahead of the parsed references.
        if (cell.CellStateReference != null && !cell.Hidden)
        {
          SolmetorCellReference cgSource = new SolmetorCellReference(cell.Location, new SolmetorCellRange(cell.CellStateReference), true);
          precedents = new SolmetorCellReference[references.Length + 1];
          precedents[0] = cgSource;
          index = 1;
        }
        else
        {
          precedents = new SolmetorCellReference[references.Length];
          index = 0;
        }

        for (int j = 0; j < references.Length; j++)
        {
          SolmetorCellReference reference = new SolmetorCellReference(cell.Location, references[j]);
          precedents[index] = reference;
          index++;
        }

        cri.SetPrecedents(precedents);

        // tell all referenced cells about their dependents and vice-versa
        foreach (SolmetorCellReference precedent in precedents)
        {
          // A range reference adds the same precedent as a dependent of every cell in the range.
          SolmetorCellCollection referencedCells = cells.GetCells(precedent.ReferencedRange);
          foreach (Cell.SolmetorCell referencedCell in referencedCells)
          {
            // The indexer throws if a referenced cell has no info; GetCells is expected to return
            // only cells from this collection.
            SolmetorCellReferenceInfo referencedCri = mArray[referencedCell.Location];
            referencedCri.AddDependent(precedent);
          }
        }
      }

      // Aliases are rebuilt after references, with the new result set.
      RegenerateAliases();
    }

    private void RegenerateAliases()
    {
      mAliases.Clear();

      if (mResultSet == null) return;
      SolmetorCellCollection cells = mResultSet.Cells;
      if (cells == null) return;

      foreach (SolmetorCell cell in cells)
      {
        if (cell.SymbolicTag == null)
        {
          SolmetorCellLocation target = SolmetorCellLocation.Invalid;

          SolmetorCell cref = cell;
          int i;
          // At most 100 hops are followed, which limits cycles of cells that refer to each other.
          // If all 100 are used, i is 0 and no alias is recorded.
          for (i = 100 ; i > 0 ; --i)
          {
            // A hop is followed only while the expression is exactly a single location.
            SolmetorCellLocation t = SolmetorCellLocation.TryParse(cref.Expression);
            if (!t.IsValid)
            {
              break;
            }
            target = t;

            // The chain ends at the first referenced cell that has a tag.
            if ((cells[t] != null) && (cells[t].SymbolicTag != null))
            {
              break;
            }

            cref = cells[t];
            if (cref == null)
            {
              break;
            }
          }

          if ( ( i  > 0 ) && target.IsValid)
          {
            mAliases[cell.Location] = target;
          }
        }
      }
    }

    /// <summary>
    /// Gets the first precedent(in order) for this location that has an error.
    /// </summary>
    public SolmetorCellLocation GetFirstErrorPrecedent(SolmetorCellLocation location)
    {
      SolmetorCellReferenceInfo cellReference = this[location];
      if (cellReference != null)
      {
        // Precedents are checked in stored order, so a cell state reference is reported before the
        // references in the expression.
        foreach (SolmetorCellReference reference in cellReference.Precedents)
        {
          SolmetorCellCollection referencedCells = mResultSet.Cells.GetCells(reference.ReferencedRange);
          foreach (Cell.SolmetorCell referencedCell in referencedCells)
          {
            if (referencedCell.Error)
            {
              return referencedCell.Location;
            }
          }
        }
      }

      // Invalid means no precedent cell has an error, or there is no info for the location.
      return SolmetorCellLocation.Invalid;
    }

    /// <summary>
    /// Get a textual description of the cell and its precedents or dependents.
    /// </summary>
    /// <param name="tw">The <see cref="TextWriter"/> to write the text into.</param>
    /// <param name="precedents">Get the precedents(true) or dependents(false).</param>
    /// <param name="cellRange">Range of cells to get the text from.</param>
    public void GetText(TextWriter tw, bool precedents, SolmetorCellRange cellRange)
    {
      GetTextInternal(tw, precedents, cellRange, 0, new List<SolmetorCellLocation>());
    }

    private void GetTextInternal(
      TextWriter tw, 
      bool precedents, 
      SolmetorCellRange cellRange, 
      int indent, 
      List<SolmetorCellLocation> references)
    {
      foreach (SolmetorCellLocation cell in cellRange)
      {
        SolmetorCellReferenceInfo cellInfo = this[cell];
        // The shared list prints each cell once, even across cycles or several paths, and only the
        // first occurrence is expanded.
        if (cellInfo != null && (!references.Contains(cell)))
        {
          references.Add(cell);

          tw.Write(new string(' ', indent));
          tw.WriteLine(cellInfo.ToString());
          SolmetorCellReference[] cellReferences = precedents ? cellInfo.Precedents : cellInfo.Dependents;
          foreach (SolmetorCellReference reference in cellReferences)
          {
            GetTextInternal(tw, precedents, precedents ? reference.ReferencedRange : new SolmetorCellRange(reference.CellLocation), indent + 1, references);
          }
        }
      }
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      // This enumerates the dictionary's entries (location and info pairs), not just the infos.
      return mArray.GetEnumerator();
    }
  }
}
