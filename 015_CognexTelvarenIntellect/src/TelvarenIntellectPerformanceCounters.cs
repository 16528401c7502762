/*
 * Declares process-wide performance counters for the Intellect adapter, one for each timed
 * operation: result and packet processing, socket reads, command-channel queries and discovery
 * packets. The static constructor builds each counter from a name and help text and then registers
 * the whole set under one category. Because this runs in a static constructor, the first access to
 * any field triggers both steps, and they run only once.
 */
using System;
using System.Diagnostics;
using Cognex.Telvaren.Diagnostics;

namespace Cognex.Telvaren.Intellect {
	[CoverageExclude]
	internal class TelvarenIntellectPerformanceCounters {
		//
		// ------- TelvarenIntellectReceivedResults
		//
		public static TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount InspectionResultsReceived;
		public static TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount ProcessImagePacket;
		public static TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount ProcessHistoryPacket;

		//
		// ------- TelvarenIntellectBinaryReader
		//
		public static TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount ReceivedSocketData;

		//
		// ------- TelvarenIntellectCommandChannel
		//
		public static TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount GetSystemStatus;
		public static TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount GetProductsInfo;

		//
		// ------- Discovery
		//
		public static readonly TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount NetBrowsePacket;

		/// <summary>
		/// Every counter has to be constructed before InitializeCategory, which is handed this type
		/// to register the counters in the "TelvarenIntellect" category.
		/// </summary>
		static TelvarenIntellectPerformanceCounters() {
			// NOTE: The DisplayName, Help, and Type properties are set in the TelvarenPerformanceCounter Initialize method.
			InspectionResultsReceived 	= new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount("TelvarenIntellectSystem.InspectionResultsReceived", "Update results set and raise UpdateReceived event.");
			// Most counter names take the form Class.Method for the work they measure, and the
			// second argument is the help text shown for the counter.
			ProcessImagePacket 			= new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount("TelvarenIntellectReceivedResults.ProcessImagePacket", "Process an incoming image packet.");
			ProcessHistoryPacket 		= new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount("TelvarenIntellectReceivedResults.ProcessHistoryPacket", "Process an incoming history packet.");
			ReceivedSocketData 			= new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount("TelvarenIntellectBinaryReader.ReceivedSocketData", "Poll and Receive data from the Socket.");
			GetSystemStatus 			= new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount("TelvarenIntellectCommandChannel.GetSystemStatus", "Query general system status parameters.");
			GetProductsInfo 			= new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount("TelvarenIntellectCommandChannel.GetProductsInfo", "Get a collections of the products in the system.");
			// NetBrowsePacket is static readonly, so it can only be assigned in its initializer or
			// here in the static constructor.
			NetBrowsePacket 			= new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount("Discovery.ObvodexNetBrowse", "OBVODEX NetBrowse packet processing");
			// InitializeCategory is given the type rather than the instances, so this call must
			// stay after every assignment above it; the category is named "TelvarenIntellect".
			TelvarenPerformanceCounter.InitializeCategory(typeof(TelvarenIntellectPerformanceCounters), "TelvarenIntellect", "Tracks the performance of the TELVAREN Intellect adapter.");
		}
	}
}
