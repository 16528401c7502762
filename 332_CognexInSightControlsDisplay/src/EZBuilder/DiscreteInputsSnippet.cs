/*
 * Describes a block of discrete inputs in the EasyBuilder spreadsheet and reads and writes the
 * block's cells through the live results. The constructor takes the block's cell range and derives
 * three one-column ranges from it: signal names, forces and values with force applied. It also
 * finds the reset-counter cells by their tags. Forces are read from list box cells and cast to
 * DiscreteIOForce, and signal values are read from float cells, where nonzero means on. Writing a
 * force goes through SetListBoxIndex and then raises Changed.
 */
using System;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.Display.Resources;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    #region DiscreteInputsSnippet
    /// <summary>
    /// DiscreteInputsSnippet provides an interface to retrieve information about 
    /// a portion of the EZBuilder tool that has been designated as a block of 
    /// up to 16 Discrete Inputs.
    /// </summary>
    public class DiscreteInputsSnippet : EasyBuilderSnippet
    {
        private readonly SolmetorCellRange mStringsRange;
        #region private members
        private SolmetorCellRange mForceRange;
        private SolmetorCellRange mValueWithForceRange;
        private SolmetorCellLocation mResetCountersIndexLocation;
        private SolmetorCellLocation mResetCountersEventLocation;
        #endregion

        #region construction

        /// <summary>
        /// Internal contructor used to create instances 
        /// by parsing the design time information from the spreadsheet.
        /// </summary>
        /// <param name="ezSystem"></param>
        /// <param name="cellRange"></param>
        internal DiscreteInputsSnippet(EasyBuilderSystem ezSystem, SolmetorCellRange cellRange)
            :base(ezSystem, cellRange)
        {
            // The sub-ranges skip two rows at the top and one more row at the bottom. For example,
            // a block at row 10, column 5 with 20 rows gives ranges starting at row 12 with 17
            // rows each. Names sit at column 6, forces at column 8 and values at column 9.
            SolmetorCellRange range = cellRange;
            range.Columns = 1;
            range.Rows -= 3;
            range.Row += 2;
            range.Column += 1;
            mStringsRange = range;

            range.Column += 2;
            mForceRange = range;

            range.Column += 1;
            mValueWithForceRange = range;

            mResetCountersIndexLocation = FindTaggedLocation("ResetCountersIndex");
            mResetCountersEventLocation = FindTaggedLocation("ResetCountersEvent");
            // The reset event cell is passed to JobPassFail only when its tag was found and a
            // JobPassFail object exists.
            if (mResetCountersEventLocation.IsValid && mEasyBuilderSystem.JobPassFail != null)
                mEasyBuilderSystem.JobPassFail.SetDiscreteResetCountersLocation(mResetCountersEventLocation);
            UpdateSymbolicTags(false);  // do not force, InSight will be null if this is being created in the backboard
        }


        #endregion

        public int ResetCountersIndex
        {
            get { return mEasyBuilderSystem.GetCellEditInt(mResetCountersIndexLocation, -1); }
            // UpdateResults runs after every write, so a new index reaches the results without a
            // separate refresh.
            set { mEasyBuilderSystem.SetCellEditInt(mResetCountersIndexLocation, value, true); mEasyBuilderSystem.UpdateResults(); }
        }

        public SolmetorCellLocation ResetCountersIndexLocation
        {
            get { return mResetCountersIndexLocation; }
        }

        public SolmetorCellLocation ResetCountersEventLocation
        {
            get { return mResetCountersEventLocation; }
        }

        /// <summary>
        /// Walks the value range row by row, numbering cells from 0, and gives each cell an old tag
        /// and a new tag. For example, the second cell pairs "Inputs.Line_1" with the group and
        /// property names from InSightDisplay. Nothing happens when there is no InSight connection
        /// or no result set.
        /// </summary>
        internal void UpdateSymbolicTags(bool forceUpdate)
        {
            if (mEasyBuilderSystem.InSight != null)
            {
                SolmetorResultSet set = mEasyBuilderSystem.InSight.Results;
                if (set != null)
                {
                    SolmetorCellLocation rangeConstLocation = mValueWithForceRange.Location;
                    int idx = 0;
                    for (int r = mValueWithForceRange.Row; r <= mValueWithForceRange.LastRow; r++)
                    {
                        rangeConstLocation.Row = r;
                        for (int c = mValueWithForceRange.Column; c <= mValueWithForceRange.LastColumn; c++, idx++)
                        {
                            rangeConstLocation.Column = c;
                            string oldTag = String.Format("{0}.{1}_{2}", "Inputs", "Line", idx);
                            string newTag = String.Format("{0}.{1}_{2}", InSightDisplay.InputsGroupName, InSightDisplay.LinePropertyName, idx);
                            mEasyBuilderSystem.SetSymbolicTag(rangeConstLocation, oldTag, newTag, forceUpdate);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Determines if any of the discrete inputs are using a force.
        /// </summary>
        public bool HasForces
        {
            get
            {
                bool result = false;
                // The loop stops at the first force that is not NA. The index is relative to the
                // first force row, as GetForce expects.
                for (int i = 0; i < mForceRange.Rows; ++i)
                {
                    if (GetForce(i) != DiscreteIOForce.NA)
                    {
                        result = true;
                        break;
                    }
                }
                return result;
            }
        }

        internal bool IsValid
        {
            get
            {
                bool valid = true;
                SolmetorCellLocation loc = mForceRange.Location;
                // The block is invalid as soon as any row of the force range does not hold a list
                // box cell.
                for (int i = mForceRange.Row; i <= mForceRange.LastRow; ++i)
                {
                    loc.Row = i;
                    SolmetorCellListBox cell = mEasyBuilderSystem.InSight.Results.Cells[loc] as SolmetorCellListBox;
                    if (cell == null)
                    {
                        valid = false;
                        break;
                    }
                }
                return valid;
            }
        }

        internal SolmetorCellRange SignalNamesRange
        {
            get
            {
                return mStringsRange;
            }
        }

        public SolmetorCellRange ValueWithForceRange
        {
            get { return mValueWithForceRange; }
        }

        public bool GetSignalValue(int index)
        {
            bool value = false;
            // The index counts rows from the top of the value range. The result is false when the
            // index is out of range, there is no connection or result set, or the cell is not a
            // float cell.
            if (index >= 0 && index < mValueWithForceRange.Rows && mEasyBuilderSystem.InSight != null && mEasyBuilderSystem.InSight.Results != null)
            {
                SolmetorCellLocation loc = mValueWithForceRange.Location;
                loc.Row += index;
                SolmetorCellFloat cell = mEasyBuilderSystem.InSight.Results.Cells[loc] as SolmetorCellFloat;
                if (cell != null)
                {
                    value = cell.Value != 0;
                }
            }
            return value;
        }

        public DiscreteIOForce GetForce(int index)
        {
            DiscreteIOForce force = DiscreteIOForce.NA;
            // The result falls back to NA when the index is out of range or the cell is not a list
            // box. Otherwise the selected list index is cast directly to DiscreteIOForce.
            if (index >= 0 && index < mForceRange.Rows && mEasyBuilderSystem.InSight.Results != null)
            {
                SolmetorCellLocation loc = mForceRange.Location;
                loc.Row += index;
                SolmetorCellListBox cell = mEasyBuilderSystem.InSight.Results.Cells[loc] as SolmetorCellListBox;
                if (cell != null)
                {
                    force = (DiscreteIOForce)cell.Value;
                }
            }
            return force;
        }
        /// <summary>
        /// Sets the discrete force.
        /// </summary>
        /// <param name="index">Index of item to update.</param>
        /// <param name="force">New force.</param>
        public void SetForce(int index, DiscreteIOForce force)
        {
            // An out-of-range index is ignored. Communication and argument exceptions are
            // swallowed, so Changed is raised only after SetListBoxIndex returns without throwing.
            if (index >= 0 && index < mForceRange.Rows && mEasyBuilderSystem.InSight.Results != null)
            {
                SolmetorCellLocation loc = mForceRange.Location;
                loc.Row += index;
                try
                {
                    mEasyBuilderSystem.InSight.SetListBoxIndex(loc, (int)force);
                    FireChanged();
                }
                catch (SolmetorCommunicationException)
                {
                }
                catch (ArgumentException)
                {
                }
            }
        }


        private void FireChanged()
        {
            // The null check covers the case where no handler is subscribed.
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }

        public event EventHandler Changed;
    }
    #endregion
}
