/*
 * Implements ITracer by turning each call into a tagged string and passing it to a Telvaren trace
 * channel. The channel name is a fixed prefix plus the given name. Every public method does
 * nothing while the trace service is not started, and the cycle methods then return 0 or null.
 * GetTracingInfo builds the header from the trace kind, the modifier flags and their parameters,
 * and the value text follows it. The channel is created in the constructor if the service is
 * already running, otherwise lazily on first use. GetNextCycleId supplies the ids that tie begin
 * and end cycles together.
 */
using System;
using Cognex.Telvaren.Diagnostics;
using Cognex.Designer.Core.Internal.Serialization;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Core.Tracing
{
	internal partial class Tracer : ITracer
	{
		private static readonly ILogger ILogger;

		/// <summary>
		/// Kept so the channel can be created later through LazyInitChannel when the service was
		/// not running at construction.
		/// </summary>
		private readonly string tracerChannelName;
		private readonly ISerializer serializer;
		private readonly ITraceService traceService;
		/// <summary>
		/// Stays null until the service has started and a channel has been created.
		/// </summary>
		private TelvarenTraceChannel channel;
		/// <summary>
		/// Last id handed out. It starts at 0, so the first cycle gets id 1.
		/// </summary>
		private uint cycleId;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal Tracer(ITraceService service, ISerializer seriaizer, string channelName)
		{
			traceService = service;
			serializer = seriaizer;
			tracerChannelName = channelName;
			cycleId = 0;

			// An empty channel name makes CreateChannel throw, either here or on the first trace
			// after the service starts.
			if (traceService.Started)
			{
				channel = CreateChannel(channelName);
				return;
			}

			ILogger.Trace($@"Tracer.Tracer has been called when trace service has not started! ""{channelName}"".");
			channel = null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Trace(bool data, TracingModifier modifier = TracingModifier.None, string[] modifierParams = null)
		{
			if (!traceService.Started)
			{
				return;
			}

			// Booleans go out as "1" or "0" rather than "True" or "False".
			var tracingInfo = GetTracingInfo(TracingKind.Bool, modifier, modifierParams, (data ? 1 : 0).ToString());

			Trace(tracingInfo);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Trace(double data, TracingModifier modifier = TracingModifier.None, string[] modifierParams = null)
		{
			if (!traceService.Started)
			{
				return;
			}

			// double.ToString() uses the current culture, so the decimal separator follows the
			// machine settings.
			var tracingInfo = GetTracingInfo(TracingKind.Double, modifier, modifierParams, data.ToString());

			Trace(tracingInfo);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Trace(object data, TracingModifier modifier = TracingModifier.None, string[] modifierParams = null)
		{
			if (!traceService.Started)
			{
				return;
			}

			// A null object traces an empty message. With no serializer, the message is null.
			var message = data == null
				? string.Empty
				: serializer?.Serialize(data);
			var tracingInfo = GetTracingInfo(TracingKind.Object, modifier, modifierParams, message);

			Trace(tracingInfo);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Trace(string data, TracingModifier modifier = TracingModifier.None, string[] modifierParams = null)
		{
			if (!traceService.Started)
			{
				return;
			}

			var tracingInfo = GetTracingInfo(TracingKind.String, modifier, modifierParams, data);

			Trace(tracingInfo);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Trace(TracingModifier modifier = TracingModifier.None, string[] modifierParams = null)
		{
			if (!traceService.Started)
			{
				return;
			}

			var tracingInfo = GetTracingInfo(TracingKind.None, modifier, modifierParams, string.Empty);

			Trace(tracingInfo);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public uint TraceBeginCycle(TracingModifier modifier, string[] modifierParams)
		{
			if (!traceService.Started)
			{
				// GetNextCycleId never returns 0, so 0 cannot collide with a real cycle id.
				return 0; // 0 - means there is no cycle and calling TraceEndCycle has no meening
			}

			var cycle = GetNextCycleId();
			var tracingInfo = GetTracingInfo(TracingKind.Cycle, modifier, modifierParams, string.Empty);

			LazyInitChannel();

			// Reads the field once, so the null check and the call use the same reference.
			var tempChannel = channel;

			tempChannel?.TraceBeginCycle(cycle, tracingInfo);

			return cycle;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public IDisposable TraceCycle(TracingModifier modifier = TracingModifier.None,
			string[] modifierParams = null)
		{
			if (!traceService.Started)
			{
				return null;
			}

			var cycle = GetNextCycleId();
			var tracingInfo = GetTracingInfo(TracingKind.CycleScope, modifier, modifierParams, string.Empty);

			LazyInitChannel();

			var tempChannel = channel;

			// Null when no channel exists, which callers must allow for.
			return tempChannel?.TraceCycle(cycle, tracingInfo);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void TraceEndCycle(uint cycleId, TracingModifier modifier = TracingModifier.None,
			string[] modifierParams = null)
		{
			if (!traceService.Started)
			{
				return;
			}

			// The header carries the same Cycle kind as TraceBeginCycle. The cycle id passed in is
			// what pairs the two calls.
			var tracingInfo = GetTracingInfo(TracingKind.Cycle, modifier, modifierParams, string.Empty);
		
			LazyInitChannel();

			var tempChannel = channel;

			tempChannel?.TraceEndCycle(cycleId, tracingInfo);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			private string GetTracingInfo(TracingKind kind, TracingModifier modifier, string[] modifierParams, string message)
		{
			var tracingInfo = string.Empty;
			var extraParamsCount = 0;
			var paramNumber = 0;
			var modifierParamsString = string.Empty; 

			// With no flags the header is just the kind in braces: "{" + (int)kind + "}" +
			// message. Any params at all are rejected here.
			if (modifier == TracingModifier.None)
			{
				if (modifierParams != null)
				{
					throw new ArgumentException($@"modifierParams.Length ""{modifierParams.Length}"" does not correspond to Flags contained in ""None"".");
				}

				tracingInfo = string.Format(@"{{{0}}}{2}", (int) kind, (int) modifier, message);
			}
			else
			{
				// Walks the flags in declaration order (TimeStamp, ThreadID, ChannelID), so
				// modifierParams must follow that order.
				foreach (var entry in Enum.GetValues(modifier.GetType()))
				{
					if (!((Enum) entry).Equals(TracingModifier.None))
					{
						if (((Enum) modifier).HasFlag((Enum) entry))
						{
							// Sums the values of the set flags. For example, TimeStamp | ChannelID
							// gives 1 + 4 = 5.
							extraParamsCount += Convert.ToInt32(entry);
							// Each parameter is followed by a space. Params ["t", "c"] give "t c
							// ".
							modifierParamsString += $@"{modifierParams[paramNumber]} ";

							paramNumber++;
						}
					}
				}

				// Rejects extra params beyond the number of set flags.
				if (modifierParams.Length != paramNumber)
				{
					throw new ArgumentException($@"modifierParams=""{modifierParams}"" do not correspond to the modifier=""{modifier}"".");
				}

				// For kind k, flags 5 and params ["t", "c"], this yields "{k[0x5]:t c }" followed
				// by the message. The sum is written in decimal after the 0x.
				tracingInfo = string.Format(@"{{{0}[0x{1}]:{2}}}{3}", (int) kind, extraParamsCount, modifierParamsString, message);
			}

			return tracingInfo;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private TelvarenTraceChannel CreateChannel(string name)
		{
			if (string.IsNullOrEmpty(name))
			{
				throw new ArgumentNullException(@"CreateChannel (name) - null/empty reference provided!");
			}

			// Every channel shares this prefix, so "Vision" becomes prefix + ".Vision".
			name = $@"{TracingConstants.TraceChannelNamesPrefix}.{name}";

			// The same string serves as both arguments, with level Info and Framework visibility.
			var channel = new TelvarenTraceChannel(name, name, System.Diagnostics.TraceLevel.Info, TelvarenTraceVisibility.Framework, true);

			if (channel == null)
			{
				throw new Exception($@"CreateChannel (name) - failed to create trace channel {name}!");
			}

			return channel;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void LazyInitChannel()
		{
			// Creates the channel on first need. It can throw if the name is empty.
			if (null == channel)
			{
				channel = CreateChannel(tracerChannelName);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private uint GetNextCycleId()
		{
			// Once the counter reaches uint.MaxValue it wraps to 0 and is then incremented. Ids
			// therefore cycle through 1..uint.MaxValue and never repeat 0.
			if (cycleId >= uint.MaxValue)
			{
				cycleId = 0;
				ILogger.Trace(
					$@"Tracer.GetNextCycleId (tracing in checked mode) Cycle Id has overflowed value of {uint.MaxValue}; reseting it to 0"
				);
			}

			cycleId++;

			return cycleId;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void Trace(string message)
		{
			// Used by all value overloads after the started check. It also covers a service that
			// started after this tracer was built.
			if (null == channel)
			{
				LazyInitChannel();
			}

			channel?.TraceMessage(message);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static Tracer()
		{
			ILogger = LogManager.GetLogger(typeof(Tracer));
		}
	}
}
