/*
 * Defines the tracing contract: single values, plain markers and begin/end or scoped cycles, each
 * with optional modifier flags. In the shown implementation, each flag set in the modifier must be
 * matched by one string in modifierParams, in the order the flags are declared. TraceBeginCycle
 * hands out an id that TraceEndCycle takes back. TraceCycle instead returns an IDisposable scope.
 */
using System;

namespace Cognex.Designer.Core.Tracing
{
	/// <summary>
	/// Bit flags, so values combine. For example, TimeStamp | ChannelID is 5.
	/// </summary>
	[Flags]
	public enum TracingModifier
	{
		None = 0x00,
		TimeStamp = 0x01,
		ThreadID = 0x02,
		ChannelID = 0x04
	}

	public interface ITracer
	{
		void Trace(bool data, TracingModifier modifier = TracingModifier.None, string[] modifierParams = null);
		void Trace(double data, TracingModifier modifier = TracingModifier.None, string[] modifierParams = null);
		void Trace(object data, TracingModifier modifier = TracingModifier.None, string[] modifierParams = null);
		void Trace(string data, TracingModifier modifier = TracingModifier.None, string[] modifierParams = null);
		void Trace(TracingModifier modifier = TracingModifier.None, string[] modifierParams = null);


		/// <summary>
		/// In the shown implementation this returns 0 when no cycle was started.
		/// </summary>
		uint TraceBeginCycle(
			TracingModifier modifier = TracingModifier.None, string[] modifierParams = null);

		/// <summary>
		/// May return null. A C# using statement accepts a null resource.
		/// </summary>
		IDisposable TraceCycle(
			TracingModifier modifier = TracingModifier.None, string[] modifierParams = null);

		void TraceEndCycle(uint cycleId, TracingModifier modifier = TracingModifier.None,
			string[] modifierParams = null);
	}
}
