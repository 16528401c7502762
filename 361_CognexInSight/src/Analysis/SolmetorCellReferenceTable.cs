using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal;
using Cognex.InSight.Analysis;

namespace Cognex.InSight.Analysis
{
  /// <summary>
  /// The SolmetorCellReferenceTable class defines a cell reference tree.
  /// </summary>
  public class SolmetorCellReferenceTable : System.Collections.IEnumerable
  {
    /// <summary>
    /// This method allows the callee to access the references associated with the cell specified by the location.
    /// </summary>
    /// <value></value>
    public SolmetorCellReferenceInfo this[SolmetorCellLocation location]
    {
      get
      {
        SolmetorCellReferenceInfo refInfo;
        // TryGetValue leaves refInfo null for a location with no entry, so the indexer returns
        // null rather than throwing for unknown cells.
        mArray.TryGetValue(location, out refInfo);
        return refInfo;
      }
    }

    /// <summary>
    /// This method returns a collection of cells that define a dialog.
    /// </summary>
    /// <value>A collection of cells that define a dialog.</value>
    public System.Collections.IEnumerable DialogCells
    {
      get
      {
        return mDialogCells;
      }
    }

        /// <summary>
        /// This method allows you to build a list of all possible references.
        /// </summary>
        /// <param name="destination">The destination cell location</param>
        /// <param name="source">The source cell location</param>
        /// <returns>A list of all references between two cells.</returns>
        public List<List<SolmetorCellLocation>> GetReferencePaths(SolmetorCellLocation destination, SolmetorCellLocation source)
        {
            // Empty when no path exists; each inner list runs from source to destination
            // inclusive.
            List<List<SolmetorCellLocation>> pathList  = new List<List<SolmetorCellLocation>>();
            AddReferencePaths(destination, source, pathList);
            return pathList;
        }


        private void AddReferencePaths(SolmetorCellLocation destination, SolmetorCellLocation source, List<List<SolmetorCellLocation>> pathList)
        {
            // The visited list doubles as the current path: it starts with the source and each
            // recursion pushes and pops one location.
            List<SolmetorCellLocation> visited = new List<SolmetorCellLocation>();
            visited.Add(source);
            DepthFirst(destination, visited, pathList);
        }

        private void DepthFirst(SolmetorCellLocation destination, List<SolmetorCellLocation> visited, List<List<SolmetorCellLocation>> pathList)
        {
            // The walk always extends from the last location on the path; a location missing from
            // the table ends that branch.
            var refInfo = this[visited[visited.Count - 1]];
            if (refInfo == null)
            {
                return;
            }

            // Dependents are the references whose cells read this cell, so the walk follows data
            // flow from source towards destination.
            SolmetorCellReference[] references   = refInfo.Dependents;
            SolmetorCellLocation lastLocation    = refInfo.Cell.Location;
            foreach (var reference in references)
            {
                // Skipping locations already on the path stops cycles between cells from recursing
                // forever.
                if (!visited.Contains(reference.CellLocation))
                {
                    var newDestination              = reference.CellLocation;
                    if (newDestination.Equals(destination) && !newDestination.Equals(lastLocation))
                    {
                        // The destination is copied into a new list, then popped, so the shared
                        // path is unchanged for the remaining siblings.
                        visited.Add(reference.CellLocation);
                        pathList.Add(new List<SolmetorCellLocation>(visited));
                        visited.RemoveAt(visited.Count - 1);
                        lastLocation = reference.CellLocation;
                    }
                    else if (!reference.CellLocation.Equals(lastLocation))
                    {
                        visited.Add(reference.CellLocation);
                        DepthFirst(destination, visited, pathList);
                        visited.RemoveAt(visited.Count - 1);
                        lastLocation = reference.CellLocation;
                    }
                }
            }
        }


    // We want to track aliases which may exist due to references that derive from
    // symbolic references; e.g. A0:= Sheet1.A0 and 'REF = ~A0.  'REF is an alias for
    // Sheet1.A0, and 'REF is the symbolic name for A0 in any cell that references A0...
    // as if symbolic names are totally replaced in a cell's expression with the cell location.
    private Dictionary<SolmetorCellLocation, SolmetorCellLocation> mAliases = new Dictionary<SolmetorCellLocation, SolmetorCellLocation>();

