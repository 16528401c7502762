/*
 * Defines a view that shows scanner diagnostic counters and times as preformatted strings, tied to
 * a SolmetorInSight instance, with UpdateEnables switching controls for offline mode.
 */
using System;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.Properties;

namespace Cognex.InSight.EZBuilderView.Protocols
{
	public interface IMCProtocolScannerDiagnosticsView
	{
		/// <summary>
		/// All counters are String rather than numeric, so any formatting happens before
		/// assignment.
		/// </summary>
		String MaxScanTime { get; set; }

		String LastScanTime { get; set; }

		String ConnectionAttempts { get; set; }

		String WriteRequests { get; set;}

		String WriteErrors { get; set; }

		String ReadRequests { get; set; }

		String ReadErrors { get; set; }

		String InputErrors { get; set; }

		SolmetorInSight InSight { get; set; }

		void UpdateEnables( Boolean offline );
	}
}
