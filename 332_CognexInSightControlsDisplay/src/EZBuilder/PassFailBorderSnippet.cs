using System;
using Cognex.InSight;
using Cognex.InSight.Cell;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// Border around the pass/fail image for making the if box the correct size.
    /// No longer used, included for compatibility with existing 5.4.x and 5.5.x jobs.
    /// </summary>
    public class PassFailBorderSnippet : EasyBuilderSnippet
    {
        public PassFailBorderSnippet(EasyBuilderSystem ezSystem, SolmetorCellRange cellRange)
            :
            base(ezSystem, cellRange)
        {
        }   

        /// <summary>
        /// Method to set cell on each Easy Builder tool
        /// </summary>
        public void SetPassFailCell(SolmetorCellLocation passFailLocation)
        {
            if (mEasyBuilderSystem.InSight.State == SolmetorInSightState.Online &&
                mEasyBuilderSystem.InSight.Results != null &&
                !mEasyBuilderSystem.InSight.GetInternalIsp().IsNodeLocked)
            {
                // use pass/fail location of this tool
                SolmetorCellLocation loc = CellRange.Location;
                // Uses the same two-row offset from the snippet's top-left corner as the job
                // pass/fail cells.
                loc.Row += 2;

                // use expression passed in
                string exp = "0";
                if (passFailLocation.IsValid)
                    exp = passFailLocation.ToString(true, true);

                // update it on the sensor
                SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[loc];
                // The comparison ignores case, so an expression that differs only in case is not
                // written again.
                if (cell == null || !(cell.GetExpression().ToLower().Equals(exp.ToLower())))
                {
                    try
                    {
                        mEasyBuilderSystem.InSight.SetExpression(loc, exp, true);
                    }
                    catch (SolmetorCellProtectionException)
                    {
                        // ignore the exception, the tool must have been deleted
                    }
                }
            }
        }
    }
}
