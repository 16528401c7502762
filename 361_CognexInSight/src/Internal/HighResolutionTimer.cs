using System.Runtime.InteropServices;

namespace Cognex.InSight.Internal
{
	internal class HighResolutionTimer
	{
		private const string KernelDllName = "Kernel32.dll";

		// Using the 'ref' keyword to guarantee passed-by-reference, which pinvoke isn't
		// smart enough to do for value types.
		[DllImport(KernelDllName, EntryPoint = "QueryPerformanceFrequency")]
		private static extern bool QueryPerformanceFrequency(ref long frequency);

		[DllImport(KernelDllName, EntryPoint = "QueryPerformanceCounter")]
		private static extern bool QueryPerformanceCounter(ref long performanceCount);

		/// <summary>
		/// Counter ticks per second, read once at construction.
		/// </summary>
		private readonly long mPerfFreq;
		private long mPerfStart;

		public HighResolutionTimer()
		{
			QueryPerformanceFrequency(ref mPerfFreq);
		}

		public void Start()
		{
			QueryPerformanceCounter(ref mPerfStart);
		}

		/// <summary>
		/// Returns the elapsed time in milliseconds between this call and the last call to Start().
		/// </summary>
		public long Stop()
		{
			long stop = 0;
			QueryPerformanceCounter(ref stop);
			// Multiplying before dividing keeps sub-tick precision; e.g. 3,000,000 ticks at
			// 10,000,000 per second gives 300 ms.
			return ((stop - mPerfStart) * 1000) / mPerfFreq;  // elapsed time in milliseconds.
		}
	}
}
