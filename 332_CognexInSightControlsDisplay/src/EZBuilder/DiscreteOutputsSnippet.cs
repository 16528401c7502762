/*
 * Maps rows of a spreadsheet snippet to discrete outputs. For each output row, one column holds a
 * reference to the cell driving that output (or "0" when there is none), one holds a list-box
 * force setting, and one holds the resulting value after forcing. Getters read these cells from
 * the sensor results and fall back to false, NA, Invalid or an empty string when the index is bad
 * or a cell is missing; setters write expressions or list-box indexes and raise Changed. The
 * snippet also clears references into snippets that are being deleted, and
 * EasyBuilderDiscreteOutputRestore saves and reapplies output assignments by tag name.
 */
using System;
using System.Collections.Generic;
using Cognex.InSight;
using Cognex.InSight.Cell;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// Encapsulates snippet functionality for discrete outputs.
    /// </summary>
    public class DiscreteOutputsSnippet : EasyBuilderSnippet
    {
        /// <summary>
        /// Column holding, per output row, an expression naming the signal cell, or "0" when no
        /// signal is assigned; its row count is the number of outputs.
        /// </summary>
        private SolmetorCellRange mValueRange;
        /// <summary>
        /// Column read by GetSignalValue: the output value after any force is applied, as a float
        /// where nonzero means on.
        /// </summary>
        private SolmetorCellRange mValueWithForceRange;
        /// <summary>
        /// Column of list-box cells whose selected index is the output's DiscreteIOForce.
        /// </summary>
        private SolmetorCellRange mForceRange;

        /// <summary>
        /// Output indexes (rows in the value column) that the constructor binds to the job pass and
        /// fail cells on 2000-series sensors.
        /// </summary>
        private const int mIS2000PassLED = 4;
        private const int mIS2000FailLED = 5;

        internal DiscreteOutputsSnippet(EasyBuilderSystem ezSystem, SolmetorCellRange cellRange)
            : base(ezSystem, cellRange)
        {
            // The three columns sit just right of the snippet's first column, in the order value,
            // force, value-with-force, and skip two rows at the top and one at the bottom. For a
            // snippet at column 3, row 10 with 20 rows, they are columns 4, 5 and 6, each covering
            // rows 12 to 28 (17 outputs).
            SolmetorCellRange totalRange = CellRange;
            totalRange.Columns = 1;

            totalRange.Column += 1;
            totalRange.Rows -= 3;
            totalRange.Row += 2;
            mValueRange = totalRange;
            totalRange.Column += 1;
            mForceRange = totalRange;
            totalRange.Column += 1;
            mValueWithForceRange = totalRange;

            // Pre-delete event handler removes any sensor output that exists in our tool
            mEasyBuilderSystem.PreSnippetDelete += new PreToolDeleteEventHandler(mEasyBuilderSystem_PreToolDelete);

            // Outputs 4 and 5 are bound to the job pass/fail cells only when both are unassigned,
            // so an existing assignment to either one is left as it is.
            if (mEasyBuilderSystem.InSight != null && mEasyBuilderSystem.InSight.Sensor != null && mEasyBuilderSystem.InSight.Sensor.Is2000Series)
            {
                if (!GetSignalCellLocation(mIS2000PassLED).IsValid)
                {
                    if (!GetSignalCellLocation(mIS2000FailLED).IsValid)
                    {
                        SetSignalCell(mIS2000PassLED, mEasyBuilderSystem.JobPassFail.PassLocation);
                        SetSignalCell(mIS2000FailLED, mEasyBuilderSystem.JobPassFail.FailLocation);
                    }
                }
            }
        }

        /// <summary>
        /// maximum number of outputs
        /// </summary>
        public int MaxOutputs
        {
            get { return mValueRange.Rows; }
        }

        /// <summary>
        /// True only when every row of the force column holds a list-box cell; the loop stops at
        /// the first row that does not.
        /// </summary>
        internal bool IsValid
        {
            get
            {
                // if any force cells don't exist, then invalid
                bool valid = true;
                SolmetorCellLocation cloc = mForceRange.Location;
                for (int i = mForceRange.Row; i <= mForceRange.LastRow; i++)
                {
                    cloc.Row = i;
                    SolmetorCellListBox cell = mEasyBuilderSystem.InSight.Results.Cells[cloc] as SolmetorCellListBox;
                    if (cell == null)
                    {
                        valid = false;
                        break;
                    }
                }
                return valid;
            }
        }

        protected override void DisposeInternal()
        {
            // Removing a newly built delegate works because delegates compare equal by target and
            // method, so this detaches the handler added in the constructor.
            mEasyBuilderSystem.PreSnippetDelete -= new PreToolDeleteEventHandler(mEasyBuilderSystem_PreToolDelete);

            base.DisposeInternal();
        }

        /// <summary>
        /// Runs before any snippet is deleted: each output whose signal cell lies inside the
        /// deleted snippet's range is reset to "0", so it does not keep referring to a removed
        /// cell.
        /// </summary>
        void mEasyBuilderSystem_PreToolDelete(object sender, PreSnippetDeleteEventArgs e)
        {
            for (int i = 0; i < mValueRange.Rows; ++i)
            {
                SolmetorCellLocation loc = GetSignalCellLocation(i);
                if (loc.IsValid)
                {
                    if (e.Snippet.CellRange.Contains(loc))
                    {
                        SetSignalCell(i, SolmetorCellLocation.Invalid);
                    }
                }
            }
        }

        /// <summary>
        /// whether any of the signals are forced
        /// </summary>
        public bool HasForces
        {
            get
            {
                bool hasforces = false;
                // Returns true as soon as one output's force is anything other than NA.
                for (int i = 0; i < mForceRange.Rows; ++i)
                {
                    DiscreteIOForce force = GetForce(i);
                    if (force != DiscreteIOForce.NA)
                    {
                        hasforces = true;
                        break;
                    }
                }
                return hasforces;
            }
        }

        /// <summary>
        /// gets the current signal value
        /// </summary>
        /// <param name="index">output index</param>
        /// <returns>signal value</returns>
        public bool GetSignalValue(int index)
        {
            bool val = false;
            if (index >= 0 && index < mValueRange.Rows)
            {
                if (mEasyBuilderSystem.InSight != null && mEasyBuilderSystem.InSight.Results != null)
                {
                    // Reads the value-with-force column, so a forced output reports its forced
                    // state; an out-of-range index, a missing connection or a non-float cell gives
                    // false.
                    SolmetorCellLocation loc = mValueWithForceRange.Location;
                    loc.Row += index;
                    SolmetorCellFloat cell = mEasyBuilderSystem.InSight.Results.Cells[loc] as SolmetorCellFloat;
                    if (cell != null)
                    {
                        val = (cell.Value != 0f);
                    }
                }
            }
            return val;
        }

        internal SolmetorCellLocation GetSignalCellLocation(int index)
        {
            SolmetorCellLocation loc = SolmetorCellLocation.Invalid;
            if (index >= 0 && index < mValueRange.Rows)
            {
                if (mEasyBuilderSystem.InSight.Results != null)
                {
                    SolmetorCellLocation cloc = mValueRange.Location;
                    cloc.Row += index;
                    SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[cloc];
                    // "0" is the marker that SetSignalCell writes for no signal, so it yields
                    // Invalid without a parse attempt; any other expression that cannot be parsed
                    // as a cell location is also reported as Invalid.
                    if (cell != null && !cell.GetExpression().Equals("0"))
                    {
                        try
                        {
                            loc = new SolmetorCellLocation(cell.GetExpression());
                        }
                        catch { }
                    }
                }
            }
            return loc;
        }

        /// <summary>
        /// The selected signal
        /// </summary>
        /// <param name="index">output index</param>
        /// <returns>signal name</returns>
        public string GetSignal(int index)
        {
            string sig = string.Empty;
            SolmetorCellLocation loc = GetSignalCellLocation(index);
            if (loc.IsValid)
            {
                // The location is turned into a name through the symbolic tag map; an unassigned
                // output or an untagged cell gives an empty string.
                SolmetorSymbolicTag tag = mEasyBuilderSystem.InSight.GetInternalIsp().EvMessageHandler.TagMapCollection[loc];
                if (tag != null)
                {
                    sig = tag.Name;
                }
            }

            return sig;
        }

        /// <summary>
        /// Sets the signal
        /// </summary>
        /// <param name="index">output index</param>
        /// <param name="signal">signal name</param>
        public void SetSignal(int index, string signal)
        {
            SolmetorSymbolicTag tag = mEasyBuilderSystem.InSight.GetInternalIsp().EvMessageHandler.TagMapCollection[signal];
            // A name not found in the tag map leaves the output unchanged and raises no Changed
            // event.
            if (tag != null)
            {
                SetSignalCell(index, tag.Location);
            }
        }

        /// <summary>
        /// Sets the signal
        /// </summary>
        /// <param name="index">output index</param>
        /// <param name="signalLocation">Signal location</param>
        public void SetSignalCell(int index, SolmetorCellLocation signalLocation)
        {
            if (index >= 0 && index < mValueRange.Rows)
            {
                // Writes happen only while the sensor is online; otherwise nothing changes and
                // Changed is not raised. An invalid location writes "0", which
                // GetSignalCellLocation reads back as unassigned.
                if (mEasyBuilderSystem.InSight.Results != null && mEasyBuilderSystem.InSight.State == SolmetorInSightState.Online)
                {
                    SolmetorCellLocation loc = mValueRange.Location;
                    loc.Row += index;
                    if (signalLocation.IsValid)
                    {
                        mEasyBuilderSystem.InSight.SetExpression(loc, signalLocation.ToString(true, true), true);
                    }
                    else
                    {
                        mEasyBuilderSystem.InSight.SetExpression(loc, "0", true);
                    }
                    FireChanged();
                }
            }
        }

        private void FireChanged()
        {
            if (Changed != null) Changed(this, EventArgs.Empty);
        }

        /// <summary>
        /// event firet when output changes.  
        /// </summary>
        public event EventHandler Changed;

        /// <summary>
        /// gets the force for the output at the given index
        /// </summary>
        /// <param name="index">output index</param>
        /// <returns>Force</returns>
        public DiscreteIOForce GetForce(int index)
        {
            // Stays NA for an out-of-range index, missing results or a cell that is not a list
            // box.
            DiscreteIOForce force = DiscreteIOForce.NA;
            if (index >= 0 && index < mForceRange.Rows)
            {
                if (mEasyBuilderSystem.InSight.Results != null)
                {
                    SolmetorCellLocation loc = mForceRange.Location;
                    loc.Row += index;
                    SolmetorCellListBox cell = mEasyBuilderSystem.InSight.Results.Cells[loc] as SolmetorCellListBox;
                    if (cell != null)
                    {
                        // The list box's selected index is taken directly as the DiscreteIOForce
                        // value, and SetForce writes the same cast back, so list entries line up
                        // with enum values.
                        force = (DiscreteIOForce)cell.Value;
                    }
                }
            }
            return force;
        }

        /// <summary>
        /// Sets the output force
        /// </summary>
        /// <param name="index">output index</param>
        /// <param name="force">Force enum</param>
        public void SetForce(int index, DiscreteIOForce force)
        {
            if (index >= 0 && index < mForceRange.Rows)
            {
                if (mEasyBuilderSystem.InSight.Results != null)
                {
                    SolmetorCellLocation loc = mForceRange.Location;
                    loc.Row += index;
                    // Communication and argument failures are swallowed; because FireChanged
                    // follows the write, Changed is raised only when the write succeeds.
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
        }

        internal EasyBuilderDiscreteOutputRestore CreateBackup()
        {
            return (new EasyBuilderDiscreteOutputRestore(this));
        }

    }

    /// <summary>
    /// Captures each output's signal as a tag name rather than a cell location, so RestoreSettings
    /// reassigns outputs through the tag map by output index. Only signal assignments are kept;
    /// forces are not.
    /// </summary>
    internal class EasyBuilderDiscreteOutputRestore
    {
        private readonly List<String> mSignals;

        internal EasyBuilderDiscreteOutputRestore(DiscreteOutputsSnippet discreteOutputs)
        {
            mSignals = new List<string>();
            for (int i = 0; i < discreteOutputs.MaxOutputs; ++i)
            {
                mSignals.Add(discreteOutputs.GetSignal(i));
            }
        }

        /// <summary>
        /// if sensor saving/loading as part of another operation (like saving we select a job on the sensor, we need to restore after.)
        /// </summary>
        internal void RestoreSettings(DiscreteOutputsSnippet discreteOutputs)
        {
            for (int i = 0; i < discreteOutputs.MaxOutputs; ++i)
            {
                string signal = mSignals[i];
                // Empty entries, from outputs that had no signal or no tag, are skipped, so
                // restoring never clears an assignment the target already has.
                if (!string.IsNullOrEmpty(signal))
                {
                    discreteOutputs.SetSignal(i, signal);
                }
            }
        }
    }
}
