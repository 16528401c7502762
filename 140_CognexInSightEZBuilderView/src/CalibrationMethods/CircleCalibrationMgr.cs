/*
 * Registers the circle calibration method with the EasyBuilder system. It gives the method's
 * names, its identifying Guid, its snippet path and its sort key, and builds CircleCalibration
 * instances that share this manager's EZSystem.
 */
namespace Cognex.InSight.EZBuilderView.CalibrationMethods
{
	using System;
	using System.Collections.Generic;
	using Cognex.InSight;
	using Cognex.InSight.Controls.Display.EZBuilder;
	using Cognex.InSight.Internal;
	using Cognex.InSight.Sensor;

	public class CircleCalibrationMgr : EasyBuilderCalibrationMgr
	{

		public override string BrowseName
		{
			get { return "Circle"; }
		}

		public override string DisplayName
		{
			get { return EZBuilderView.Resources.EZBuilderView.CircleCalibration; }
		}

		protected override IEnumerable<Guid> Guids
		{
			// The iterator yields exactly one fixed Guid.
			get { yield return new Guid("B8B9B31B-E1E3-43df-BE13-10BC348444F8"); }
		}

		protected override EasyBuilderSnippetMgrIndex Index
		{
			get { return EasyBuilderSnippetMgrIndex.CircleCalibrationMgr; }
		}

		public override string GetSnippet()
		{
			return @"EasyBuilder\CircleCalibration.cxd";
		}

		public override EasyBuilderCalibration CreateCalibration(SolmetorCellRange cellRange, Guid guid)
		{
			return new CircleCalibration(EZSystem, cellRange, guid);
		}

		public override bool IsSupported
		{
			get
			{
				// This stays null when no InSight is connected. The && chain below then returns
				// false before it reaches EZSystem.InSight.Sensor.
				SolmetorFunction calibrateFunction = null;
				if (EZSystem.InSight != null)
					calibrateFunction = EZSystem.InSight.GetInternalIsp().FunctionTable.FindFunction("Calibrate");

				EasyBuilderFamily family = EZSystem.Family;
				// True only when the Calibrate function exists, the sensor supports the Shape
				// tool, and the family is neither Edge nor ID.
				return calibrateFunction != null && EZSystem.InSight.Sensor.SupportsTool(SolmetorSupportedTools.Shape) && family != EasyBuilderFamily.Edge && family != EasyBuilderFamily.ID;
			}
		}

		public override int SortId
		{
			get { return 5000; }
		}

	}
}