    // The member response for the resultset property.
    private SolmetorResultSet mResultSet;

    /// <summary>
    /// Accessor for the result set.
    /// </summary>
    /// <value>Result set object</value>
    public SolmetorResultSet ResultSet
    {
      get { return mResultSet; }
    }

    /// <summary>
    /// This method is used to return the symbolic name (tag) of the cell at the given location.
    /// Note that this will only return names assigned to cells directly, not names resolved by reference.
    /// </summary>
    /// <param name="location">The cell location for which the tag is request.</param>
    /// <returns>Cell location tag as a string.</returns>
    public string GetCellSymbolicName(SolmetorCellLocation location)
    {
      // Only a tag set on the cell itself, or on the cell its expression points at through an
      // alias, is returned; a location with no cell gives null.
      var resultCell = mResultSet.Cells[location];
      if (resultCell != null)
      {
        if (resultCell.SymbolicTag != null)
        {
          return resultCell.SymbolicTag;
        }
        else
        {
          SolmetorCellLocation aliasLocation;
          if (mAliases.TryGetValue(location, out aliasLocation))
          {
            var aliasCell = mResultSet.Cells[aliasLocation];
            if (aliasCell != null && aliasCell.SymbolicTag != null)
            {
              // The "~" prefix marks a name borrowed through an alias rather than assigned to this
              // cell.
              return "~" + aliasCell.SymbolicTag;
            }
          }
        }
      }
      return null;
    }

    /// <summary>
    /// Updates the ResultSet.
    /// </summary>
    /// <param name="resultSet">The result set to update to.</param>
    /// <param name="inSight">The emulator that generated the result set.</param>
    /// <returns>True if changes have occurred since the last update, false otherwise.</returns>
    public bool Update(SolmetorResultSet resultSet, SolmetorInSight inSight)
    {
      if (inSight == null)
      {
        throw new ArgumentNullException("inSight");
      }
      return Update(resultSet, inSight.GetInternalIsp().FunctionTable);
    }

    /// <summary>
    /// Update the SolmetorCellReferenceTable based on a new result set from the emulator.
    /// </summary>
    /// <param name="resultSet">the new result set from the emulator.</param>
    /// <param name="functionTable">The function table from the emulator.</param>
    /// <returns>Information describing what has changed about this job analyzer.</returns>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool Update(SolmetorResultSet resultSet, SolmetorFunctionTable functionTable)
    {
      if (resultSet == null)
        throw new ArgumentNullException("resultSet");

      // we should examine the result set for changes in values.  At the very least, we must
      // analyze for change in the number of cells, and location/expressions of cells.  We can
      // then detect if change involves new result values.
      //

      bool errorsChanged = false, tagsChanged = false;
      bool recomputeReferences;
      // A new function table or the first update forces a full rebuild, since parsing of every
      // expression depends on it.
      if (functionTable != mFunctionTable || mResultSet == null)
      {
        recomputeReferences     = true;
      }
      else if (resultSet.Cells == mResultSet.Cells)
      {
        recomputeReferences     = false;
      }
      else if (resultSet.Cells.Count != mResultSet.Cells.Count)
      {
        recomputeReferences     = true;
      }
      else
      {
        recomputeReferences     = false;
        // Cells are compared by position, so a reorder with equal counts also triggers a rebuild.
        for (int i = 0; i < resultSet.Cells.Count; ++i)
        {
          SolmetorCell cell1 = mResultSet.Cells[i];

          SolmetorCell cell2 = resultSet.Cells[i];
          if (cell1.Location != cell2.Location ||
              cell1.Expression != cell2.Expression ||
              cell1.CellStateReference != cell2.CellStateReference)
          {
            recomputeReferences = true;
            break;
          }
          // Error changes alone need no rebuild but still report a change.
          if (cell1.Error != cell2.Error)
            errorsChanged = true;
        }
      }
      // The new result set must be stored before RecomputeReferences, which reads mResultSet.
      mFunctionTable = functionTable;
      mResultSet = resultSet;
      if (recomputeReferences)
      {
        mCellTags = resultSet.CellTags;
        RecomputeReferences();
      }
      else
      {
        tagsChanged = mCellTags != resultSet.CellTags;
        mCellTags = resultSet.CellTags;
        foreach (SolmetorCellReferenceInfo refInfo in mArray.Values)
        {
          if (tagsChanged)
            refInfo.UpdateTag(mCellTags);
          // Without a rebuild the info objects are kept but pointed at the new cell objects so
          // values and errors are current.
          refInfo.Cell = ResultSet.Cells[refInfo.Cell.Location];
        }
      }
      return recomputeReferences || errorsChanged || tagsChanged;
    }

