/*
 * Describes the known X/Y scale calibration method to the EasyBuilder calibration framework. It
 * supplies the browse and display names, one identifying Guid, the manager index, the snippet file
 * path and a sort key. CreateCalibration builds a KnownXYScaleCalibration for a cell range.
 * IsSupported offers the method only when a connected system has a Calibrate function and its
 * sensor supports the calibration tool.
 */
using System;
using System.Collections.Generic;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.EZBuilderView.CalibrationMethods
{
    public class KnownXYScaleCalibrationMgr : EasyBuilderCalibrationMgr
    {
        public override string BrowseName
        {
            get
            {
                return "X/Y Scale";
            }
        }

        public override string DisplayName
        {
            get
            {
                return EZBuilderView.Resources.EZBuilderView.KnownXYScale;
            }
        }

        protected override IEnumerable<Guid> Guids
        {
            get
            {
                // The iterator yields exactly one Guid for this method.
                yield return new Guid("4007056B-ECA8-4a62-96DE-65C606796C78");
            }
        }

        protected override EasyBuilderSnippetMgrIndex Index
        {
            get
            {
                return EasyBuilderSnippetMgrIndex.KnownXYScaleCalibrationMgr;
            }
        }

        public override string GetSnippet()
        {
            return "EasyBuilder\\KnownXYScaleCalibration.cxd";
        }

        public override EasyBuilderCalibration CreateCalibration(SolmetorCellRange cellRange, Guid guid)
        {
            // Passes the manager's EZSystem to the new calibration, together with the caller's
            // cell range and Guid.
            return new KnownXYScaleCalibration(EZSystem, cellRange, guid);
        }

        public override bool IsSupported
        {
            get
            {
                SolmetorFunction function = null;
                // With no InSight connection, function stays null.
                if (EZSystem.InSight != null)
                {
                    function = EZSystem.InSight.GetInternalIsp().FunctionTable.FindFunction("Calibrate");
                }
                // Because function is still null, the && short-circuits, so InSight.Sensor is
                // never read when InSight is null.
                return (function != null && EZSystem.InSight.Sensor.SupportsTool(SolmetorSupportedTools.Calibration));
            }
        }

        public override int SortId
        {
            get
            {
                // A fixed ordering key with the value 2000.
                return 2000;
            }
        }
    }
}
