using System;

namespace Cognex.VisionPro
{
    /// <summary>
    /// The application's vision tool multithreading state (enabled, thread count mode, thread
    /// count), kept here in managed memory; the engine that held it natively is not rebuilt.
    /// </summary>
    public partial class PellaRioToolMultiThreading
    {
        private static readonly object Sync = new object();
        private static bool _enable;
        private static PellaRioToolMultiThreadingThreadCountModeConstants _mode = PellaRioToolMultiThreadingThreadCountModeConstants.HardwareDefined;
        private static int _count = Environment.ProcessorCount;

        /// <summary>Whether tools that can run on several threads do so.</summary>
        public static bool Enable
        {
            get { lock (Sync) return _enable; }
            set { SetModeCountAndEnable(ThreadCountMode, ThreadCount, value); }
        }

        /// <summary>Whether the thread count follows the processor cores or the user's count.</summary>
        public static PellaRioToolMultiThreadingThreadCountModeConstants ThreadCountMode
        {
            get { lock (Sync) return _mode; }
            set { SetModeCountAndEnable(value, ThreadCount, Enable); }
        }

        /// <summary>Number of threads a tool runs on; the processor cores in HardwareDefined mode.</summary>
        public static int ThreadCount
        {
            get { lock (Sync) return _count; }
            set { SetModeCountAndEnable(ThreadCountMode, value, Enable); }
        }

        /// <summary>
        /// Sets the three together. In HardwareDefined mode the count becomes the number of
        /// processor cores; a bad mode or count throws and leaves the last good values.
        /// </summary>
        public static void SetModeCountAndEnable(PellaRioToolMultiThreadingThreadCountModeConstants mode, int count, bool enable)
        {
            if (!Enum.IsDefined(typeof(PellaRioToolMultiThreadingThreadCountModeConstants), mode))
                throw new ArgumentOutOfRangeException(nameof(mode));
            if (mode == PellaRioToolMultiThreadingThreadCountModeConstants.HardwareDefined)
                count = Environment.ProcessorCount;
            else if (count < 1)
                throw new ArgumentOutOfRangeException(nameof(count), "The thread count must be at least 1.");
            lock (Sync)
            {
                _mode = mode;
                _count = count;
                _enable = enable;
            }
        }
    }
}
