/*
 * Describes the field-of-view calibration method to the EasyBuilder calibration list: it gives the
 * method's names, identifies its snippets by one Guid and a snippet file, builds an FOVCalibration
 * for a given cell range, and decides whether the method is available. IsSupported requires a
 * connected sensor whose function table contains Calibrate and a system family other than Smart or
 * Edge. The lite UI's IsAllowed reuses that same check.
 */
using System;
using System.Collections.Generic;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Internal;
using Cognex.InSight.EZBuilderView.Resources;
using System.Resources;

namespace Cognex.InSight.EZBuilderView.CalibrationMethods
{
    public class FOVCalibrationMgr : EasyBuilderCalibrationMgr, ILiteUICalibrationMgr
    {
        public override string BrowseName
        {
            get
            {
                return "FOVCalibration";
            }
        }

        public override string DisplayName
        {
            get
            {
                return EZBuilderView.Resources.EZBuilderView.FOVWDisplayName;
            }
        }

        protected override IEnumerable<Guid> Guids
        {
            get
            {
                yield return new Guid("F1B3D194-B2FB-4528-B07B-F6A5C3D0489D"); //IDENTIFIER_EB_FOV_CALIBRATION
            }
        }

        protected override EasyBuilderSnippetMgrIndex Index
        {
            get { return EasyBuilderSnippetMgrIndex.FOVCalibrationMgr; }
        }

        public override string GetSnippet()
        {
            return @"EasyBuilder\FOVCalibration.cxd";
        }

        public override EasyBuilderCalibration CreateCalibration(SolmetorCellRange cellRange, Guid guid)
        {
            return new FOVCalibration(EZSystem, cellRange, guid);
        }

        public override bool IsSupported
        {
            get
            {
                SolmetorFunction FOVFunction = null;
                // Without a sensor the function stays null, so the method is reported unsupported.
                if (EZSystem.InSight != null)
                {
                    SolmetorFunctionTable FOVFunctionTable = EZSystem.InSight.GetInternalIsp().FunctionTable;
                    FOVFunction = FOVFunctionTable.FindFunction("Calibrate");
                }

                // Both family exclusions apply even when the Calibrate function exists.
                return FOVFunction != null && EZSystem.Family != EasyBuilderFamily.EasyBuilderSmart && EZSystem.Family != EasyBuilderFamily.EasyBuilderEdge;
            }
        }

        public override int SortId
        {
            get
            {
                return 6000; //Put at end of list
            }
        }

        bool ILiteUICalibrationMgr.IsAllowed
        {
            // The lite UI has no separate rule, so whatever blocks IsSupported also hides the
            // method there.
            get { return IsSupported; }
        }
    }
}
