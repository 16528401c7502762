using System;
using System.Collections.Generic;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// Action that sets the OPC tag txt Editor tag values.
	/// </summary>
	[System.Runtime.InteropServices.Guid("581B6060-0C78-42A5-8C1B-F56EC8DDB591")]
	public class UndoOpcTagEditorAction : UndoAction, IUndoAction
	{
		/// <summary>
		/// Both collections are kept by reference; SaveState compares them by tag location, so
		/// neither should be changed after construction.
		/// </summary>
		readonly SolmetorSymbolicTagCollection mInitialOpcTagMapCollection;
		readonly SolmetorSymbolicTagCollection mChangedOpcTagMapCollection;
		readonly SolmetorIspClient mIsp;

		/// <summary>
		/// Cost of this action in terms of undo buffer size
		/// </summary>
		public int Cost
		{
			get
			{
				// Fixed overhead plus the estimated size of both tag collections.
				int cost = 128; // estimated overhead cost
				cost += CostOf(mInitialOpcTagMapCollection);
				cost += CostOf(mChangedOpcTagMapCollection);
				return cost;
			}
		}


		/// <summary>
		/// Initializes a new instance 
		/// </summary>
		/// <param name="isp"></param>
		/// <param name="originalTagCollection"></param>
		/// <param name="newTagCollection"></param>
        public UndoOpcTagEditorAction(SolmetorIspClient isp, SolmetorSymbolicTagCollection originalTagCollection, SolmetorSymbolicTagCollection newTagCollection)
		{
			mInitialOpcTagMapCollection = originalTagCollection;

			mChangedOpcTagMapCollection = newTagCollection;
			mIsp = isp;
		}
        /// <summary>
        /// Initializes a new instance 
        /// </summary>
        /// <param name="insight"></param>
        /// <param name="originalTagCollection"></param>
        /// <param name="newTagCollection"></param>
        public UndoOpcTagEditorAction(SolmetorInSight insight, SolmetorSymbolicTagCollection originalTagCollection, SolmetorSymbolicTagCollection newTagCollection)
        {
            mInitialOpcTagMapCollection = originalTagCollection;
            mChangedOpcTagMapCollection = newTagCollection;
            mIsp = insight.GetInternalIsp();
        }

		/// <summary>
		/// Filled by SaveState: locations whose tag differs, appears only in the new collection, or
		/// appears only in the old one.
		/// </summary>
		private readonly List<SolmetorCellLocation> mChanged = new List<SolmetorCellLocation>();
		private readonly List<SolmetorCellLocation> mAdded = new List<SolmetorCellLocation>();
		private readonly List<SolmetorCellLocation> mRemoved = new List<SolmetorCellLocation>();

		/// <summary>
		/// Returns a string describing the action
		/// </summary>
		public string Text
		{
			get { return Resources.Strings.UndoActionOPCTagChanges(); }
		}

		/// <summary>
		/// Set once SaveState has run, so Do does not rebuild the three lists a second time.
		/// </summary>
		private bool mSavedState; // just prevent unnecessary work if manager's recover mode calls SaveState()
								  /// <summary>
								  /// Saves any current state
								  /// </summary>
		public void SaveState()
		{
			// determine whether row, column or cell was removed or changed from the originating host edit session
			mRemoved.Clear();
			mAdded.Clear();
			mChanged.Clear();

			// Quadratic scan by location; a location in both collections with equal tags lands in
			// none of the lists.
			foreach (SolmetorSymbolicTag tag in mInitialOpcTagMapCollection)
			{
				bool found = false;
				foreach (SolmetorSymbolicTag newTag in mChangedOpcTagMapCollection)
				{
					if (tag.Location.Equals(newTag.Location))
					{
						// cell location was in both edit sessions
						if (!tag.Equals(newTag))
						{
							mChanged.Add(tag.Location);
						}
						found = true;
						break;
					}
				}

				if (!found)
				{
					mRemoved.Add(tag.Location);
				}
			}

			// Second pass finds locations present only in the new collection; these are the added
			// tags.
			foreach (SolmetorSymbolicTag tag in mChangedOpcTagMapCollection)
			{
				bool found = false;
				foreach (SolmetorSymbolicTag tag2 in mInitialOpcTagMapCollection)
				{
					if (tag2.Location.Equals(tag.Location))
					{
						found = true;
						break;
					}
				}

				if (!found)
				{
					mAdded.Add(tag.Location);
				}
			}

			mSavedState = true;
		}

		/// <summary>
		/// Does this action
		/// </summary>
		public void Do()
		{
			// Do may run without a prior SaveState call, so the diff lists are built here if
			// needed.
			if (!mSavedState) { SaveState(); }

			Redo();
        }

		/// <summary>
		/// redoes an already executed action
		/// </summary>
		public void Redo()
		{
			// Added and changed locations both take the new tag; removed ones are cleared by old
			// name afterwards.
			List<SolmetorCellLocation> changedLocations = new List<SolmetorCellLocation>();
			changedLocations.AddRange(mAdded);
			changedLocations.AddRange(mChanged);

			foreach (SolmetorCellLocation changedLocation in changedLocations)
			{
				foreach (SolmetorSymbolicTag tag in mChangedOpcTagMapCollection)
				{
					if (tag.Location.Equals(changedLocation))
					{
						try
						{
							// A rejected or undeliverable name is skipped so the remaining tags
							// are still sent.
							mIsp.EvMessageHandler.SendSetCellName(tag);
							break;
						}
						catch (ArgumentException) { break; }
						catch (SolmetorCommunicationException) { break; }
					}
				}
			}

			foreach (SolmetorCellLocation changedLocation in mRemoved)
			{
				foreach (SolmetorSymbolicTag tag in mInitialOpcTagMapCollection)
				{
					if (tag.Location.Equals(changedLocation))
					{
						// Unlike the set calls above, a failure here is not caught and ends the
						// loop.
						mIsp.EvMessageHandler.SendClearName(changedLocation, tag.Name);
						break;
					}
				}
			}
		}

		/// <summary>
		/// Undoes an executed action
		/// </summary>
		public void Undo()
		{
			// Mirror of Redo: removed and changed locations get their old name and OPC exposure
			// back, added ones are cleared.
			List<SolmetorCellLocation> changedLocations = new List<SolmetorCellLocation>();
			changedLocations.AddRange(mRemoved);
			changedLocations.AddRange(mChanged);

			foreach (SolmetorCellLocation changedLocation in changedLocations)
			{
				foreach (SolmetorSymbolicTag tag in mInitialOpcTagMapCollection)
				{
					if (tag.Location.Equals(changedLocation))
					{
						try
						{
							mIsp.EvMessageHandler.SendSetCellName(changedLocation, tag.Name, tag.ExposeToOpc);
							break;
						}
						catch (ArgumentException) { break; }
						catch (SolmetorCommunicationException) { break; }
					}
				}
			}

			foreach (SolmetorCellLocation changedLocation in mAdded)
			{
				foreach (SolmetorSymbolicTag tag in mChangedOpcTagMapCollection)
				{
					if (tag.Location.Equals(changedLocation))
					{
						// The new name is cleared, since the old collection holds no tag at this
						// location.
						mIsp.EvMessageHandler.SendClearName(changedLocation, tag.Name);
						break;
					}
				}
			}
		}

	}

}
