using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Cognex.InSight.EZBuilderView.ContextPane;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Cell;

namespace Cognex.InSight.EZBuilderView.Protocols
{
    using EZBuilderView = global::Cognex.InSight.EZBuilderView.Resources.EZBuilderView;
    /// <summary>
    /// Format a list of positions to the robot protocol
    /// </summary>
    public abstract class RobotProtocolBase : EasyBuilderProtocol, IFormatRobotProtocol
    {
        /// <summary>
        /// Set once DisposeInternal has run; the tools-changed handler only prints it, so the
        /// handler can be seen firing after the protocol is disposed.
        /// </summary>
        bool mDisposedCalled;
        #region members
        /// <summary>
        /// A reference to the calibrate input.
        /// </summary>
        private SolmetorCellLocation mCalibrationLocation = SolmetorCellLocation.Invalid;

        /// <summary>
        /// A reference to the number of positions (N) to be sent to the robot.  
        /// </summary>
        private SolmetorCellLocation mNumberOfPositions = SolmetorCellLocation.Invalid;

        /// <summary>
        /// List of all RobotPositionInUnits.  
        /// There are always 3 values per fixture, the X, Y, and Angle
        /// </summary>
        private List<SolmetorCellLocation> mRobotPositionInUnitsLocations = new List<SolmetorCellLocation>();

        #endregion

        #region initializing

        /// <summary>
        /// Create the robot xy protocol
        /// </summary>
        /// <param name="easyBuilderSystem">The Easy Builder System that the tools are created in.</param>
        /// <param name="cellRange">the range of the formatter</param>
        /// <param name="guid">unique id</param>
        protected RobotProtocolBase(EasyBuilderSystem easyBuilderSystem, SolmetorCellRange cellRange, Guid guid)
            : base(easyBuilderSystem, cellRange, guid)
        {
            // The cell lookups must come first, because the symbolic tags, the calibration write
            // and MaxRobotPositions all read the locations found here.
            FindTaggedLocations();
            UpdateSymbolicTags(false);

            // Now that we have the calibrate location, we can turn on the Calibrate input and lock it.
            if (mEasyBuilderSystem.Calibration != null)
            {
                // Both ends must be valid: the calibration tool's output cell, and this
                // formatter's tagged calibration input.
                if (mEasyBuilderSystem.Calibration.OutputCalibrationLocation.IsValid && mCalibrationLocation.IsValid)
                {
                    SolmetorCellLocation location = mEasyBuilderSystem.Calibration.OutputCalibrationLocation;
                    try
                    {
                        // Links the input to the calibration output as a reference expression. A
                        // protected cell throws, and the protocol is still built without the link.
                        mEasyBuilderSystem.InSight.SetExpression(mCalibrationLocation, location.ToString(true, true), true);
                    }
                    catch (SolmetorCellProtectionException)
                    {
                        // Not allowed to write a protected cell.  
                    }
                }
            }

            // Subscribed last, so no handler can run before the tagged locations are known.
            // DisposeInternal removes both subscriptions.
            mEasyBuilderSystem.ToolsChanged += EasyBuilderSystemToolsChanged;
            mEasyBuilderSystem.PreSnippetDelete += EasyBuilderSystemPreSnippetDelete;
        }

        /// <summary>
        /// Finds the tagged locations
        /// </summary>
        protected virtual void FindTaggedLocations()
        {
            // Each tagged cell is the first of three adjacent cells holding X, Y and Angle. The
            // list length sets MaxRobotPositions.
            mRobotPositionInUnitsLocations = FindAllTaggedLocations("RobotPositionInUnits");
            mCalibrationLocation = FindTaggedLocation("Input:Calibration");
            mNumberOfPositions = FindTaggedLocation("NumberOfPositions");
        }

