/*
 * Describes the grid calibration method to the EasyBuilder calibration list: its names, the one
 * Guid that identifies its snippets, the snippet file, a factory that builds a GridCalibration on
 * a cell range, and an availability test. The method is offered only when a connected sensor's
 * function table contains CalibrateGrid and the system family is neither Smart nor Edge.
 */
using System;
using System.Collections.Generic;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Internal;
using System.Resources;

namespace Cognex.InSight.EZBuilderView.CalibrationMethods
{
    public class GridCalibrationMgr : EasyBuilderCalibrationMgr
    {
        public override string BrowseName
        {
            get
            {
                return "Grid";
            }
        }

        public override string DisplayName
        {
            get
            {
                return EZBuilderView.Resources.EZBuilderView.Grid;
            }
        }

        protected override IEnumerable<Guid> Guids
        {
            get
            {
                yield return new Guid("D163F2E2-9FF4-4ed8-A212-770EEF554723");
            }
        }

        protected override EasyBuilderSnippetMgrIndex Index
        {
            get { return EasyBuilderSnippetMgrIndex.GridCalibrationMgr; }
        }

        public override string GetSnippet()
        {
            return @"EasyBuilder\GridCalibration.cxd";
        }

        public override EasyBuilderCalibration CreateCalibration(SolmetorCellRange cellRange, Guid guid)
        {
            // Each call builds a new calibration bound to this manager's system.
            return new GridCalibration(EZSystem, cellRange, guid);
        }

        public override bool IsSupported
        {
            get
            {
                SolmetorFunction CalibrateGridFunction = null;
                // With no sensor the function stays null, so IsSupported is false.
                if (EZSystem.InSight != null)
                {
                    SolmetorFunctionTable calibrateGridFunctionTable = EZSystem.InSight.GetInternalIsp().FunctionTable;
                    CalibrateGridFunction = calibrateGridFunctionTable.FindFunction("CalibrateGrid");
                }
                EasyBuilderFamily family = EZSystem.Family;
                // All three conditions must hold; a sensor with CalibrateGrid in a Smart or Edge
                // family is still rejected.
                return CalibrateGridFunction != null && family != EasyBuilderFamily.EasyBuilderSmart && family != EasyBuilderFamily.EasyBuilderEdge;
            }
        }

        public override int SortId
        {
            get
            {
                return 6000; //Put at end of list
            }
        }
    }
}
