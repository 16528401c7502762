/*
 * Binds the cells of a plot-world-origin snippet to typed properties. The constructor finds the
 * tagged Enabled, axis-length and two axis-color cells. Each property reads or writes the live
 * result cell at its location only when the location is valid, results exist and the cell has the
 * expected control type. For its whole life the snippet also listens to ToolsChanged and keeps the
 * cell two rows below the range start in step with the system's calibration method;
 * DisposeInternal removes that handler. Only the Enabled setter raises Changed.
 */
using System;
using Cognex.Telvaren;
using Cognex.InSight.Controls.Display.Resources;

namespace Cognex.InSight.Controls.Display.EZBuilder {
    /// <summary>
    /// Represents the instance of the PlotWorldOrigin Snippet (Create/Select a UserPlotWorldOrigin).
    /// </summary>
    public class PlotWorldOriginSnippet : EasyBuilderSnippet
    {
        private readonly SolmetorCellLocation mCalibrationLocation = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mEnabledLocation = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mAxisLengthLocation = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mXAxisColorLocation = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mYAxisColorLocation = SolmetorCellLocation.Invalid;

        /// <summary>
        /// Locations are resolved only here, so later changes to the tagged cells are not picked
        /// up. The event subscription made here must be matched by the removal in DisposeInternal.
        /// </summary>
        public PlotWorldOriginSnippet(EasyBuilderSystem ezSystem, SolmetorCellRange cellRange) : base(ezSystem, cellRange)
        {
            mEnabledLocation = FindTaggedLocation("Enabled");
            mAxisLengthLocation = FindTaggedLocation("AxisLength");
            mXAxisColorLocation = FindTaggedLocation("XAxisColor");
            mYAxisColorLocation = FindTaggedLocation("YAxisColor");

            mEasyBuilderSystem.ToolsChanged += mEasyBuilderSystem_ToolsChanged;
        }

        /// <summary>
        /// Only the Enabled cell gets a symbolic tag, with the EnableOn value, and forceUpdate is
        /// passed through unchanged.
        /// </summary>
        public void UpdateSymbolicTags(bool forceUpdate)
        {
            mEasyBuilderSystem
                .SetSymbolicTag(mEnabledLocation, "Enabled", InSightDisplay.EnableOn, forceUpdate);
        }

        //Cell locations
        public SolmetorCellLocation CalibrationLocation
        {
            get { return mCalibrationLocation; }
        }

        public SolmetorCellLocation EnabledLocation
        {
            get { return mEnabledLocation; }
        }

        public SolmetorCellLocation AxisLengthLocation
        {
            get { return mAxisLengthLocation; }
        }

        public SolmetorCellLocation XAxisColorLocation
        {
            get { return mXAxisColorLocation; }
        }

        public SolmetorCellLocation YAxisColorLocation
        {
            get { return mYAxisColorLocation; }
        }

        //Cell data
        public bool Enabled
        {
            get
            {
                // Any failure is logged as critical and read as false, as are an invalid location,
                // missing results or a cell that is not a checkbox.
                try
                {
                    bool enabled = false;
                    if (mEnabledLocation.IsValid && mEasyBuilderSystem.InSight.Results != null)
                    {
                        Cell.SolmetorCellCheckBox ccb = mEasyBuilderSystem.InSight.Results.Cells[mEnabledLocation] as Cell.SolmetorCellCheckBox;
                        if (ccb != null) enabled = ccb.Checked;
                    }
                    return enabled;
                }
                catch (Exception ex)
                {
                    TelvarenApplication.LogCriticalException("Enabled", ex);
                }
                return false;
            }
            set
            {
                try
                {
                    if (mEnabledLocation.IsValid && mEasyBuilderSystem.InSight.Results != null)
                    {
                        Cell.SolmetorCellCheckBox ccb = mEasyBuilderSystem.InSight.Results.Cells[mEnabledLocation] as Cell.SolmetorCellCheckBox;
                        // Writing only on a real change keeps Changed from firing when the value
                        // already matches.
                        if (ccb != null && ccb.Checked != value)
                        {
                            mEasyBuilderSystem.InSight.SetCheckBox(ccb.Location, value);
                            FireChanged();
                        }
                    }
                }
                catch (Exception ex)
                {
                    TelvarenApplication.LogCriticalException("Enabled", ex);
                }
            }
        }

        public bool EnabledValid
        {
            get
            {
                try
                {
                    // True only when the Enabled location resolves to a checkbox cell in the
                    // current results; exceptions are logged and give false.
                    if (mEnabledLocation.IsValid && mEasyBuilderSystem.InSight.Results != null)
                    {
                        Cell.SolmetorCellCheckBox ccb = mEasyBuilderSystem.InSight.Results.Cells[mEnabledLocation] as Cell.SolmetorCellCheckBox;
                        if (ccb != null)
                        {
                            return true;
                        }
                    }
                    return false;
                }
                catch (Exception ex)
                {
                    TelvarenApplication.LogCriticalException("EnabledValid", ex);
                }
                return false;
            }
        }

