/*
 * Registers the no-calibration method. It supplies its browse and display names, one fixed Guid,
 * its snippet path and its index, and creates a NoneCalibration bound to EZSystem for a given cell
 * range and Guid.
 */
using System;
using System.Collections.Generic;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display.EZBuilder;

namespace Cognex.InSight.EZBuilderView.CalibrationMethods
{
    public class NoneCalibrationMgr : EasyBuilderCalibrationMgr
    {
        public override string BrowseName
        {
            get
            {
                return "None";
            }
        }

        public override string DisplayName
        {
            get
            {
                return Resources.EZBuilderView.NoneCalibration;
            }
        }

        /// <summary>
        /// Yields exactly one Guid.
        /// </summary>
        protected override IEnumerable<Guid> Guids
        {
            get
            {
                yield return new Guid("F38DE3B5-8959-440d-9F66-DC7B45871352");
            }
        }

        protected override EasyBuilderSnippetMgrIndex Index
        {
            get 
            { 
                return EasyBuilderSnippetMgrIndex.NoneCalibrationMgr;
            }
        }

        public override string GetSnippet()
        {
            // A relative path that uses a backslash separator.
            return "EasyBuilder\\NoneCalibration.cxd";
        }

        /// <summary>
        /// Each call builds a new NoneCalibration over the given range.
        /// </summary>
        public override EasyBuilderCalibration CreateCalibration(SolmetorCellRange cellRange, Guid guid)
        {
            return new NoneCalibration(EZSystem, cellRange, guid);
        }

        public override int SortId
        {
            get { return 1000; }
        }
    }
}
