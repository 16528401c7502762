/*
 * Describes the edge-to-edge calibration to the EasyBuilder framework: its names, one GUID, a sort
 * position, the snippet file to load, and a factory that builds a LineToLineCalibration on the
 * manager's system. IsSupported limits it to sensors that provide the Calibrate function and the
 * measurement tool, outside the In3000 and In5000 families.
 */
using Cognex.InSight;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Internal;
using System;
using System.Collections.Generic;

namespace Cognex.InSight.EZBuilderView.CalibrationMethods
{
	public class LineToLineCalibrationMgr : EasyBuilderCalibrationMgr
	{
		public override string BrowseName
		{
			get { return "Edge-to-Edge"; }
		}

		public override string DisplayName
		{
			get { return Resources.EZBuilderView.EdgeToEdgeCalibration; }
		}

		protected override IEnumerable<Guid> Guids
		{
			get
			{
				yield return new Guid("EDF55C24-5E08-4e56-9136-0AB4A5F2FAAA");
			}
		}

		protected override EasyBuilderSnippetMgrIndex Index
		{
			get { return EasyBuilderSnippetMgrIndex.LineToLineCalibrationMgr; }
		}

		public override string GetSnippet()
		{
			return "EasyBuilder\\EdgeToEdgeCalibration.cxd";
		}

		public override EasyBuilderCalibration CreateCalibration(SolmetorCellRange cellRange, Guid guid)
		{
			return new LineToLineCalibration(EZSystem, cellRange, guid);
		}

		public override Boolean IsSupported
		{
			get
			{
				SolmetorFunction function = null;
				if (EZSystem.InSight != null)
					function = EZSystem.InSight.GetInternalIsp().FunctionTable.FindFunction("Calibrate");

				EasyBuilderFamily family = EZSystem.Family;

				// With no InSight connection the function stays null, so the && stops before
				// Sensor is read.
				return ((function != null) && EZSystem.InSight.Sensor.SupportsTool(Cognex.InSight.Sensor.SolmetorSupportedTools.Measurement) &&
						family != EasyBuilderFamily.In3000 && family != EasyBuilderFamily.In5000);
			}
		}

		public override int SortId
		{
			get { return 3000; }
		}
	}
}
