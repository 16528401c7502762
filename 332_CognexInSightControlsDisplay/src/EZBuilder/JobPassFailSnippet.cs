using System;
using Cognex.InSight.Internal;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Sensor;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.Common;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// A pass/fail Easy Builder snippet
    /// </summary>
    public class JobPassFailSnippet : EasyBuilderSnippet
    {
        // symbolic tag definitions
        private readonly SolmetorCellLocation mPassLocation = SolmetorCellLocation.Invalid;
        private readonly SolmetorCellLocation mFailLocation = SolmetorCellLocation.Invalid;
        private readonly SolmetorCellLocation mStatusLocation = SolmetorCellLocation.Invalid;
        private readonly SolmetorCellLocation mPassesLocation = SolmetorCellLocation.Invalid;
        private readonly SolmetorCellLocation mFailuresLocation = SolmetorCellLocation.Invalid;
        private readonly SolmetorCellLocation mErrorsLocation = SolmetorCellLocation.Invalid;
        private readonly SolmetorCellLocation mInspectionsLocation = SolmetorCellLocation.Invalid;
        private readonly SolmetorCellLocation mInspectionCompletedLocation = SolmetorCellLocation.Invalid;
        private readonly SolmetorCellLocation mResetCountersLocation = SolmetorCellLocation.Invalid;
        private readonly SolmetorCellLocation mExternalResetCountersLocation = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mResetCountersSignalLocation = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mDiscreteResetCountersLocation = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mMissingArgumentLocation = SolmetorCellLocation.Invalid;

        /// <summary>
        /// Construct a pass/fail snippet
        /// </summary>
        public JobPassFailSnippet(EasyBuilderSystem ezSystem, SolmetorCellRange cellRange) 
            : base(ezSystem, cellRange)
        {
            // Each tagged cell is looked up once here; a tag absent from the snippet leaves its
            // location Invalid, and every later use checks IsValid or passes it on to
            // SetSymbolicTag as is.
            mPassLocation = FindTaggedLocation("Pass");
            mFailLocation = FindTaggedLocation("Fail");
            mStatusLocation = FindTaggedLocation("Status");
            mPassesLocation = FindTaggedLocation("Passes");
            mFailuresLocation = FindTaggedLocation("Failures");
            mErrorsLocation = FindTaggedLocation("Errors");
            mInspectionsLocation = FindTaggedLocation("Inspections");
            mResetCountersLocation = FindTaggedLocation("ResetCounters");
            mExternalResetCountersLocation = FindTaggedLocation("ExternalResetCounters");
            mResetCountersSignalLocation = FindTaggedLocation("ResetCountersSignal");
            mInspectionCompletedLocation = FindTaggedLocation("InspectionCompleted");
            mMissingArgumentLocation = FindTaggedLocation("MissingArg");
            mDiscreteResetCountersLocation = FindTaggedLocation("DiscreteResetCounters");

            // The handler is removed again in DisposeInternal; both must use the same handler
            // method or the snippet stays subscribed after disposal.
            mEasyBuilderSystem.ToolsChanged += new ToolsChangedEventHandler(mEasyBuilderSystem_ToolsChanged);

            // A communication failure while sending the pass/fail settings or the tags leaves the
            // snippet constructed with whatever was applied so far.
            try
            {
                // setting the pass/fail status to Pos means having the pass/fail Job image be active
                // will cause the job to fail (job fails when any tool has Neg, NotFound, Missing, or a GeoError)
                if (mPassLocation.IsValid)
                {
                    // Every status maps to Missing except Pos, which maps to GeoError, so a
                    // positive value in the pass cell is reported as a geometry error rather than
                    // a pass.
                    SolmetorPassFailSettings passFailSettings = new SolmetorPassFailSettings();
                    passFailSettings.Location = mPassLocation;
                    passFailSettings.StatusErr = SolmetorStatusLevel.Missing;
                    passFailSettings.StatusNeg = SolmetorStatusLevel.Missing;
                    passFailSettings.StatusPos = SolmetorStatusLevel.GeoError;
                    passFailSettings.StatusString = SolmetorStatusLevel.Missing;
                    passFailSettings.StatusStruct = SolmetorStatusLevel.Missing;
                    passFailSettings.StatusZero = SolmetorStatusLevel.Missing;
                    mEasyBuilderSystem.InSight.GetInternalIsp().SendSetPassFail(passFailSettings);
                }

                // Called with forceUpdate false, so tags that are already set are not rewritten
                // during construction.
                UpdateSymbolicTags(false);
            }
            catch (SolmetorCommunicationException)
            {
            }
        }

        /// <summary>
        /// Update our symbolic tags
        /// </summary>
        public void UpdateSymbolicTags(bool forceUpdate)
        {
            // update symbolic tags with new range
            mEasyBuilderSystem.SetSymbolicTag(mPassLocation, "Job.Pass", InSightDisplay.JobPass, forceUpdate);
            mEasyBuilderSystem.SetSymbolicTag(mFailLocation, "Job.Fail", InSightDisplay.JobFail, forceUpdate);
            mEasyBuilderSystem.SetSymbolicTag(mPassesLocation, "Job.Pass_Count", InSightDisplay.JobPassCount, forceUpdate);
            mEasyBuilderSystem.SetSymbolicTag(mFailuresLocation, "Job.Fail_Count", InSightDisplay.JobFailCount, forceUpdate);
            mEasyBuilderSystem.SetSymbolicTag(mInspectionsLocation, "Job.Inspection_Count", InSightDisplay.JobInspectionCount, forceUpdate);
            mEasyBuilderSystem.SetSymbolicTag(mStatusLocation, "Job.Status", InSightDisplay.JobStatus, forceUpdate);
            mEasyBuilderSystem.SetSymbolicTag(mInspectionCompletedLocation, "Job.Inspection_Completed", InSightDisplay.JobInspectionCompleted, forceUpdate);
            mEasyBuilderSystem.SetSymbolicTag(mResetCountersLocation, "Job.Reset_Counters", InSightDisplay.JobResetCounters, forceUpdate);
            mEasyBuilderSystem.SetSymbolicTag(mExternalResetCountersLocation, "Job.External_Reset_Counters", InSightDisplay.JobExternalResetCounters, forceUpdate);
            SolmetorCellRange symbolRange = CellRange;

            // The MissingArg cell is found by tag, then by scanning for the tag, and only then
            // created, so a job that already has one never gets a second.
            if (!mMissingArgumentLocation.IsValid)
            {
                // scan the symbol range to see if it has a tagged MissingArgument cell
                SolmetorCellLocation loc = symbolRange.Location;

                // Scanning starts one row below the range's top row; the top row is never
                // searched. The outer loop stops as soon as a match is found because the inner
                // break leaves only the column loop.
                for (int row = symbolRange.Row + 1; row <= symbolRange.LastRow && !mMissingArgumentLocation.IsValid; row++)
                {
                    loc.Row = row;
                    for (int column = symbolRange.Column; column <= symbolRange.LastColumn; column++)
                    {
                        loc.Column = column;
                        SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[loc];
                        if (cell != null && cell.SymbolicTag != null && cell.SymbolicTag.Equals(InSightDisplay.JobMissingArg))
                        {
                            mMissingArgumentLocation = loc;
                            break;
                        }
                    }
                }

                // didn't find the tagged cell, then create one
                if (!mMissingArgumentLocation.IsValid)
                {
                    // Writing a new cell needs a live sensor; offline, the location stays Invalid
                    // and the SetSymbolicTag call below receives an Invalid location.
                    if (mEasyBuilderSystem.InSight.State == SolmetorInSightState.Online)
                    {
                        loc = symbolRange.Location;

                        // The first empty cell below the top row is used. If every cell in the
                        // range is filled, no MissingArg cell is created.
                        for (int row = symbolRange.Row + 1; row <= symbolRange.LastRow && !mMissingArgumentLocation.IsValid; row++)
                        {
                            loc.Row = row;
                            for (int column = symbolRange.Column; column <= symbolRange.LastColumn; column++)
                            {
                                loc.Column = column;
                                SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[loc];
                                if (cell == null)
                                {
                                    mMissingArgumentLocation = loc;
                                    // The expression 1/0 always evaluates to an error, so this
                                    // cell gives the job a value that is always in error.
                                    mEasyBuilderSystem.InSight.SetExpression(loc, "1/0", true);
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            mEasyBuilderSystem.SetSymbolicTag(mMissingArgumentLocation, "Job.MissingArg", InSightDisplay.JobMissingArg, forceUpdate);
        }

        /// <summary>
        /// Location of the pass cell
        /// </summary>
        public SolmetorCellLocation PassLocation
        {
            get { return mPassLocation; }
        }

        /// <summary>
        /// Location of the fail cell
        /// </summary>
        public SolmetorCellLocation FailLocation
        {
            get { return mFailLocation; }
        }

        /// <summary>
        /// Location of the status cell
        /// </summary>
        public SolmetorCellLocation StatusLocation
        {
            get { return mStatusLocation; }
        }

        /// <summary>
        /// Total counters
        /// </summary>
        public int Total => Passes + Failures + Errors;

        /// <summary>
        /// Location of the cell containing the number of passes
        /// </summary>
        public SolmetorCellLocation PassesLocation
        {
            get { return mPassesLocation; }
        }

        /// <summary>
        /// Count of passes
        /// </summary>
        public int Passes
        {
            // Returns 0 when there are no results, the tag is missing, the cell is not a float
            // cell, or the cell is in error; non-integer values are truncated by the cast.
            get
            {
                int passes = 0;
                if (mEasyBuilderSystem.InSight.Results != null)
                {
                    if (PassesLocation.IsValid)
                    {
                        SolmetorCellFloat counter = mEasyBuilderSystem.InSight.Results.Cells[PassesLocation] as SolmetorCellFloat;
                        if (counter != null && !counter.Error)
                            passes = (int)counter.Value;
                    }
                }

                return passes;
            }
        }

        /// <summary>
        /// Location of the cell containing the number of failures
        /// </summary>
        public SolmetorCellLocation FailuresLocation
        {
            get { return mFailuresLocation; }
        }

        /// <summary>
        /// Count of failures
        /// </summary>
        public int Failures
        {
            get
            {
                int failures = 0;
                if (mEasyBuilderSystem.InSight.Results != null)
                {
                    if (FailuresLocation.IsValid)
                    {
                        SolmetorCellFloat counter = mEasyBuilderSystem.InSight.Results.Cells[FailuresLocation] as SolmetorCellFloat;
                        if (counter != null && !counter.Error)
                            failures = (int)counter.Value;
                    }
                }

                return failures;
            }
        }

        /// <summary>
        /// Location of the cell containing the number of errors
        /// </summary>
        public SolmetorCellLocation ErrorsLocation
        {
            get { return mErrorsLocation; }
        }

        /// <summary>
        /// Count of errors
        /// </summary>
        public int Errors
        {
            get
            {
                int errors = 0;
                if (mEasyBuilderSystem.InSight.Results != null)
                {
                    if (ErrorsLocation.IsValid)
                    {
                        SolmetorCellFloat counter = mEasyBuilderSystem.InSight.Results.Cells[ErrorsLocation] as SolmetorCellFloat;
                        if (counter != null && !counter.Error)
                            errors = (int)counter.Value;
                    }
                }

                return errors;
            }
        }

        /// <summary>
        /// Location of the cell containing the number of inspections
        /// </summary>
        public SolmetorCellLocation InspectionsLocation
        {
            get { return mInspectionsLocation; }
        }

        /// <summary>
        /// Location of the cell containing a boolean value to indicate if an inspection has run
        /// </summary>
        public SolmetorCellLocation InspectionCompletedLocation
        {
            get { return mInspectionCompletedLocation; }
        }

        /// <summary>
        /// Count of inspections
        /// </summary>
        public int Inspections
        {
            get
            {
                int inspections = 0;
                if (mEasyBuilderSystem.InSight.Results != null)
                {
                    if (InspectionsLocation.IsValid)
                    {
                        SolmetorCellFloat counter = mEasyBuilderSystem.InSight.Results.Cells[InspectionsLocation] as SolmetorCellFloat;
                        if (counter != null && !counter.Error)
                            inspections = (int)counter.Value;
                    }
                }

                return inspections;
            }
        }

        /// <summary>
        /// Location of the cell used to reset the counters
        /// </summary>
        internal SolmetorCellLocation ResetCountersLocation
        {
            get { return mResetCountersLocation; }
        }

        /// <summary>
        /// Location of the cell used to reset the counters as defined by the ExternalResetCounters tag
        /// </summary>
        internal SolmetorCellLocation ExternalResetCountersLocation
        {
            get { return mExternalResetCountersLocation; }
        }

        /// <summary>
        /// Location of the tagged ResetCountersSignal cell
        /// </summary>
        internal SolmetorCellLocation ResetCountersSignalLocation
        {
            // Falls back to the ResetCounters cell when no ResetCountersSignal cell is tagged. For
            // example, with the signal cell invalid, this returns ResetCountersLocation.
            get
            {
                SolmetorCellLocation countersResetLocation = ResetCountersLocation;
                if (mResetCountersSignalLocation.IsValid)
                {
                    countersResetLocation = mResetCountersSignalLocation;
                }

                return countersResetLocation;
            }
        }

        /// <summary>
        /// Points the discrete reset cell at the given reset cell. It does nothing when the sensor
        /// is offline or no DiscreteResetCounters cell is tagged.
        /// </summary>
        internal void SetDiscreteResetCountersLocation(SolmetorCellLocation resetCountersLoc)
        {
            if (mEasyBuilderSystem.InSight != null && mEasyBuilderSystem.InSight.State == SolmetorInSightState.Online)
            {
                if (mDiscreteResetCountersLocation.IsValid)
                {
                    string existingExp = String.Empty;
                    SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[mDiscreteResetCountersLocation];
                    if (cell != null)
                    {
                        existingExp = cell.GetExpression();
                    }

                    // Both branches of the if return the same reference, so the result is always
                    // the reset cell's value while the expression also depends on $A$0.
                    string discreteResetExp = String.Format("if($A$0,{0},{0})", resetCountersLoc.ToString(true, true));
                    // The expression is only rewritten when it differs, which avoids sending an
                    // edit to the sensor that changes nothing.
                    if (!existingExp.Equals(discreteResetExp))
                    {
                        mEasyBuilderSystem.SetExpression(mDiscreteResetCountersLocation, discreteResetExp, true);
                    }
                }
            }
        }

        public SolmetorCellLocation MissingArgumentLocation
        {
            get { return mMissingArgumentLocation; }
        }

        /// <summary>
        /// Reset the pass and fail counters
        /// </summary>
        public void ResetCounters()
        {
            if (ResetCountersLocation.IsValid)
            {
                try
                {
                    // The reset is done by pressing the tagged button cell on the sensor.
                    // Communication failures are swallowed, so a failed reset leaves the counters
                    // unchanged without any error shown.
                    mEasyBuilderSystem.InSight.ClickButton(ResetCountersLocation);
                }
                catch (SolmetorCommunicationException)
                {
                }
            }
        }

        /// <summary>
        /// Cleanup
        /// </summary>
        protected override void DisposeInternal()
        {
            mEasyBuilderSystem.ToolsChanged -= new ToolsChangedEventHandler(mEasyBuilderSystem_ToolsChanged);

            base.DisposeInternal();
        }

        void mEasyBuilderSystem_ToolsChanged(object sender, ToolsChangedEventArgs e)
        {
            // Don't update expressions while the job is executing, this can be very expensive especially
            // if multiple tools have been added/deleted on a snap job with small exposure. For instance,
            // adding Find Object w/Blob can cause multiple calls to be made to this handler,
            // and some exp changing (Pass/Fail status).  This loop can run for a long time and prevent
            // other things like producing a new image for live display.  Also note that there is a check of
            // the results to see if the expressions have actually changed, this also needs to be avoided 
            // until results are ready, and time seemed to be wasted here
            if (mEasyBuilderSystem.InSight != null && !mEasyBuilderSystem.InSight.GetInternalIsp().IsNodeLocked)
            {
                SolmetorInSight insight = mEasyBuilderSystem.InSight;
                if (insight.State == SolmetorInSightState.Online)
                {
                    // The combined expressions are written two rows below the Pass cell, in up to
                    // four adjacent columns starting at its column.
                    SolmetorCellLocation topLeft = PassLocation;

                    // build up the expressions
                    string[] pasFailExpr = new string[] { "1", "1", "1", "1" };
                    int expressionIndex = 0;
                    foreach (EasyBuilderTool toolItem in mEasyBuilderSystem.Tools)
                    {
                        if (toolItem.PassFailLocation.IsValid)
                        {
                            bool exprTooLong = false;
                            // When adding a tool would push the expression past the sensor's
                            // limit, the loop moves to the next slot and tries the same tool
                            // again. If more than four slots are needed, tools that do not fit
                            // in the last slot are left out.
                            do
                            {
                                exprTooLong = false;
                                string resultLoc = toolItem.PassFailLocation.ToString(true, true);

                                // if the expression is the default value, then we start an And function
                                // if the expression isn't too long, then we just add it
                                // if the expression is too long, then we need to move on the next expression
                                if (pasFailExpr[expressionIndex].Equals("1"))
                                {
                                    pasFailExpr[expressionIndex] = "And(" + resultLoc;
                                }
                                else if (pasFailExpr[expressionIndex].Length + resultLoc.Length + 2 < insight.Sensor.ProcessorConstants.MaxExpressionLength)
                                {
                                    pasFailExpr[expressionIndex] += "," + resultLoc;
                                }
                                else if (expressionIndex < pasFailExpr.Length - 1)
                                {
                                    expressionIndex++;
                                    exprTooLong = true;
                                }
                            } while (exprTooLong) ;
                        }
                    }

                    // The row offset of 2 must match the layout the job image uses;
                    // PassFailBorderSnippet writes to the same row offset.
                    SolmetorCellLocation currLocation = topLeft;
                    currLocation.Row += 2;
                    for (int i = 0; i < pasFailExpr.Length; i++)
                    {
                        if (!pasFailExpr[i].Equals("1"))
                        {
                            pasFailExpr[i] += ")";
                        }

                        currLocation.Column = topLeft.Column + i;
                        SolmetorCell existingPF = insight.Results.Cells[currLocation];
                        // The comparison ignores case so that expressions the sensor hands back in
                        // different case do not cause needless rewrites.
                        if (existingPF == null || !existingPF.GetExpression().ToUpper().Equals(pasFailExpr[i].ToUpper()))
                        {
                            try
                            {
                                insight.SetExpression(currLocation, pasFailExpr[i], false);
                            }
                            catch (SolmetorCellProtectionException)
                            {
                                // we can set an expression while running, then stop.
                                // we will update during the next ToolsChanged event
                            }
                            catch (SolmetorFenvavelNotAuthorizedException)
                            {
                                // if sensor is locked with constrained expressions,
                                // we can get this exception. There is nothing we can
                                // do except ignore valid expressions
                            }
                        }
                    }
                }
            }
        }
    }
}
