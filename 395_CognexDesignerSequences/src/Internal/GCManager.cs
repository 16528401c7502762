using System;
using Cognex.Designer.Utils;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Sequences.Internal
{
	/// <summary>
	/// GCManager is a simple helper class that allows a client to specify that 
	///  it wants garbage collection done for it, either blocking or in the background.
	/// </summary>
	public abstract class GCManager
	{
        private static readonly ILogger _logger = LogManager.GetLogger(typeof(GCManager));

        static GCManager()
        { 
            Background = false;
            GCInterval = 5;

            EnableDynamicGarbageCollection = true;
            // Thresholds are a quarter and a half of physical memory; with 16 GB that is 4 GB and
            // 8 GB.
            LowMemoryUseThreshold = MemoryMonitor.PhysicalMemorySize >> 2;
            HighMemoryUseThreshold = MemoryMonitor.PhysicalMemorySize >> 1;
        }

        /// <summary>
        /// Registers a cycle. Every <see cref="GCInterval"/> cycles a garbage collection is performed;
        /// if <see cref="Background"/> is true, a full collection does not block.
        /// </summary>
        public static void RegisterCycle()
		{
            // An interval of zero or less turns collection off, and cycles are then not counted.
            if (GCInterval <= 0)
                return;

            _collectCount += 1;

            if (_collectCount < GCInterval)
                return;

            if (!EnableDynamicGarbageCollection)
            {
                _logger.Debug(string.Format(Resources.Strings.GCManager_DynamicCollection, !Background, _collectCount));
                // A fixed full collection; when Background is true it does not block.
                GC.Collect(2, GCCollectionMode.Forced, !Background);
            }
            else
            {
                int generation = MemoryMonitor.GetSuggestedGCGen(LowMemoryUseThreshold, HighMemoryUseThreshold);

                // A negative suggestion means no collection is made this time, yet the counter
                // still resets.
                if (generation >= 0)
                {
                    GC.Collect(generation, GCCollectionMode.Forced, false);

                    _logger.Debug(Resources.Strings.GCManager_GenerationCount, generation, _collectCount);
                }
                else
                {
                    _logger.Debug(Resources.Strings.GCManager_NoCollection, _collectCount);
                }
            }

            // Resetting starts a new run of GCInterval cycles whether or not a collection took
            // place.
            _collectCount = 0;
		}

        public static bool Background { get; set; }

        public static int GCInterval { get; set; }

        public static bool EnableDynamicGarbageCollection { get; set; }

        public static long LowMemoryUseThreshold { get; set; }

        public static long HighMemoryUseThreshold { get; set; }

        private static int _collectCount;
    }
}
