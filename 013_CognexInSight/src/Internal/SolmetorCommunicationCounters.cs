/*
 * Holds a fixed set of static performance counters named for socket, packet, message, discovery
 * and connection work. The static constructor builds each counter from a name and a help text,
 * each passed through Strings.NL, and then registers the class type under one category. Calling
 * the empty Initialize makes that happen at a chosen moment instead of on first use of a counter.
 * Each field's declared type picks which of the four counter kinds it is.
 */
using System.Diagnostics;
using Cognex.Telvaren.Diagnostics;
using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// The performance counters for the Communication portion of the 
	/// Cognex In-Sight Framework.
	/// </summary>
	class SolmetorCommunicationCounters
	{
		/// <summary>
		/// The top-level socket, packet, message and discovery counters use the
		/// TimePlusPercentPlusRatePlusCount type; the help texts for this one and RcvSocketRead
		/// state that their time includes waiting on a blocked socket.
		/// </summary>
		public readonly static TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount
			HeartBeat;

		public readonly static TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount
			RcvSocketRead;

		public readonly static TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount
			RcvPacketProcess;

		/// <summary>
		/// Measures bytes per second - received.
		/// </summary>
		public readonly static TelvarenPerformanceRateOfCountsPerSecond32
			RcvByteRate;

		/// <summary>
		/// The names below use dotted prefixes such as "Received message.Cell.Store" to group the
		/// cell sub-steps under the cell and message counters, and those cell sub-steps use the
		/// TimePlusPercent type instead.
		/// </summary>
		public readonly static TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount
			RcvMessage;
		public readonly static TelvarenPerformanceCounterTimePlusPercent
			RcvCellMessage;
		public readonly static TelvarenPerformanceCounterTimePlusPercent
			RcvCellReadBinary;
		public readonly static TelvarenPerformanceCounterTimePlusPercent
			RcvCellExprTag;
		public readonly static TelvarenPerformanceCounterTimePlusPercent
			RcvCellStore;
		public readonly static TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount
			RcvImageMessage;
		public readonly static TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount
			RcvUpdateCompleteMessage;

		public readonly static TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount Throttle;
		public readonly static TelvarenPerformanceCounterTimePlusPercent MsgWaiter;
		public readonly static TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount
			EventManager;
		/// <summary>
		/// Going by their help texts, the four ElapsedTimer fields time single operations: grabbing
		/// expressions, grabbing OPC tags, connecting, and setting sensor settings.
		/// </summary>
		public readonly static TelvarenPerformanceElapsedTimer TimeRxExpressions;
		public readonly static TelvarenPerformanceElapsedTimer TimeRxOpcTags;
		public readonly static TelvarenPerformanceElapsedTimer TimeConnect;
		public readonly static TelvarenPerformanceElapsedTimer TimeSetSettings;
		public readonly static TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount GUIReady;
		/// <summary>
		/// The three namer packet counters differ only by the suffix in their names (none, V2, V4),
		/// and AddHostToCache shares their Discovery.InSightNamer prefix.
		/// </summary>
		public readonly static TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount NamerPacket;
		public readonly static TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount NamerPacket2;
		public readonly static TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount NamerPacket4;
		public readonly static TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount AddHostToCache;

		/// <summary>
		/// Static readonly fields can be assigned only here, so a new counter needs both a field
		/// above and a matching creation here. The runtime runs this once, before the first access
		/// to any static member.
		/// </summary>
		static SolmetorCommunicationCounters()
		{
			HeartBeat = new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount(
				Strings.NL("Heart Beat"),
				Strings.NL("This counter monitors the Heart Beat work.  The time numbers include time spent waiting on a blocked socket."));

			RcvSocketRead = new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount(
				Strings.NL("Received Socket"),
				Strings.NL("This counter monitors the recieve socket work.  The time numbers include time spent waiting on a blocked socket."));

			RcvPacketProcess = new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount(
				Strings.NL("Received Packet Process"),
				Strings.NL("This counter monitors the work doen to process (parse) incomming packets."));

			RcvByteRate = new TelvarenPerformanceRateOfCountsPerSecond32(
				Strings.NL("Received bytes/sec"),
				Strings.NL("The number of bytes per second received via In-Sight protocol."));

			RcvMessage = new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount(
				Strings.NL("Received message."),
				Strings.NL("message processing"));

			RcvCellMessage = new TelvarenPerformanceCounterTimePlusPercent(
				Strings.NL("Received message.Cell."),
				Strings.NL("cell message processing"));

			RcvCellReadBinary = new TelvarenPerformanceCounterTimePlusPercent(
				Strings.NL("Received message.Cell.ReadBinary"),
				Strings.NL("cell message ReadBinary"));

			RcvCellExprTag = new TelvarenPerformanceCounterTimePlusPercent(
				Strings.NL("Received message.Cell.ExprTag"),
				Strings.NL("cell message ExprTag"));

			RcvCellStore = new TelvarenPerformanceCounterTimePlusPercent(
				Strings.NL("Received message.Cell.Store"),
				Strings.NL("cell message Store"));

			RcvImageMessage = new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount(
				Strings.NL("Received message.Image."),
				Strings.NL("image message processing"));

			RcvUpdateCompleteMessage = new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount(
				Strings.NL("Received message UpdateComplete"),
				Strings.NL("update-complete message processing"));

			Throttle = new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount(
				Strings.NL("Throttle"),
				Strings.NL("throttling"));

			MsgWaiter = new TelvarenPerformanceCounterTimePlusPercent(
				Strings.NL("MsgWaiter"),
				Strings.NL("message waiting processing"));

			EventManager = new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount(
				Strings.NL("Event Manager"),
				Strings.NL("event manager invoking events"));

			TimeRxExpressions = new TelvarenPerformanceElapsedTimer(
				Strings.NL("Time Expressions Rx."),
				Strings.NL("time to grab expressions"));

			TimeRxOpcTags = new TelvarenPerformanceElapsedTimer(
				Strings.NL("Time OPC Tags Rx."),
				Strings.NL("time to grab OPC tags"));

			TimeConnect = new TelvarenPerformanceElapsedTimer(
				Strings.NL("Time Connect"),
				Strings.NL("time to connect"));

			TimeSetSettings = new TelvarenPerformanceElapsedTimer(
				Strings.NL("Time SetSettings."),
				Strings.NL("time to set the sensor settings"));

			GUIReady = new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount(
				Strings.NL("GUI Ready"),
				Strings.NL("sending GUI Ready"));

			NamerPacket = new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount(
				Strings.NL("Discovery.InSightNamer"),
				Strings.NL("In-Sight namer packet processing"));

			NamerPacket2 = new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount(
				Strings.NL("Discovery.InSightNamer.V2"),
				Strings.NL("In-Sight namer packet V2 processing"));

			NamerPacket4 = new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount(
				Strings.NL("Discovery.InSightNamer.V4"),
				Strings.NL("In-Sight namer packet V4 processing"));

			AddHostToCache = new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount(
				Strings.NL("Discovery.InSightNamer.AddHostToCache"),
				Strings.NL("In-Sight namer AddHostToCache"));

			// Called last, once every field above holds its counter, and given the class type
			// together with a category name and a help text.
			TelvarenPerformanceCounter.InitializeCategory(
				typeof(SolmetorCommunicationCounters),
				Strings.NL("Cognex In-Sight Communications"),
				Strings.NL("ISE communications performance counters"));
		}

		/// <summary>
		/// Has no body; calling it only makes sure the static constructor above has run, so every
		/// counter and the category exist from that point on.
		/// </summary>
		public static void Initialize()
		{
		}
	}
}
