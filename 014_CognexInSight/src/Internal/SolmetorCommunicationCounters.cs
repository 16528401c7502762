/*
 * Defines a process-wide set of performance counters that time and count communication work. This
 * covers heartbeats, socket reads, packet parsing, message handling by kind, throttling, event
 * dispatch, connect and settings timings, and discovery packet processing. Every counter is a
 * static readonly field created in the static constructor, which ends by handing the whole type
 * over as one counter category. Nothing else runs in the type, so calling the empty Initialize
 * only forces that construction to happen at a chosen moment instead of on the first use of a
 * counter.
 */
using Cognex.Telvaren.Diagnostics;
using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// All members are static, so every caller in the process shares the same counters.
    /// </summary>
    internal class SolmetorCommunicationCounters
    {
		/// <since>1.7.23</since>
		public static readonly TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount HeartBeat;
		/// <since>1.7.23</since>
		public static readonly TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount RcvSocketRead;
		/// <since>1.7.23</since>
		public static readonly TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount RcvPacketProcess;
		/// <since>1.7.23</since>
		public static readonly TelvarenPerformanceRateOfCountsPerSecond32 RcvByteRate;

		/// <since>1.7.23</since>
		public static readonly TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount RcvMessage;
		/// <since>1.7.23</since>
		public static readonly TelvarenPerformanceCounterTimePlusPercent RcvCellMessage;
		/// <since>1.7.23</since>
		public static readonly TelvarenPerformanceCounterTimePlusPercent RcvCellReadBinary;
		/// <since>1.7.23</since>
		public static readonly TelvarenPerformanceCounterTimePlusPercent RcvCellExprTag;
		/// <since>1.7.23</since>
		public static readonly TelvarenPerformanceCounterTimePlusPercent RcvCellStore;
		/// <since>1.7.23</since>
		public static readonly TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount RcvImageMessage;
		/// <since>1.7.23</since>
		public static readonly TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount RcvUpdateCompleteMessage;

		/// <since>1.7.23</since>
		public static readonly TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount Throttle;

		/// <since>1.7.23</since>
		public static readonly TelvarenPerformanceCounterTimePlusPercent MsgWaiter;
			
		/// <since>1.7.23</since>
		public static readonly TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount EventManager;

		/// <since>1.7.23</since>
		public static readonly TelvarenPerformanceElapsedTimer TimeRxExpressions;

		/// <since>1.7.23</since>
		public static readonly TelvarenPerformanceElapsedTimer TimeRxOpcTags;

		/// <since>1.7.23</since>
		public static readonly TelvarenPerformanceElapsedTimer TimeConnect;

		/// <since>1.7.23</since>
		public static readonly TelvarenPerformanceElapsedTimer TimeSetSettings;

		/// <since>1.7.23</since>
		public static readonly TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount GUIReady;

		/// <since>1.7.23</since>
		public static readonly TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount NamerPacket;
        /// <since>1.8.4</since>
        public static readonly TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount NamerPacket2;
        /// <since>1.8.4</since>
        public static readonly TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount NamerPacket4;

		/// <since>1.7.23</since>
		public static readonly TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount AddHostToCache;

		
		/// <summary>
		/// The runtime runs this once, before the first access to any field or to Initialize, and
		/// the readonly fields can only be assigned here. If any constructor call here throws,
		/// every later access to the type throws TypeInitializationException.
		/// </summary>
		static SolmetorCommunicationCounters()
		{
			// Each counter gets a display name and a help text, both passed through Strings.NL.
			// The help texts for this counter and the next say that their times include waiting on
			// a blocked socket.
			HeartBeat = new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount(
				Strings.NL("Heart Beat"), 
				Strings.NL("This counter monitors the Heart Beat work.  The time numbers include time spent waiting on a blocked socket."));

			RcvSocketRead = new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount(
				Strings.NL("Received Socket"), 
				Strings.NL("This counter monitors the recieve socket work.  The time numbers include time spent waiting on a blocked socket."));

			RcvPacketProcess = new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount(
				Strings.NL("Received Packet Process"), 
				Strings.NL("This counter monitors the work doen to process (parse) incomming packets."));

			// The only counter here of the RateOfCountsPerSecond32 type, named for received bytes
			// per second.
			RcvByteRate = new TelvarenPerformanceRateOfCountsPerSecond32(
				Strings.NL("Received bytes/sec"), 
				Strings.NL("The number of bytes per second received via In-Sight protocol."));

			RcvMessage = new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount(
				Strings.NL("Received message."), 
				Strings.NL("message processing"));

			// These four share the TimePlusPercent type and a common dotted name prefix: one
			// covers the cell message as a whole, and one each covers the ReadBinary, ExprTag and
			// Store steps.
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

			// MsgWaiter is the only TimePlusPercent counter outside the cell group.
			MsgWaiter = new TelvarenPerformanceCounterTimePlusPercent(
				Strings.NL("MsgWaiter"), 
				Strings.NL("message waiting processing"));

			EventManager = new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount(
				Strings.NL("Event Manager"), 
				Strings.NL("event manager invoking events"));

			// By their help texts, the four ElapsedTimer fields cover receiving expressions,
			// receiving OPC tags, connecting and setting the sensor settings.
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

			// The discovery counters share one dotted name prefix. V2 and V4 suffixes separate the
			// namer packet variants, and a further suffix marks adding a host to the cache.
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

			// Called last, so every counter field is already assigned when this type is handed
			// over with the category name and its help text.
			TelvarenPerformanceCounter.InitializeCategory(typeof(SolmetorCommunicationCounters), 
				Strings.NL("Cognex In-Sight Communications"),
				Strings.NL("ISE communications performance counters"));
		}

        /// <summary>
        /// Has no body; calling it makes the runtime run the static constructor first if it has not
        /// run yet, so the counters and their category exist before the caller goes on.
        /// </summary>
        public static void Initialize()
        {
        }
    }
}
