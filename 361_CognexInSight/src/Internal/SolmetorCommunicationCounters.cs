/*
 * Declares the In-Sight communication layer's performance counters as static readonly fields and
 * builds all of them in one static constructor. The runtime runs that constructor once, on first
 * use of any static member, so each counter exists before any code can read it; the empty
 * Initialize method serves only to cause that first use. After every counter is built, the
 * constructor hands this class's type to the diagnostics library, along with a category name and
 * help text.
 */
using Cognex.Telvaren.Diagnostics;

namespace Cognex.InSight.Internal
{
  /// <summary>
  /// Performance counters for the communication layer
  /// </summary>
  internal class SolmetorCommunicationCounters
  {
    
    public static readonly TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount HeartBeat;

    /// <summary>
    /// Receive-path counters; the dotted display names nest cell, image and update-complete work
    /// under the general received-message counter.
    /// </summary>
    public static readonly TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount RcvSocketRead;
    public static readonly TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount RcvPacketProcess;
    /// <summary>
    /// The only rate-of-counts counter here, reporting received bytes per second rather than
    /// timings.
    /// </summary>
    public static readonly TelvarenPerformanceRateOfCountsPerSecond32 RcvByteRate;
    public static readonly TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount RcvMessage;
    /// <summary>
    /// The four cell sub-counters track only time and percent, with no rate or count, unlike the
    /// message counters around them.
    /// </summary>
    public static readonly TelvarenPerformanceCounterTimePlusPercent RcvCellMessage;
    public static readonly TelvarenPerformanceCounterTimePlusPercent RcvCellReadBinary;
    public static readonly TelvarenPerformanceCounterTimePlusPercent RcvCellExprTag;
    public static readonly TelvarenPerformanceCounterTimePlusPercent RcvCellStore;
    public static readonly TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount RcvImageMessage;
    public static readonly TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount RcvUpdateCompleteMessage;

    public static readonly TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount Throttle;
    public static readonly TelvarenPerformanceCounterTimePlusPercent MsgWaiter;
    public static readonly TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount EventManager;

    /// <summary>
    /// Elapsed timers measure one-off durations such as connecting, setting sensor settings, or
    /// fetching expressions and OPC tags; GUIReady, though listed with them, uses the full time,
    /// percent, rate and count type.
    /// </summary>
    public static readonly TelvarenPerformanceElapsedTimer TimeRxExpressions;
    public static readonly TelvarenPerformanceElapsedTimer TimeRxOpcTags;
    public static readonly TelvarenPerformanceElapsedTimer TimeConnect;
    public static readonly TelvarenPerformanceElapsedTimer TimeSetSettings;
    public static readonly TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount GUIReady;

    /// <summary>
    /// Discovery counters, one for each namer packet version named here, plus the host-cache
    /// insertion step.
    /// </summary>
    public static readonly TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount NamerPacket;
    public static readonly TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount NamerPacket2;
    public static readonly TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount NamerPacket4;

    public static readonly TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount AddHostToCache;

    /// <summary>
    /// Because the fields are readonly, each can only be assigned here. A new counter needs both a
    /// field declaration and an assignment in this constructor, placed before the category call at
    /// the end.
    /// </summary>
    static SolmetorCommunicationCounters()
    {
      // The help text says that the time includes waits on a blocked socket, so a slow peer raises
      // this counter without any extra local work; the receive-socket counter below reads the same
      // way.
      HeartBeat = new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount(Strings.NL("Heart Beat"),
        Strings.NL("This counter monitors the Heart Beat work.  The time numbers include time spent waiting on a blocked socket."));

      RcvSocketRead = new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount(Strings.NL("Received Socket"),
        Strings.NL("This counter monitors the recieve socket work.  The time numbers include time spent waiting on a blocked socket."));

      RcvPacketProcess = new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount(Strings.NL("Received Packet Process"),
        Strings.NL("This counter monitors the work doen to process (parse) incomming packets."));

      RcvByteRate = new TelvarenPerformanceRateOfCountsPerSecond32(Strings.NL("Received bytes/sec"),
        Strings.NL("The number of bytes per second received via In-Sight protocol."));

      // Each display name and help text goes through Strings.NL, as does the category name and
      // description at the end.
      RcvMessage = new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount(Strings.NL("Received message."), 
        Strings.NL("message processing"));
      RcvCellMessage = new TelvarenPerformanceCounterTimePlusPercent(Strings.NL("Received message.Cell."), 
        Strings.NL("cell message processing"));
      RcvCellReadBinary = new TelvarenPerformanceCounterTimePlusPercent(Strings.NL("Received message.Cell.ReadBinary"), 
        Strings.NL("cell message ReadBinary"));
      RcvCellExprTag = new TelvarenPerformanceCounterTimePlusPercent(Strings.NL("Received message.Cell.ExprTag"), 
        Strings.NL("cell message ExprTag"));
      RcvCellStore = new TelvarenPerformanceCounterTimePlusPercent(Strings.NL("Received message.Cell.Store"), 
        Strings.NL("cell message Store"));
      RcvImageMessage = new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount(Strings.NL("Received message.Image."),
        Strings.NL("image message processing"));
      RcvUpdateCompleteMessage = new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount(Strings.NL("Received message UpdateComplete"),
        Strings.NL("update-complete message processing"));

  
      Throttle = new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount(Strings.NL("Throttle"), 
        Strings.NL("throttling"));
      MsgWaiter = new TelvarenPerformanceCounterTimePlusPercent(Strings.NL("MsgWaiter"),
        Strings.NL("message waiting processing"));
      EventManager = new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount(Strings.NL("Event Manager"),
        Strings.NL("event manager invoking events"));


      TimeRxExpressions = new TelvarenPerformanceElapsedTimer(Strings.NL("Time Expressions Rx."),
        Strings.NL("time to grab expressions"));
      TimeRxOpcTags = new TelvarenPerformanceElapsedTimer(Strings.NL("Time OPC Tags Rx."),
        Strings.NL("time to grab OPC tags"));
      TimeConnect = new TelvarenPerformanceElapsedTimer(Strings.NL("Time Connect"),
        Strings.NL("time to connect"));
      TimeSetSettings = new TelvarenPerformanceElapsedTimer(Strings.NL("Time SetSettings."),
        Strings.NL("time to set the sensor settings"));
      GUIReady = new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount(Strings.NL("GUI Ready"),
        Strings.NL("sending GUI Ready"));


      NamerPacket = new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount(Strings.NL("Discovery.InSightNamer"),
        Strings.NL("In-Sight namer packet processing"));
      NamerPacket2 = new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount(Strings.NL("Discovery.InSightNamer.V2"),
        Strings.NL("In-Sight namer packet V2 processing"));
      NamerPacket4 = new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount(Strings.NL("Discovery.InSightNamer.V4"),
        Strings.NL("In-Sight namer packet V4 processing"));
      AddHostToCache = new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount(Strings.NL("Discovery.InSightNamer.AddHostToCache"),
        Strings.NL("In-Sight namer AddHostToCache"));


      // Runs last so every field already holds its counter when the class type is handed over;
      // moving it earlier would pass the type while the fields assigned after it are still null.
      TelvarenPerformanceCounter.InitializeCategory(typeof(SolmetorCommunicationCounters),
        Strings.NL("Cognex In-Sight Communications"),Strings.NL("ISE communications performance counters"));
    }


    // This method can be called to "turn on" the performance counters.
    // Calling it invokes the static constructor,
    // which creates the counters.
    public static void Initialize()
    {
    }

  }
}