        /// <summary>
        /// Update the symbolic tags that we find from the expressions
        /// </summary>
        public override void UpdateSymbolicTags(bool forceUpdate)
        {
            base.UpdateSymbolicTags(forceUpdate);

            // With no tagged position cells, only the base tags are set.
            if (mRobotPositionInUnitsLocations.Count > 0)
            {
                int i = 0;
                foreach (SolmetorCellLocation cellLocation in mRobotPositionInUnitsLocations)
                {
                    EasyEditCross easyEditCross = new EasyEditCross(cellLocation);
                    EasyBuilderSignals signals = new EasyBuilderSignals(mEasyBuilderSystem);

                    // The English name is the default. It is replaced only when the system is not
                    // in English-only tag mode.
                    string baseName = "Job.Robot";
                    if (!mEasyBuilderSystem.EnglishOnlyTags)
                    {
                        baseName = EZBuilderView.JobRobot;
                    }

                    // The first position gets the bare base name. Later ones get a 1-based suffix
                    // after the post-increment: with three cells the names are Job.Robot,
                    // Job.Robot2, Job.Robot3.
                    if (i++ == 0)
                    {
                        easyEditCross.GetSignals(signals, baseName, true, mEasyBuilderSystem.EnglishOnlyTags);
                    }
                    else
                    {
                        easyEditCross.GetSignals(signals, string.Format("{0}{1}", baseName, i), true, mEasyBuilderSystem.EnglishOnlyTags);
                    }

                    foreach (EasyBuilderSignal signal in signals.Signals)
                    {
                        mEasyBuilderSystem.SetSymbolicTag(signal.CellLocation, signal.Name, signal.Name, forceUpdate);
                    }
                }
            }
        }

        #endregion

        #region Override functions

        /// <summary>
        /// Handle disposing of things
        /// </summary>
        protected override void DisposeInternal()
        {
            // Set before unsubscribing, so the value is already true if a handler is still called
            // afterward.
            mDisposedCalled = true;

            // Detach from the system events so the disposed protocol is not kept alive or called
            // again.
            mEasyBuilderSystem.ToolsChanged -= EasyBuilderSystemToolsChanged;
            mEasyBuilderSystem.PreSnippetDelete -= EasyBuilderSystemPreSnippetDelete;

            base.DisposeInternal();
        }
        #endregion

        #region event handlers

        /// <summary>
        /// When a rename in the tools, we update the expression.
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">The args for the event</param>
        protected virtual void EasyBuilderSystemToolsChanged(object sender, EventArgs e)
        {
            // Writes the disposed flag to the console; it has no effect on the logic.
            Console.WriteLine(mDisposedCalled);

            // When no positions are assigned, each tools change fills them from the enabled
            // fixtures of the locate tools.
            if (RobotPositions.Count == 0)
            {
                AddDefaultFixtures();
            }
        }

        /// <summary>
        /// When a tool is deleted, we need to remove the protocol
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">The args for the event</param>
        protected virtual void EasyBuilderSystemPreSnippetDelete(object sender, PreSnippetDeleteEventArgs e)
        {
            // RobotPositions returns a fresh list built from the cells, so removals change only
            // this copy until it is assigned back.
            var rps = RobotPositions;
            bool changed = false;

            // Walks backward so RemoveAt does not shift indices that have not been visited yet.
            for (int i = rps.Count - 1; i >= 0;i--)
            {
                SolmetorCellRange cellRange = rps[i];
                if (e.Snippet.Contains(cellRange.Location))
                {
                    rps.RemoveAt(i);
                    changed = true;
                }
            }

            // Writes back only when something was removed, which avoids cell writes when the
            // deleted snippet held no position. The setter fills the freed trailing slots with
            // "0".
            if (changed)
            {
                RobotPositions = rps;
            }
        }

        #endregion

        #region Save and Restore
        /// <summary>
        /// Save a list of the positions.
        /// </summary>
        /// <param name="props">hash table for the save state</param>
        public override void Save(Hashtable props)
        {
            // Positions are saved by fixture display text, not cell ranges. Ranges can move when
            // the job changes, so Restore maps the names back to the ranges of the current
            // fixtures.
            base.Save(props);

            FixtureItem[] fixtures = mEasyBuilderSystem.GetAvailableFixtures();
            List<string> robotPositions = new List<string>();
            List<SolmetorCellRange> cellRanges = RobotPositions;

            // Save them, but we need to remap them when we get back.
            foreach (SolmetorCellRange cellRange in cellRanges)
            {
                foreach (FixtureItem fixture in fixtures)
                {
                    // A range that matches no available fixture is dropped from the save. If
                    // several fixtures share a range, each of their names is saved.
                    if (fixture.CellRange.Equals(cellRange))
                    {
                        robotPositions.Add(fixture.Text);
                    }
                }
            }

            props["RobotPositions"] = robotPositions;
        }