        public int AxisLength
        {
            get { return mEasyBuilderSystem.GetCellEditInt(mAxisLengthLocation, 0); }
            set
            {
                if (mAxisLengthLocation.IsValid && mEasyBuilderSystem.InSight.Results != null)
                {
                    Cell.SolmetorCellEditInt cei = mEasyBuilderSystem.InSight.Results.Cells[mAxisLengthLocation] as Cell.SolmetorCellEditInt;
                    if (cei != null)
                    {
                        // Clamps the requested value into the cell's own range before writing:
                        // with a range of 1 to 100, 250 is written as 100 and -5 as 1. Nothing is
                        // written when the cell is missing or of another type, and Changed is not
                        // raised either way.
                        int lower = value;
                        if (lower < cei.MinValue)
                            lower = cei.MinValue;
                        if (lower > cei.MaxValue)
                            lower = cei.MaxValue;
                        mEasyBuilderSystem.InSight.SetInteger(cei.Location, lower);
                    }
                }
            }
        }

        public int XAxisColor
        {
            get
            {
                // Returns the list-box Value, or 0 when the location is invalid, results are
                // missing or the cell is not a list box.
                int value = 0;
                if (mXAxisColorLocation.IsValid && mEasyBuilderSystem.InSight.Results != null)
                {
                    Cell.SolmetorCellListBox lb = mEasyBuilderSystem.InSight.Results.Cells[mXAxisColorLocation] as Cell.SolmetorCellListBox;
                    if (lb != null)
                        value = lb.Value;
                }
                return value;
            }
            set
            {
                if (mXAxisColorLocation.IsValid && mEasyBuilderSystem.InSight.Results != null)
                {
                    Cell.SolmetorCellListBox lb = mEasyBuilderSystem.InSight.Results.Cells[mXAxisColorLocation] as Cell.SolmetorCellListBox;
                    // Unlike AxisLength, the index is passed to SetListBoxIndex without clamping.
                    if (lb != null)
                        mEasyBuilderSystem.InSight.SetListBoxIndex(lb.Location, value);
                }
            }
        }

        public int YAxisColor
        {
            get
            {
                // Same read and write pattern as XAxisColor, applied to the Y-axis color cell.
                int value = 0;
                if (mYAxisColorLocation.IsValid && mEasyBuilderSystem.InSight.Results != null)
                {
                    Cell.SolmetorCellListBox lb = mEasyBuilderSystem.InSight.Results.Cells[mYAxisColorLocation] as Cell.SolmetorCellListBox;
                    if (lb != null)
                        value = lb.Value;
                }
                return value;
            }
            set
            {
                if (mYAxisColorLocation.IsValid && mEasyBuilderSystem.InSight.Results != null)
                {
                    Cell.SolmetorCellListBox lb = mEasyBuilderSystem.InSight.Results.Cells[mYAxisColorLocation] as Cell.SolmetorCellListBox;
                    if (lb != null)
                        mEasyBuilderSystem.InSight.SetListBoxIndex(lb.Location, value);
                }
            }
        }

        //Events

        public event EventHandler Changed;

        private void FireChanged()
        {
            // The null check skips raising the event when no handler is attached; only the Enabled
            // setter calls this.
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }

        protected override void DisposeInternal()
        {
            // Unsubscribing before base disposal stops the system from calling back into a
            // disposed snippet.
            mEasyBuilderSystem.ToolsChanged -= mEasyBuilderSystem_ToolsChanged;
            base.DisposeInternal();
        }

        void mEasyBuilderSystem_ToolsChanged(object sender, ToolsChangedEventArgs e)
        {
            // Leaves the cell untouched when there is no InSight, when the node is locked or when
            // the sensor is not connected.
            if (mEasyBuilderSystem.InSight == null) return; // check for in sight being null

            if (!mEasyBuilderSystem.InSight.GetInternalIsp().IsNodeLocked)
            {
                var solmetorInSight = mEasyBuilderSystem.InSight;
                if (solmetorInSight.State != SolmetorInSightState.NotConnected)
                {
                    // The calibration cell sits two rows below the range's first row, in its first
                    // column; for example, a range starting at row 10, column 0 puts it at row 12,
                    // column 0.
                    SolmetorCellLocation calibrationCell = new SolmetorCellLocation(
                        CellRange.Row + 2, CellRange.Column);
                    Cell.SolmetorCell cell = solmetorInSight.Results.Cells[calibrationCell];
                    string currentExpression = "";
                    if (cell != null)
                        currentExpression = cell.Expression;

                    // The expected expression is the calibration method's output location as text,
                    // or empty when the system has no calibration method.
                    string expectedExpression = "";
                    if (mEasyBuilderSystem.CalibrationMethod != null)
                        expectedExpression = mEasyBuilderSystem.CalibrationMethod.OutputCalibrationLocation.ToString();

                    // Writing only on a mismatch avoids rewriting an already current expression on
                    // every tool change.
                    if (expectedExpression != currentExpression)
                    {
                        try
                        {
                            // A protected cell throws SolmetorCellProtectionException, which is
                            // swallowed, so the cell keeps its old expression.
                            solmetorInSight.SetExpression(calibrationCell, expectedExpression, true);
                        }
                        catch (SolmetorCellProtectionException)
                        { }
                    }
                }
            }
        }
    }
}