    /// <summary>
    /// This method is used to rebuild the reference table.
    /// </summary>
    private void RecomputeReferences()
    {
      // Two passes are needed: every location must have an info entry before dependents are added
      // to referenced cells.
      mArray.Clear();
      mDialogCells.Clear();
      SolmetorCellCollection cells = mResultSet.Cells;
      for (int i = 0; i < cells.Count; ++i)
      {
        SolmetorCell cell = cells[i];
        mArray.Add(cell.Location, new SolmetorCellReferenceInfo(cell, this));
        if (cell is SolmetorCellDialog)
        {
          mDialogCells.Add(cell);
        }
      }
      for (int i = 0; i < cells.Count; ++i)
      {
        SolmetorCell cell = cells[i];
        SolmetorCellReferenceInfo refInfo = mArray[cell.Location];
        // Expressions are reparsed on every rebuild; the cell state reference is added separately
        // because it is not part of the expression.
        SolmetorParse cellParse = SolmetorParse.Parse(mFunctionTable, mResultSet.ProcessorConstants, cell.Expression, 0);
        CellRefRange[] refs = cellParse.CellReferences;

        SolmetorCellReference[] referencedRanges;
        int precedentsAdded;
        SolmetorCellReference cellStateCellReference;
        // A hidden cell's state reference is ignored. When present it occupies slot 0 and
        // expression references follow it.
        if (cell.CellStateReference != null && !cell.Hidden)
        {
          cellStateCellReference = new SolmetorCellReference(cell.Location, new SolmetorCellRange(cell.CellStateReference), true);
          referencedRanges = new SolmetorCellReference[refs.Length + 1];
          referencedRanges[0] = cellStateCellReference;
          precedentsAdded = 1;
        }
        else
        {
          referencedRanges    = new SolmetorCellReference[refs.Length];
          precedentsAdded = 0;
        }

        for (int j = 0; j < refs.Length; ++j)
        {
          SolmetorCellReference cellReference = new SolmetorCellReference(cell.Location, refs[j]);
          referencedRanges[precedentsAdded] = cellReference;
          precedentsAdded++;
        }
        refInfo.SetPrecedents(referencedRanges);

        foreach (SolmetorCellReference reference in referencedRanges)
        {
          // Note that a range may comprise more than one actual cell.
          SolmetorCellCollection referencedCells = cells.GetCells(reference.ReferencedRange);
          foreach (SolmetorCell referencedCell in referencedCells)
          {
            // Every cell returned by GetCells was added in the first pass, so this lookup does not
            // miss.
            SolmetorCellReferenceInfo referencedRefInfo = mArray[referencedCell.Location];
            referencedRefInfo.AddDependent(reference);
          }
        }
      }
      // Aliases depend on the rebuilt result set, so they are regenerated last.
      RegenerateAliases();
    }

