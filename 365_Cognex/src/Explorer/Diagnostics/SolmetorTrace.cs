using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.Sockets;
using Cognex.Telvaren.Diagnostics;

namespace Cognex.Explorer.Diagnostics
{
	/// <summary>
	/// Provides a static class which exposes channels and diagnostics utilities unique to SOLMETOR.
	/// </summary>
	[CLSCompliant(false)]
	public static class SolmetorTrace
	{
		/// <summary>
		/// A lookup for the TraceChannel which is associated with the given exception type.
		/// </summary>
		static readonly Dictionary<Type, TelvarenTraceChannel> sExceptionChannelLookup = new Dictionary<Type, TelvarenTraceChannel>();

		/// <summary>
		/// The static constructor runs before the first use of SolmetorTrace, so socket errors go to the
		/// Error channel from the start.
		/// </summary>
		static SolmetorTrace()
		{
			SetExceptionChannel<SocketException>(Ise.Error);
		}

		/// <summary>
		/// Assigns the specified channel as the channel that should be used whenever
		/// an exceptions of this type is traced, or thrown and traced.
		/// </summary>
		public static void SetExceptionChannel<T>(TelvarenTraceChannel channel)
			where T : Exception
		{
			// A later call for the same type replaces the channel. Lookup is by exact type, so
			// subclasses of T are not covered.
			lock (sExceptionChannelLookup)
			{
				sExceptionChannelLookup[typeof(T)] = channel;
			}
		}

		/// <summary>
		/// Generates a trace from the exception using source as the originating member name.
		/// The channel associated with the exception type is used; if none is present yet,
		/// the error channel is assigned to that type.
		/// </summary>
		public static void TraceException(this Exception ex, [System.Runtime.CompilerServices.CallerMemberName] string source = "")
		{
			// The exact runtime type is used, so an exception derived from a registered type falls
			// back to Error.
			var exceptionType = ex.GetType();
			TelvarenTraceChannel channel;
			lock (sExceptionChannelLookup)
			{
				if (!sExceptionChannelLookup.TryGetValue(exceptionType, out channel))
				{
					channel = Ise.Error;
					// Caches Error for this type. A later SetExceptionChannel call still overrides the
					// cached entry.
					sExceptionChannelLookup[exceptionType] = channel;
				}
			}
			channel.TraceException(ex);
			// Only exceptions routed to Ise.Critical also reach the critical log.
			if (channel == Ise.Critical)
			{
				TelvarenTrace.LogCriticalException(source, ex);
			}
		}

		/// <summary>
		/// Writes the exception to the critical channel
		/// </summary>
		public static void LogCritical(this Exception ex, [System.Runtime.CompilerServices.CallerMemberName] string source = "")
		{
			// Bypasses the per-type lookup: the exception always goes to the critical channel and
			// the critical log.
			Ise.Critical.TraceException(ex);
			TelvarenTrace.LogCriticalException(source, ex);
		}

		/// <summary>
		/// Writes the exception to the error channel.
		/// </summary>
		public static void LogError(this Exception ex, [System.Runtime.CompilerServices.CallerMemberName] string source = "")
		{
			// Bypasses the per-type lookup as well, so any channel set for this exception type is
			// ignored.
			Ise.Error.TraceException(ex);
		}

		/// <summary>
		/// Contains TraceChannels related to drawing
		/// </summary>
		public static class Draw
		{
			/// <summary>
			/// CognexTraceChannels related to Display Control
			/// </summary>
			public static readonly TelvarenTraceChannel Display = new TelvarenTraceChannel("app/gui/draw/Display", "Display Control rendering", TraceLevel.Verbose);

			/// <summary>
			/// CognexTraceChannels related to Graphics
			/// </summary>
			public static readonly TelvarenTraceChannel Graphics = new TelvarenTraceChannel("app/gui/draw/Graphics", "Graphic rendering", TraceLevel.Verbose);
		}

		/// <summary>
		/// Contains TraceChannels related to the display's SVG graphics
		/// </summary>
		public static class Display
		{
			/// <summary>
			/// SVG graphics processing.
			/// </summary>
			public static readonly TelvarenTraceChannel Svg = new TelvarenTraceChannel("app/gui/display/Svg", "Display SVG processing", TraceLevel.Info);

			/// <summary>
			/// Display errors.
			/// </summary>
			public static readonly TelvarenTraceChannel Error = new TelvarenTraceChannel("app/gui/display/Error", "Display errors", TraceLevel.Error);
		}

		/// <summary>
		/// Contains TraceChannels related to InSight Explorer
		/// </summary>
		public static class Ise
		{
			/// <summary>
			/// InSight Explorer Critical failure. An unexpected exception was somehow not handled.
			/// </summary>
			public static readonly TelvarenTraceChannel Critical = new TelvarenTraceChannel("app/ISE/critical", "InSight Explorer Critical failure", TraceLevel.Error);

			/// <summary>
			/// InSight Explorer Error
			/// </summary>
			public static readonly TelvarenTraceChannel Error = new TelvarenTraceChannel("app/ISE/error", "InSight Explorer Error", TraceLevel.Error);

			/// <summary>
			/// InSight Explorer Info
			/// </summary>
			public static readonly TelvarenTraceChannel Info = new TelvarenTraceChannel("app/ISE/info", "InSight Explorer Info", TraceLevel.Info);

			/// <summary>
			/// Used for debugging the Crop and Self Calibrate functionality.
			/// </summary>
			public static readonly TelvarenTraceChannel CropScale = new TelvarenTraceChannel("app/ISE/cropScale", "Sensor Crop/Scale Logs", TraceLevel.Info, TelvarenTraceVisibility.ReleaseConfigs);

			/// <summary>
			/// Used for debugging issues with playback.
			/// </summary>
			public static readonly TelvarenTraceChannel Playback = new TelvarenTraceChannel("app/ISE/playback", "Image Playback Information", TraceLevel.Info, TelvarenTraceVisibility.ReleaseConfigs);

			/// <summary>
			/// InSight Explorer Network Errors
			/// </summary>
			public static readonly TelvarenTraceChannel Network = new TelvarenTraceChannel("app/ISE/network", "InSight Explorer Network Errors", TraceLevel.Error);

			/// <summary>
			/// Contains channels for debugging interactive graphics.
			/// </summary>
			public static class InteractiveGraphics
			{
				/// <summary>
				/// Used for debugging interactive graphics hit testing.
				/// </summary>
				public static readonly TelvarenTraceChannel HitTest = new TelvarenTraceChannel("app/ISE/interactiveGraphic/hitTest", "Interactive Graphic Hit Testing", TraceLevel.Verbose, TelvarenTraceVisibility.ReleaseConfigs);
			}
		}

		/// <summary>
		/// Contains TraceChannels related to the EasyBuilder editor.
		/// </summary>
		public static class EasyBuilder
		{
			/// <summary>
			/// EasyBuilder snippet operations.
			/// </summary>
			public static readonly TelvarenTraceChannel Snippet = new TelvarenTraceChannel("app/EasyBuilder/Snippet", "EasyBuilder snippet operations.", TraceLevel.Info);

			/// <summary>
			/// EasyBuilder tool operations.
			/// </summary>
			public static readonly TelvarenTraceChannel Tool = new TelvarenTraceChannel("app/EasyBuilder/Tool", "EasyBuilder tool operations.", TraceLevel.Info);

			/// <summary>
			/// EasyBuilder Links operations.
			/// </summary>
			public static readonly TelvarenTraceChannel Links = new TelvarenTraceChannel("app/EasyBuilder/Links", "EasyBuilder Links operations.", TraceLevel.Info);
		}
	}
}
