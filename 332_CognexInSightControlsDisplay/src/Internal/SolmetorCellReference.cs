using System;
using System.Collections;

using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal;
using Cognex.Telvaren.Data.Implementation;

namespace Cognex.InSight.Controls.Display.Internal
{
	// Provides information about a cell reference--the cell that is doing
	// the reference, the range being referenced, and whether the reference
	// is to cell state or cell data.
	internal class SolmetorCellReference
	{
		public SolmetorCellLocation CellLocation
		{ 
			get { return mCellLocation; }
		}
		
		public SolmetorCellRange ReferencedRange
		{ 
			get { return mReferencedRange; }
		}
		
		public bool IsCellStateReference
		{ 
			get { return mIsCellStateReference; }
		}
		
		internal SolmetorCellReference(SolmetorCellLocation cellLocation, SolmetorCellRange referencedRange, 
			bool isCellStateReference)
		{
			mCellLocation = cellLocation;
			mReferencedRange = referencedRange;
			mIsCellStateReference = isCellStateReference;
		}
		
		/// <summary>
		/// Only the referring cell's location feeds the hash, so references from one cell to
		/// different ranges share a hash code. Equals still tells them apart by range and state
		/// flag.
		/// </summary>
		public override int GetHashCode()
		{
			return mCellLocation.GetHashCode();
		}
		
		public override bool Equals(object obj)
		{
			SolmetorCellReference reference = obj as SolmetorCellReference;
			return reference != null && reference.CellLocation == this.CellLocation && 
				reference.ReferencedRange == this.ReferencedRange && 
				reference.IsCellStateReference == this.IsCellStateReference;
		}
		
		private SolmetorCellLocation mCellLocation;
		private SolmetorCellRange mReferencedRange;
		private bool mIsCellStateReference;
	}

	// Helper class that tracks information about references to/from a single cell.
	// The dependent information is gathered while the precedents of all cells
	// are computed.
	internal class SolmetorCellReferenceInfo
	{
		public SolmetorCellLocation Location 
		{ 
			get { return mLocation; }
		}
		
		public SolmetorCellReference[] Precedents
		{ 
			get 
			{
				return mPrecedents;
			}
		}
		
		public SolmetorCellReference[] Dependents
		{
			get 
			{
				// The first read turns the list into an array and drops the list. After that,
				// AddDependent would throw NullReferenceException, so read dependents only once
				// every precedent has been recorded.
				if (mDependents == null)
				{
					mDependents = (SolmetorCellReference[])mDependentList.ToArray(typeof(SolmetorCellReference));
					mDependentList = null;
				}
				return mDependents;
			}
		}
		
		internal SolmetorCellReferenceInfo(SolmetorCellLocation location)
		{
			mLocation = location;
		}
		
		internal void SetPrecedents(SolmetorCellReference[] precedents)
		{
			mPrecedents = precedents; 
		}
		
		internal void AddDependent(SolmetorCellReference dependent)
		{
			// Valid only until Dependents is first read.
			mDependentList.Add(dependent);
		}
		
		public override int GetHashCode()
		{
			return mLocation.GetHashCode();
		}
		
		private SolmetorCellLocation mLocation;
		
		private SolmetorCellReference[] mPrecedents;
		private SolmetorCellReference[] mDependents;
		
		private ArrayList mDependentList = new ArrayList();
	}

	// A cache of information about references to/from a set of cells. Since
	// computing the references requires visiting all the cells, we cache the
	// information to prevent having to do it several times in succession.
	//
	// Note that the classes cache references between cells, not details about 
	// of referenced data.
	internal class SolmetorCellReferenceTable : IEnumerable
	{
		public SolmetorCellReferenceInfo this[SolmetorCellLocation location]
		{
			get 
			{
				// Keyed by the location's hash code, the same value
				// SolmetorCellReferenceInfo.GetHashCode returns for its location.
				return (SolmetorCellReferenceInfo)mArray.GetItem(location.GetHashCode());
			}
		}
		
		public TelvarenHashArray DialogCells
		{ 
			get { return mDialogCells; }
		}
		
		// Updates the table based on the new results set, getting
		// information about cell references. The return value is true if the 
		// references were recomputed or the new results represent an error 
		// state change from the previous results, otherwise false.
		public bool Update(SolmetorResultSet resultSet, SolmetorFunctionTable functionTable)
		{
			if (resultSet == null)
				throw new ArgumentNullException(Strings.NL("resultSet"));
			if (resultSet == null)
				throw new ArgumentNullException(Strings.NL("functionTable"));

			bool errorChange = false;

			// See if the cells have changed.
			bool needToUpdate;
			// A different function table can parse the same expressions differently, so it always
			// forces a recompute, as does the first call.
			if (functionTable != mFunctionTable || mResultSet == null)
				needToUpdate = true;
			else if (resultSet.Cells == mResultSet.Cells)
				needToUpdate = false;
			else if (resultSet.Cells.Count != mResultSet.Cells.Count)
				needToUpdate = true;
			else
			{
				// Only location, expression and state reference affect references. A change in a
				// cell's error flag is reported to the caller but causes no recompute.
				needToUpdate = false;
				for (int i = 0; i < resultSet.Cells.Count; i++)
				{
					SolmetorCell oldCell = (SolmetorCell)mResultSet.Cells[i];
					SolmetorCell newCell = (SolmetorCell)resultSet.Cells[i];
					if ((oldCell.Location != newCell.Location) ||
						(oldCell.Expression != newCell.Expression) ||
						(oldCell.CellStateReference != newCell.CellStateReference))
					{
						needToUpdate = true;
						break;
					}
					// After a structural difference the loop breaks, so this may miss later error
					// changes. The method returns true in that case anyway.
					if (oldCell.Error != newCell.Error)
						errorChange = true;
				}
			}
			
			// Stored even when nothing changed, so GetFirstErrorPrecedent reads the newest error
			// flags.
			mFunctionTable = functionTable;
			mResultSet = resultSet;
			
			if (needToUpdate)
				RecomputeReferences();
			return needToUpdate || errorChange;
		}
		
