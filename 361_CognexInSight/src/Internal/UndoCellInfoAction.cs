/*
 * Records a cell-info edit as two snapshots, the collection before and the collection after, and
 * turns them into three lists of locations so the sheet can be moved between the two states.
 * SaveState sorts locations into changed, removed and added by matching entries on location. Do
 * builds these lists only on its first call and then runs Redo. Redo writes the new entries at
 * added and changed locations and clears removed ones. Undo writes the old entries at removed and
 * changed locations and clears added ones. All writes go through mInSight.CogSocket.Sheet.
 */
using System;
using System.Collections.Generic;
using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight.Internal
{
	public class UndoCellInfoAction : UndoAction,IUndoAction
	{
		/// <summary>
		/// Cost grows with the size of both snapshots: with 3 initial entries and 2 new ones it is
		/// BaseCost + 5 * 64 = BaseCost + 320.
		/// </summary>
		public int Cost => UndoAction.BaseCost + (mInitialCellInfoCollection.Count + mChangedInfoCollection.Count) * 64;
		private readonly SolmetorCellInfoCollection		mInitialCellInfoCollection;
		private readonly SolmetorCellInfoCollection	mChangedInfoCollection;

		private readonly SolmetorInSight mInSight;

		/// <summary>
		/// Set by SaveState, so that Do computes the location lists only the first time it runs.
		/// </summary>
		private bool mSavedState;

		private readonly List<SolmetorCellLocation> mChanged = new List<SolmetorCellLocation>();
		private readonly List<SolmetorCellLocation> mAdded = new List<SolmetorCellLocation>();
		private readonly List<SolmetorCellLocation> mRemoved = new List<SolmetorCellLocation>();

		public UndoCellInfoAction(SolmetorInSight inSight, SolmetorCellInfoCollection originalCellInfoCollection,
											  SolmetorCellInfoCollection newCellInfoCollection)
		{
			mInitialCellInfoCollection = originalCellInfoCollection;
			mChangedInfoCollection = newCellInfoCollection;
			mInSight = inSight;
		}

		public string Text
		{
			get { return Strings.UndoActionCellNameChanges(); }
		}

		public void SaveState()
		{
			// Clearing first lets SaveState run again without listing a location twice.
			mRemoved.Clear();
			mAdded.Clear();
			mChanged.Clear();

			foreach (SolmetorCellInfo cellInfo in mInitialCellInfoCollection)
			{
				// The flag becomes true when the new collection has an entry at the same location.
				// A matched entry that differs goes to mChanged, and an unmatched one goes to
				// mRemoved. For example, old entries at a and b with new entries at b (different)
				// and c give changed b and removed a, and the second pass adds c.
				bool removed = false;
				foreach (SolmetorCellInfo newCellInfo in mChangedInfoCollection)
				{
					SolmetorCellLocation location = cellInfo.Location;
					if (location.Equals(newCellInfo.Location))
					{
						if (!cellInfo.Equals(newCellInfo))
						{
							mChanged.Add(cellInfo.Location);
						}
						removed = true;
						break;
					}
				}
				if (!removed)
				{
					mRemoved.Add(cellInfo.Location);
				}
			}

			// Second pass: any new entry whose location has no entry in the initial collection is
			// recorded as added.
			foreach (SolmetorCellInfo newCellInfo in mChangedInfoCollection)
			{
				bool added = false;
				foreach (SolmetorCellInfo cellInfo in mInitialCellInfoCollection)
				{
					SolmetorCellLocation location = cellInfo.Location;
					if (location.Equals(newCellInfo.Location))
					{
						added = true;
						break;
					}
				}
				if (!added)
				{
					mAdded.Add(newCellInfo.Location);
				}
			}

			mSavedState = true;
		}

		public void Do()
		{
			if (!mSavedState)
			{
				SaveState();
			}
			Redo();
		}

		public void Redo()
		{
			List<SolmetorCellLocation> adding = new List<SolmetorCellLocation>();
			adding.AddRange(mAdded);
			adding.AddRange(mChanged);
			
			// For each target location the matching entry of the new collection is written. A
			// range or communication error ends the search for that location only, so the
			// remaining locations are still written.
			foreach (SolmetorCellLocation location in adding)
			{
				foreach (SolmetorCellInfo newCellInfo in mChangedInfoCollection)
				{
					SolmetorCellLocation newLocation = newCellInfo.Location;
					if (newLocation.Equals(location))
					{
						try
						{
							mInSight.CogSocket.Sheet.SetCellInfo(newCellInfo);
						}
						catch (ArgumentException)
						{//range exception
							break;
						}
						catch (SolmetorCommunicationException)
						{//communication exception
							break;
						}
						break;
					}
				}
			}

			// Removed locations are cleared after all writes, using the location stored in the
			// initial entry.
			foreach (SolmetorCellLocation location in mRemoved)
			{
				foreach (SolmetorCellInfo cellInfo in mInitialCellInfoCollection)
				{
					SolmetorCellLocation newLocation = cellInfo.Location;
					if (newLocation.Equals(location))
					{
						mInSight.CogSocket.Sheet.ClearCellInfo(cellInfo.Location);
						break;
					}
				}
			}
		}

		public void Undo()
		{
			List<SolmetorCellLocation> adding = new List<SolmetorCellLocation>();
			adding.AddRange(mRemoved);
			adding.AddRange(mChanged);

			// Restores the initial entries at removed and changed locations, with the same
			// per-location error handling as Redo.
			foreach (SolmetorCellLocation location in adding)
			{
				foreach (SolmetorCellInfo cellInfo in mInitialCellInfoCollection)
				{
					SolmetorCellLocation newLocation = cellInfo.Location;
					if (newLocation.Equals(location))
					{
						try
						{
							mInSight.CogSocket.Sheet.SetCellInfo(cellInfo);
						}
						catch (ArgumentException)
						{//range exception
							break;
						}
						catch (SolmetorCommunicationException)
						{//communication exception
							break;
						}
						break;
					}
				}
			}

			// Clears the locations that only the new collection held, which returns the sheet to
			// its initial set of entries.
			foreach (SolmetorCellLocation location in mAdded)
			{
				foreach (SolmetorCellInfo newCellInfo in mChangedInfoCollection)
				{
					SolmetorCellLocation newLocation = newCellInfo.Location;
					if (newLocation.Equals(location))
					{
						mInSight.CogSocket.Sheet.ClearCellInfo(location);
						break;
					}
				}
			}
		}
	}
}
