using System;
using System.Collections.Generic;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.EZBuilderView.CalibrationMethods
{
    /// <summary>
    /// Manages EasyBuilder's 9-point FixedGrid calibration.
    /// </summary>
    public class NinePointCalibrationMgr : EasyBuilderCalibrationMgr
    {
        /// <summary>
        /// This preferred snippet name is never returned by GetSnippet; only ForcedSnippet or the
        /// default name is.
        /// </summary>
        private const string mPreferredSnippetName = @"EasyBuilder\MS-NinePointCalibration.cxd";
        private const string mDefaultSnippetName = @"EasyBuilder\NinePointCalibration.cxd";

        /// <summary>
        /// The browse name of the calibration manager. This name has to be unique among
        /// all of the calibration managers. 
        /// </summary>
        public override string BrowseName
        {
            // BrowseName must stay unique among all calibration managers; DisplayName is the
            // localized text shown to the user.
            get { return "9-Point"; }
        }

        /// <summary>
        /// The common name of the calibration to be shown in the Calibration drop-down box.
        /// This is a display name of the calibration method.    
        /// </summary>
        public override string DisplayName
        {
            get { return EZBuilderView.Resources.EZBuilderView.NinePoint; }
        }

        /// <summary>
        /// An unique set of Guids that identify the calibration resources implemented by this manager.
        /// </summary>
        protected override IEnumerable<Guid> Guids
        {
            // The Guid identifies calibration resources saved in jobs, so changing it would stop
            // existing 9-point calibrations from binding to this manager.
            get { yield return new Guid("5C4C3CE0-1CC4-4A76-B7F5-2354A54FB218"); }
        }

        /// <summary>
        /// The index of this manager that binds the snippets and UIs into the 
        /// EasyBuilder dialog.
        /// </summary>
        protected override EasyBuilderSnippetMgrIndex Index
        {
            get { return EasyBuilderSnippetMgrIndex.NinePointCalibrationMgr; }
        }

        /// <summary>
        /// The name of the cxd file to be used as the EasyBuilder snippet.
        /// </summary>
        public override string GetSnippet()
        {
            // if there is a forced snippet name, return it. 
            // otherwise return the default name for this manager.
            return ForcedSnippet ?? mDefaultSnippetName;
        }

        /// <summary>
        /// An optional property that can be set to override the default snippet name. 
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal static string ForcedSnippet { get; set; }

        /// <summary>
        /// Creates a calibration.
        /// </summary>
        /// <param name="cellRange">The cell to keep calibrations</param>
        /// <param name="guid">The calibration guid</param>
        /// <returns>Created new derived instance of EasyBuilderCalibration</returns>
        public override EasyBuilderCalibration CreateCalibration(SolmetorCellRange cellRange, Guid guid)
        {
            // Each call builds a new calibration bound to the given cell range and Guid.
            return new NinePointCalibration(EZSystem, cellRange, guid);
        }

        /// <summary>
        /// Indicates whether this calibration is supported.
        ///
        /// The sensor has to provide the advanced calibration function as well as the
        /// Align and Calibrate tools, and the family must be neither spreadsheet nor checker based.
        /// </summary>
        public override bool IsSupported
        {
            // Spreadsheet and checker-based families are excluded even when the sensor has every
            // tool.
            get
            {
                // Check if the sensor supports the calibration functions
                var functionTable = EZSystem.InSight?.GetInternalIsp().FunctionTable;    
                // A sensor with no function table, or without the CalibrateAdvanced function,
                // counts as unsupported rather than failing.
                var result = functionTable?.FindFunction("CalibrateAdvanced") != null;

                // Check further requirements
                var family = EZSystem.Family;

                // Align and Calibrate are read from the sensor without a null check, so this
                // relies on result being false whenever EZSystem.InSight is null; the &&
                // short-circuit skips those calls in that case.
                return result
                    // Features require Geometry/Align to be available.
                    && EZSystem.InSight.Sensor.SupportsTool(SolmetorSupportedTools.Geometry)
                    && EZSystem.InSight.Sensor.SupportsTool(SolmetorSupportedTools.Calibrate)
                    && family != EasyBuilderFamily.Spreadsheet
                    && family != EasyBuilderFamily.CheckerBased;
            }
        }

        /// <summary>
        /// Used to sort the Calibration managers in the drop-down.
        /// </summary>
        public override int SortId => 5000;
    }
}