		private void RecomputeReferences()
		{
			mArray.Clear();
			mDialogCells.Clear();
			
			// Create an empty CellReferenceInfo for each cell to
			// ensure that we have an entry for each cell, even those
			// with no references to/from other cells. Also, generate the
			// dialog cell list.
			SolmetorCellCollection cells = mResultSet.Cells;
			for (int i = 0; i < cells.Count; i++)
			{
				SolmetorCell cell = (SolmetorCell)cells[i];
				// Every cell gets an entry before any dependents are added, so the second pass can
				// find any referenced cell. Entries are added in cell order.
				mArray.Add(new SolmetorCellReferenceInfo(cell.Location));
				if (cell is SolmetorCellDialog)
					mDialogCells.Add(cell);
			}
			
			// Compute the precedents for each cell with an expression, 
			// recording the information in the appropriate table 
			// entry.
			for (int i = 0; i < cells.Count; i++)
			{
				SolmetorCell cell = (SolmetorCell)cells[i];
				// This relies on mArray holding cell i's entry at index i, as filled by the loop
				// above.
				SolmetorCellReferenceInfo info = (SolmetorCellReferenceInfo)mArray[i];
				
				// Get the precedent information
				SolmetorParse parse = SolmetorParse.Parse(mFunctionTable, 
					mResultSet.ProcessorConstants, cell.Expression, 0);
				CellRefRange[] precedentRefs = parse.CellReferences;
				SolmetorCellReference[] precedents;
				int curRefNum;
				// The state reference of a hidden cell is not recorded as a precedent.
				if (cell.CellStateReference != null && !cell.Hidden)
				{
					// This is a set cell with a cell state reference we have to add
					SolmetorCellReference reference = new SolmetorCellReference(cell.Location, 
						new SolmetorCellRange(cell.CellStateReference), true);
					// The state reference takes slot 0, so expression references start at index 1
					// and GetFirstErrorPrecedent checks the state reference first.
					precedents = new SolmetorCellReference[precedentRefs.Length + 1];
					precedents[0] = reference;
					curRefNum = 1;						
				}
				else
				{
					precedents = new SolmetorCellReference[precedentRefs.Length];
					curRefNum = 0;
				}
				
				// Record the rest of the precedent references in the order
				// in which they appear in the parsed expression.
				for (int curSolmetorRef = 0; curSolmetorRef < precedentRefs.Length; curSolmetorRef++)
				{
					SolmetorCellReference reference = new SolmetorCellReference(cell.Location, 
						((SolmetorReferenceRange)precedentRefs[curSolmetorRef]).Range, false);
					precedents[curRefNum] = reference;
					curRefNum++;
				}
				info.SetPrecedents(precedents);
	
				// For each cell in the precedent list, add a entry into its
				// dependent list referring back to this cell.
				foreach (SolmetorCellReference precedent in precedents)
				{
					SolmetorCellCollection referencedCells = 
						cells.GetCells(precedent.ReferencedRange);
					foreach (SolmetorCell referencedCell in referencedCells)
					{
						// The dependent entry is the same SolmetorCellReference object. Its
						// CellLocation is the referring cell, and a range that covers several
						// cells adds it to each of them.
						SolmetorCellReferenceInfo referencedInfo = 
							(SolmetorCellReferenceInfo)mArray.GetItem(referencedCell.Location.GetHashCode());
						referencedInfo.AddDependent(precedent);
					}
				}
			}
		}
		
		// Return the location of the first cell that has an error
		// and is a precedent of the specified cell.
		public SolmetorCellLocation GetFirstErrorPrecedent(SolmetorCellLocation location)
		{
			// Checks precedents in stored order, and cells within a range in GetCells order.
			// Returns Invalid when the location has no entry or no referenced cell is in error.
			SolmetorCellReferenceInfo locationInfo = (SolmetorCellReferenceInfo)this[location];
			if (locationInfo != null)
			{
				foreach (SolmetorCellReference precedent in locationInfo.Precedents)
				{
					foreach (SolmetorCell cell in mResultSet.Cells.GetCells(precedent.ReferencedRange))
					{
						if (cell.Error)
							return cell.Location;
					}
				}
			}
			return SolmetorCellLocation.Invalid;
		}
		
		IEnumerator IEnumerable.GetEnumerator()
		{
			return mArray.GetEnumerator();
		}
		
		private SolmetorResultSet mResultSet;
		private SolmetorFunctionTable mFunctionTable;
		
		private TelvarenHashArray mArray = new TelvarenHashArray();
		private TelvarenHashArray mDialogCells = new TelvarenHashArray();
	}
}
