/*
 * Registers the import calibration method with the EasyBuilder calibration framework, supplying
 * its names, identifying guid and snippet file, and a factory that builds ImportCalibration
 * objects over a cell range. Support depends on the connected sensor's function table holding
 * ImportData and on the system family. The lite UI further requires that the N-point calibration
 * tool be enabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.InSight.Controls.Display.EZBuilder;

namespace Cognex.InSight.EZBuilderView.CalibrationMethods
{
    public class ImportCalibrationMgr : EasyBuilderCalibrationMgr, ILiteUICalibrationMgr
    {
        public override string BrowseName => "Import";

        public override string DisplayName => EZBuilderView.Resources.EZBuilderView.ImportCalibration;

        protected override IEnumerable<Guid> Guids
        {
            // A single fixed guid identifies this method.
            get { yield return new Guid("707768EB-CE8A-47be-BB80-72D6A0F9E633"); }
        }

        protected override EasyBuilderSnippetMgrIndex Index => EasyBuilderSnippetMgrIndex.ImportCalibrationMgr;

        public override string GetSnippet()
        {
            return @"EasyBuilder\ImportCalibration.cxd";
        }

        public override EasyBuilderCalibration CreateCalibration(SolmetorCellRange cellRange, Guid guid)
        {
            return new ImportCalibration(EZSystem, cellRange, guid);
        }

        public override bool IsSupported
        {
            get
            {
                // With no InSight connection the function is null, so IsSupported is false.
                Internal.SolmetorFunction function = (EZSystem.InSight == null) ? null : EZSystem.InSight.GetInternalIsp().FunctionTable.FindFunction("ImportData");
                EasyBuilderFamily family = EZSystem.Family;
                return (function != null) && (family != EasyBuilderFamily.Profiler) && (family != EasyBuilderFamily.Na545);
            }
        }

        public override int SortId => 7000;

        bool ILiteUICalibrationMgr.IsAllowed
        {
            get
            {
                // Without a valid system there is nothing to query, so the result is false.
                if (IsValidEZSystem())
                {
                    try
                    {
                        // See if NPointCalibration is allowed (Any guid loaded for it)
                        IEasyBuilderSnippetMgr NPointMgr = EZSystem.ToolManagers.OfType<Tools.NPointCalibration>().SingleOrDefault();
                        // SingleOrDefault throws if more than one N-point manager exists; that or
                        // any other exception is traced below and the property returns false.
                        bool NPointCalibrationAllowed = NPointMgr.Guids.Any(g => EZSystem.IsEzToolEnabled(g));

                        // Check that importCalibration supported and nPointCalibration allowed
                        return IsSupported && NPointCalibrationAllowed;
                    }
                    catch (Exception ex)
                    {
                        Cognex.Explorer.Diagnostics.SolmetorTrace.TraceException(ex, "IsAllowed");
                    }
                }
                return false;
            }
        }
    }
}