        /// <summary>
        /// Restore the protocol from a previous save stat.
        /// </summary>
        /// <param name="props">hash table for the save state</param>
        public override void Restore(Hashtable props)
        {
            base.Restore(props);

            // Missing entries or entries of another type are ignored, leaving the positions
            // unchanged.
            if (props["RobotPositions"] is System.Collections.Generic.List<string>)
            {
                List<string> robotPositions = (List<string>)props["RobotPositions"];
                FixtureItem[] fixtures = mEasyBuilderSystem.GetAvailableFixtures();
                List<SolmetorCellRange> cellRanges = new List<SolmetorCellRange>();
                foreach (string fixtureName in robotPositions)
                {
                    foreach (FixtureItem fixture in fixtures)
                    {
                        // Names are matched case-sensitively. A saved name with no current fixture
                        // is skipped, and a name shared by several fixtures adds each of their
                        // ranges.
                        if (fixture.Text.Equals(fixtureName))
                        {
                            cellRanges.Add(fixture.CellRange);
                        }
                    }
                }
                RobotPositions = cellRanges;
            }
        }

        /// <summary>
        /// Adds the default fixtures for the devices which are present.
        /// </summary>
        public void AddDefaultFixtures()
        {
            // The result cells are used to check whether each fixture display is enabled.
            var cellCollection = mEasyBuilderSystem.InSight.Results.Cells;
            List<SolmetorCellRange> cellRanges = new List<SolmetorCellRange>();
            foreach (EasyBuilderTool tool in mEasyBuilderSystem.Tools) // for each tool in the sequence
            {
                if (tool.Manager != null && tool.Manager.IsLocateTool)
                {
                    List<EasyEditCross> displays = tool.DisplayFixtures;
                    foreach (EasyEditCross display in displays)
                    {
                        // Stops at the number of position slots. With MaxRobotPositions of 0,
                        // nothing is ever added.
                        if (cellRanges.Count >= MaxRobotPositions)
                        {
                            break;  //already at the max...
                        }

                        if (display.IsEnabled(cellCollection))
                        {
                            cellRanges.Add(display.CellRange);
                        }
                    }
                }

                // Ends the scan of the remaining tools once every slot is filled.
                if (cellRanges.Count == MaxRobotPositions)
                    break; //already at the max...
            }

            // An empty result leaves the existing cell contents untouched instead of zeroing them.
            if (cellRanges.Count > 0)
            {
                RobotPositions = cellRanges;
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the maximum robot positions.
        /// </summary>
        /// <value>
        /// The maximum robot positions.
        /// </value>
        public int MaxRobotPositions
        {
            get
            {
                // One slot per tagged RobotPositionInUnits cell.
                return mRobotPositionInUnitsLocations.Count;
            }
        }

        /// <summary>
        /// Gets or sets the robot positions.
        /// </summary>
        /// <value>
        /// The robot positions.
        /// </value>
        public List<SolmetorCellRange> RobotPositions
        {
            get
            {
                // Pull that data out of the cells...
                var list = new List<SolmetorCellRange>();
                // With no connection or results, the list is empty and the slots are treated as
                // unassigned.
                if (mEasyBuilderSystem.InSight != null && mEasyBuilderSystem.InSight.Results != null)
                {
                    foreach (SolmetorCellLocation cellLocation in mRobotPositionInUnitsLocations)
                    {
                        SolmetorCellRange cellRange = SolmetorCellRange.Empty;
                        SolmetorCellLocation cellLoc = cellLocation;
                        // Reads the three adjacent cells (X, Y, Angle) of a slot and unions the
                        // ranges their expressions reference.
                        for (int i = 0; i < 3; i++)
                        {
                            SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[cellLoc];
                            if (cell != null)
                            {
                                SolmetorCellRange range = SolmetorCellRange.TryParse(cell.GetExpression());
                                if (!range.IsEmpty)
                                {
                                    if (cellRange.IsEmpty)
                                    {
                                        cellRange = range;
                                    }
                                    else
                                    {
                                        // The union grows the range as each referenced cell is
                                        // merged in.
                                        cellRange = SolmetorCellRange.Union(cellRange, range);
                                    }
                                }
                            }
                            cellLoc.Column++;
                        }

                        // A slot counts only when its cells reference exactly one row of three
                        // columns. A slot written as "0" or filled in partly is left out, so list
                        // indices can fall behind slot indices.
                        if (cellRange.Rows == 1 && cellRange.Columns == 3)
                        {
                            list.Add(cellRange);
                        }
                    }
                }
                return list;
            }

            set
            {
                // Writing needs the live result cells. Without them the call does nothing.
                if (mEasyBuilderSystem.InSight.Results != null && mEasyBuilderSystem.InSight.Results.Cells != null)
                {
                    for (int i = 0; i < mRobotPositionInUnitsLocations.Count; i++)
                    {
                        SolmetorCellLocation location = mRobotPositionInUnitsLocations[i];
                        int row = location.Row;
                        int column = location.Column;
                        for (int j = 0; j < 3; j++)
                        {
                            SolmetorCellLocation loc = new SolmetorCellLocation(row, column + j);
                            try
                            {
                                SolmetorCellRange range = SolmetorCellRange.Empty;
                                // Slots past the end of value are cleared to "0", so a shorter
                                // list empties the trailing slots.
                                if (i < value.Count)
                                {
                                    range = value[i];
                                }

                                if (range.IsEmpty)
                                {
                                    WriteExpression(loc, "0");
                                }
                                else
                                {
                                    int row1 = range.Row;
                                    int column1 = range.Column;
                                    // Column j of the source fixture goes to column j of the slot.
                                    // A fixture at row 5, column 2 fills the slot with absolute
                                    // references to columns 2, 3 and 4 of row 5.
                                    SolmetorCellLocation loc1 = new SolmetorCellLocation(row1, column1 + j);
                                    WriteExpression(loc, loc1.ToString(true, true));
                                }
                            }
                            catch (SolmetorNetworkException)
                            {
                            }
                            catch (SolmetorNotConnectedException)
                            {
                            }
                            catch (ArgumentException)
                            {
                            }
                            catch (SolmetorExpressionException)
                            {
                            }
                            catch (SolmetorInSightLockedException)
                            {
                            }
                        }
                    }
                    // set N
                    if (mNumberOfPositions.IsValid)
                    {
                        // The connection and lock exceptions above are swallowed per cell, so one
                        // failed write does not stop the rest.
                        try
                        {
                            // N is clamped to the slot count. For example, 5 positions with 3
                            // slots gives 3.
                            var numberOfRobotPositions = Math.Min(Math.Max(value.Count, 0), MaxRobotPositions);
                            mEasyBuilderSystem.InSight.SetInteger(mNumberOfPositions, numberOfRobotPositions);
                        }
                        catch (SolmetorNetworkException)
                        {
                        }
                        catch (SolmetorNotConnectedException)
                        {
                        }
                        catch (ArgumentException)
                        {
                        }
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// A helper to write the expressions.
        /// </summary>
        /// <param name="loc">The cell location to write.</param>
        /// <param name="expr">The expression to write.</param>
        protected void WriteExpression(SolmetorCellLocation loc, string expr)
        {
            if (loc.IsValid)
            {
                SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[loc];
                // The compare ignores case and skips unchanged cells, so repeated writes do not
                // edit the job again.
                if (cell == null || !cell.GetExpression().ToLower().Equals(expr.ToLower()))
                {
                    try
                    {
                        // A protected cell throws here and is left unchanged.
                        mEasyBuilderSystem.InSight.SetExpression(loc, expr, true);
                    }
                    catch(SolmetorCellProtectionException)
                    {
                        // this means we are trying to write to a cell that it protected.  i.e. a job cell.
                    }
                }
            }
        }
    }
}
