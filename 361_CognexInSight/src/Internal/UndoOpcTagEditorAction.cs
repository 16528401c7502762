/*
 * Undoes and redoes edits made in the OPC tag editor by comparing the tag collection before and
 * after the edit. SaveState matches tags by cell location and sorts those locations into changed,
 * removed and added lists. Redo sends names for added and changed cells from the new collection
 * and clears removed ones. Undo sends names for removed and changed cells from the original
 * collection and clears added ones. Do builds the lists only if SaveState has not run, then
 * redoes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Cognex.NetworkServer.ServiceBase;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// Perform an undo/redo on a change on the OPC-Tag editor
    /// </summary>
    [Guid("581B6060-0C78-42A5-8C1B-F56EC8DDB591")]
    public class UndoOpcTagEditorAction : UndoAction, IUndoAction
    {
        /// <summary>
        /// Both constructors store the two collections; this one takes the client directly.
        /// </summary>
        public UndoOpcTagEditorAction(SolmetorIspClient isp, SolmetorSymbolicTagCollection originalTagCollection, SolmetorSymbolicTagCollection newTagCollection)
        {
            mInitialOpcTagMapCollection = originalTagCollection;
            mChangedOpcTagMapCollection = newTagCollection;
            mIsp = isp;
        }

        public UndoOpcTagEditorAction(SolmetorInSight insight, SolmetorSymbolicTagCollection originalTagCollection, SolmetorSymbolicTagCollection newTagCollection)
        {
            mInitialOpcTagMapCollection = originalTagCollection;
            mChangedOpcTagMapCollection = newTagCollection;
            // Gets the client from the InSight object instead.
            mIsp = insight.GetInternalIsp();
        }

        /// <summary>
        /// Adds CostOf for both stored collections to a base of 128.
        /// </summary>
        public int Cost
        {
            get
            {
                return 128
                    + UndoAction.CostOf(mInitialOpcTagMapCollection)
                    + UndoAction.CostOf(mChangedOpcTagMapCollection);
            }
        }

        #region Members

        readonly SolmetorSymbolicTagCollection mInitialOpcTagMapCollection;
        readonly SolmetorSymbolicTagCollection mChangedOpcTagMapCollection;
        /// <summary>
        /// Locations present in both collections whose tags are not equal.
        /// </summary>
        readonly List<SolmetorCellLocation> mChanged = new List<SolmetorCellLocation>();
        /// <summary>
        /// Locations found only in the new collection.
        /// </summary>
        readonly List<SolmetorCellLocation> mAdded = new List<SolmetorCellLocation>();
        /// <summary>
        /// Locations found only in the original collection.
        /// </summary>
        readonly List<SolmetorCellLocation> mRemoved = new List<SolmetorCellLocation>();
        /// <summary>
        /// Set by SaveState, so Do does not rebuild the lists when SaveState already ran.
        /// </summary>
        bool mSavedState;
        readonly SolmetorIspClient mIsp;

        #endregion

        #region IUndoAction Members

        public string Text
        {
            get { return Cognex.InSight.Resources.InSight.UndoActionOPCTagChanges; }
        }

        /// <summary>
        /// Each location is compared across both collections with nested loops, so work grows with
        /// the product of their sizes. Example: original tags at A1 and B2 and new tags at B2
        /// (renamed) and C3 give changed B2, removed A1 and added C3.
        /// </summary>
        public void SaveState()
        {
            mRemoved.Clear();
            mAdded.Clear();
            mChanged.Clear();
            foreach (SolmetorSymbolicTag initTag in mInitialOpcTagMapCollection)
            {
                bool cellRemoved = false;
                foreach (SolmetorSymbolicTag newTag in mChangedOpcTagMapCollection)
                {
                    // The first tag at the same location decides the case; the flag set here means
                    // the location was found, so it is not counted as removed.
                    if (initTag.Location == newTag.Location)
                    {
                        if (!initTag.Equals(newTag))
                        {
                            mChanged.Add(initTag.Location);
                        }
                        // Location exist on both collection
                        cellRemoved = true;
                        break;
                    }
                }

                if (!cellRemoved)
                {
                    mRemoved.Add(initTag.Location);
                }
            }

            // Second pass finds locations that appear only in the new collection.
            foreach (SolmetorSymbolicTag newTag in mChangedOpcTagMapCollection)
            {
                bool newCell = false;
                foreach (SolmetorSymbolicTag tag in mInitialOpcTagMapCollection)
                {
                    if (tag.Location == newTag.Location)
                    {
                        newCell = true;
                        break;
                    }
                }
                if (!newCell)
                {
                    mAdded.Add(newTag.Location);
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
            // add, change
            // we don't care about the order we try to add and change since at the moment
            // the engine doesn't verify the validity of a new name when it is set to a cell 
            // even if that name already exists in another cell
            List<SolmetorCellLocation> allCells = new List<SolmetorCellLocation>();
            allCells.AddRange(mAdded);
            allCells.AddRange(mChanged);
            foreach (SolmetorCellLocation loc in allCells)
            {
                foreach (SolmetorSymbolicTag tag in mChangedOpcTagMapCollection)
                {
                    if (tag.Location == loc)
                    {
                        // An argument or communication error for one cell is caught, and the loop
                        // moves on to the next location.
                        try
                        {
                            this.mIsp.EvMessageHandler.SendSetCellName(tag);
                        }
                        catch (ArgumentException)
                        {
                            break;
                        }
                        catch (SolmetorCommunicationException)
                        {
                            break;
                        }
                        break;
                    }
                }
            }

            // remove
            foreach (SolmetorCellLocation loc in mRemoved)
            {
                foreach (SolmetorSymbolicTag tag in mInitialOpcTagMapCollection)
                {
                    if (tag.Location == loc)
                    {
                        this.mIsp.EvMessageHandler.SendClearName(loc, tag.Name);
                        break;
                    }
                }
            }
        }

        public void Undo()
        {
            // add, change
            // we don't care about the order we try to add and change since at the moment
            // the engine doesn't verify the validity of a new name when it is set to a cell 
            // even if that name already exists in another cell
            List<SolmetorCellLocation> allCells = new List<SolmetorCellLocation>();
            allCells.AddRange(mRemoved);
            allCells.AddRange(mChanged);
            foreach (SolmetorCellLocation loc in allCells)
            {
                foreach (SolmetorSymbolicTag tag in mInitialOpcTagMapCollection)
                {
                    if (tag.Location == loc)
                    {
                        try
                        {
                            // Sends location, name and OPC exposure flag separately, where Redo
                            // passes the tag itself.
                            this.mIsp.EvMessageHandler.SendSetCellName(loc, tag.Name, tag.ExposeToOpc);
                        }
                        catch (ArgumentException)
                        {
                            break;
                        }
                        catch (SolmetorCommunicationException)
                        {
                            break;
                        }
                        break;
                    }
                }
            }

            // remove
            foreach (SolmetorCellLocation loc in mAdded)
            {
                // Added locations exist only in the new collection, so their names are taken from
                // there.
                foreach (SolmetorSymbolicTag tag in mChangedOpcTagMapCollection)
                {
                    if (tag.Location == loc)
                    {
                        this.mIsp.EvMessageHandler.SendClearName(loc, tag.Name);
                        break;
                    }
                }
            }
        }

        #endregion
    }
}