    /// <summary>
    /// We need to preprocess the table for cells that contain the ~symboltable idiom.
    /// We need to determine if a cell has a symbolic tag.  If it does not, we should see if
    /// it's expression contains the ~cell pattern.  If the cell being referenced also contains
    /// a symbolic tag, then the source cell should be a alias for the destination of the reference.
    /// Note that we will implement cell indirects someday, so the reference may itself be a reference.
    /// Thus, we need to determine the first symbolic reference traversing through indirects.
    /// </summary>
    private void RegenerateAliases()
    {
      mAliases.Clear();
      if (mResultSet == null)
        return;
      SolmetorCellCollection resultCells = mResultSet.Cells;
      if (resultCells == null)
        return;
      // Only untagged cells get aliases, mapping them to the location their expression names.
      foreach (SolmetorCell cell in resultCells)
      {
        if (cell.SymbolicTag == null)
        {
          SolmetorCellLocation referenceLocation = SolmetorCellLocation.Invalid;
          SolmetorCell searchCell = cell;
          // The chain is followed at most 100 steps; if the limit runs out no alias is recorded.
          int searchDepth; // for protection against endless loops...
          for (searchDepth = 100; searchDepth > 0; --searchDepth)
          {
            SolmetorCellLocation eLocation = SolmetorCellLocation.TryParse(searchCell.Expression);
            if (!eLocation.IsValid)
              break;
            referenceLocation = eLocation;
            if (resultCells[eLocation] != null && resultCells[eLocation].SymbolicTag != null)
              break;
            searchCell = resultCells[eLocation];
            // A reference to a location with no cell ends the chain with the last valid location
            // as the alias.
            if (searchCell == null) // An indirect from an invalid cell always results in zero... (0, 0).
              break;
          }
          if (searchDepth > 0 && referenceLocation.IsValid)
          {
            mAliases[cell.Location] = referenceLocation;
          }
        }
      }
    }

        /// <summary>
        /// This method allows the callee to find the first error refernced by a cell.
        /// </summary>
        /// <param name="location">The cell location to start the search from.</param>
        /// <returns>The cell location of the first error other than the starting location.  
        /// This returns SolmetorCellLocation.Invalid if an error could not be found.</returns>
        public SolmetorCellLocation GetFirstErrorPrecedent(SolmetorCellLocation location)
        {
            SolmetorCellReferenceInfo refInfo = this[location];
            if (refInfo != null)
            {
                // Only direct precedents are checked, in precedent order, then cell order within
                // each range; errors further up the chain are not found.
                foreach (var reference in refInfo.Precedents)
                {
                    foreach (SolmetorCell cell in mResultSet.Cells.GetCells(reference.ReferencedRange))
                    {
                        if (cell.Error)
                        {
                            return cell.Location;
                        }
                    }
                }
            }
            return SolmetorCellLocation.Invalid;
        }


        /// <summary>
        /// This method traverses the reference tree an generates a string representing the tree.
        /// </summary>
        /// <param name="tw"></param>
        /// <param name="precedents"></param>
        /// <param name="cellRange"></param>
        public void GetText(TextWriter tw, bool precedents, SolmetorCellRange cellRange)
        {
            GetTextInternal(tw, precedents, cellRange, 0, new List<SolmetorCellLocation>());
        }

        private void GetTextInternal(TextWriter tw, bool precedents, SolmetorCellRange cellRange, int indent, List<SolmetorCellLocation> references)
        {
            foreach (var refLocation in cellRange)
            {
                var refInfo = this[refLocation];
                // The shared list prints each cell once across the whole tree, which also stops
                // cycles.
                if (refInfo != null && !references.Contains(refLocation))
                {
                    references.Add(refLocation);
                    tw.Write(new string(' ', indent));
                    tw.WriteLine(refInfo.ToString());
                    // The same walker prints either direction: precedents when the flag is true,
                    // otherwise dependents.
                    SolmetorCellReference[] array = precedents ? refInfo.Precedents : refInfo.Dependents;
                    foreach (SolmetorCellReference reference in array)
                    {
                        GetTextInternal(tw, precedents, precedents ? reference.ReferencedRange : new SolmetorCellRange(reference.CellLocation), indent + 1, references);
                    }
                }
            }
        }

    #region IEnumerable Members

    System.Collections.IEnumerator IEnumerable.GetEnumerator()
    {
      // Enumeration yields KeyValuePair entries of location to reference info, not the info
      // objects alone.
      return ((IEnumerable)mArray).GetEnumerator();
    }

    #endregion

    private Dictionary<SolmetorCellLocation, SolmetorCellReferenceInfo>  mArray = new Dictionary<SolmetorCellLocation, SolmetorCellReferenceInfo>();
    private List<SolmetorCell>                                      mDialogCells = new List<SolmetorCell>();

    private Cognex.InSight.Internal.SolmetorCellTagCollection mCellTags;
    private Cognex.InSight.Internal.SolmetorFunctionTable mFunctionTable;
  }
}
