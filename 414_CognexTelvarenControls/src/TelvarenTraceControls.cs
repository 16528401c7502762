using System.Diagnostics;

namespace Cognex.Telvaren.Diagnostics
{
	/// <summary>
	/// The trace channels of the Telvaren controls, grouped by subsystem like those of
	/// <see cref="TelvarenTrace"/>; register them with TelvarenTraceSystem.RegisterChannels.
	/// </summary>
	public static class TelvarenTraceControls
	{
		public static class GUI
		{
			/// <summary>Painting of the Telvaren controls (background, body, text, back buffer).</summary>
			public static readonly TelvarenTraceChannel TelvarenControls = new TelvarenTraceChannel(
				"gui/telvarenControls",
				"Telvaren control painting",
				TraceLevel.Verbose,
				TelvarenTraceVisibility.Internal);
		}
	}
}
