/*
 * Registers the X/Y edge-to-edge scale calibration with the EasyBuilder calibration framework. It
 * supplies the calibration's names, a fixed snippet GUID and file, and a sort position. It also
 * acts as a factory for XYScaleCalibration objects bound to a snippet's cell range. IsSupported
 * allows the method only on a camera with the Calibrate function and sensor tool, and only outside
 * the FamOOP and FamPattern families.
 */
using System.Collections.Generic;
using Cognex.InSight;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Internal;
using EZBuilder = Cognex.InSight.Controls.Display.EZBuilder;

namespace Cognex.InSight.EZBuilderView.CalibrationMethods
{
	/// <summary>
	///   This class describes the 'X/Y Edge-to-Edge' calibration tool.
	/// </summary>
	public class XYScaleCalibrationMgr : EasyBuilderCalibrationMgr
	{
		public override string BrowseName
		{
			get
            {
                return "X/Y Edge-to-Edge";
            }
		}

		public override string DisplayName
		{
			get
            {
                return Resources.EZBuilderView.XYScaleCalibration;
            }
		}

		protected override System.Collections.Generic.IEnumerable<System.Guid> Guids
		{
			// Exactly one fixed GUID is yielded for this manager.
			get { yield return new System.Guid("E27A75FF-2102-413b-B06F-79CAB328CDD3"); }
		}

		protected override Cognex.InSight.Controls.Display.EZBuilder.EasyBuilderSnippetMgrIndex Index
		{
			get
            {
                return EasyBuilderSnippetMgrIndex.XYScaleCalibrationMgr;
            }
		}

		public override string GetSnippet()
		{
			// Verbatim string, so the backslash in the snippet path is kept literally.
			return @"EasyBuilder\XYScaleCalibration.cxd";
		}

		public override EasyBuilderCalibration CreateCalibration(SolmetorCellRange cellRange, System.Guid guid)
		{
			// Each call builds a new calibration over the given range and GUID, sharing this
			// manager's EZSystem.
			return new XYScaleCalibration(EZSystem, cellRange, guid);
		}

		/// <summary>
		///   This method is called to determine whether the system supports the 'X/Y Edge-to-Edge' scale
		///   calibration method.
		/// </summary>
		public override bool IsSupported
		{
			get
			{
				SolmetorFunction function = null;
				if (EZSystem.InSight != null)
				{
					function = EZSystem.InSight.GetInternalIsp().FunctionTable.FindFunction("Calibrate");
				}

				EasyBuilderFamily f = EZSystem.Family;
				// Because && short-circuits, a null InSight leaves function null, so the Sensor
				// check is never reached.
				return function != null && EZSystem.InSight.Sensor.SupportsTool(Cognex.InSight.Sensor.SolmetorSupportedTools.Calibrate) &&
						 (f != EasyBuilderFamily.FamOOP) && (f != EasyBuilderFamily.FamPattern);
			}
		}

		/// <summary>
		///   Used to sort the calibrations.
		/// </summary>
		public override int SortId
		{
			get { return 4000; }
		}
	}
}
