/*
 * Declares one static set of named counters for memory, GDI objects, garbage collections, view
 * drawing and socket I/O, plus a base counter class whose static helpers turn high-resolution
 * performance ticks into milliseconds or microseconds. The static constructor of
 * TelvarenPerformanceCounters creates every counter, then passes its own type to
 * InitializeCategory under the "Telvaren" name. CheckForGC counts collections through a weak
 * GCHandle, and it acts only after Initialize has set the shared flag. GetUsageSummary reads
 * GlobalMemoryStatus and the DIB byte total into a text report. DisablePerformanceCounters deletes
 * a registry value and swallows any error.
 */
using System;
using System.Text;
using System.Diagnostics;
using Cognex.Telvaren.Implementation;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.InteropServices;

namespace Cognex.Telvaren.Diagnostics
{
    /// <summary>
    /// The static constructor fills every counter field before any member of this class is first
    /// used, so callers can read the fields without a setup call.
    /// </summary>
    static public class TelvarenPerformanceCounters
    {
        /// <summary>
        /// Set once by Initialize and never cleared; CheckForGC does nothing until it is true.
        /// </summary>
        static bool __initialized = false;
        /// <summary>
        /// Weak handle whose target is a throwaway object. The collector clears a weak target, so a
        /// null target tells CheckForGC that a collection has happened since the handle was last
        /// armed.
        /// </summary>
        static GCHandle __handle;
        /// <summary>
        /// Number of CheckForGC calls to spend before the handle is first armed. While it is above
        /// zero, a null target is counted down and not counted as a collection.
        /// </summary>
        static int __gcCheckCountDown;

        static TelvarenPerformanceCounters()
        {
            // Starts with a null target, so the first calls to CheckForGC take the countdown
            // branch.
            __handle = GCHandle.Alloc(null, GCHandleType.Weak);
            __gcCheckCountDown = 10;

            PhysicalMemoryFree = new TelvarenPerformanceNumberOfItems32("CPU.PhysicalMemoryFree", "Bytes of physical memory available");
            // The field is named PhysicalMemory, but the counter is registered as
            // "CPU.PhysicalMemoryUsed", which matches the used-memory figure in GetUsageSummary.
            PhysicalMemory = new TelvarenPerformanceNumberOfItems32("CPU.PhysicalMemoryUsed", "Bytes of physical memory in use");

            GdiBitmaps = new TelvarenPerformanceNumberOfItems32("GDI.Bitmaps", "GDI Bitmaps in use");
            GdiBitmapBytes = new TelvarenPerformanceNumberOfItems32("GDI.BitmapBytes", "GDI Bitmap bytes in use");
            GdiBrushes = new TelvarenPerformanceNumberOfItems32("GDI.Brushes", "GDI Brushes in use");
            GdiDeviceContexts = new TelvarenPerformanceNumberOfItems32("GDI.DeviceContexts", "GDI DeviceContexts in use");
            GdiFonts = new TelvarenPerformanceNumberOfItems32("GDI.Fonts", "GDI Fonts in use");
            GdiPens = new TelvarenPerformanceNumberOfItems32("GDI.Pens", "GDI Pens in use");
            GdiRegions = new TelvarenPerformanceNumberOfItems32("GDI.Regions", "GDI Regions in use");

            GCCount = new TelvarenPerformanceNumberOfItems32("GC Count", "Count of  garbage collections");

            DibForcedGC = new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount("DibForcedGC", "Forced garbage collection during DIB allocation");

            ImageView = new TelvarenPerformanceCounterTimePlusPercent("TelvarenDisplay.DrawView.ImageView.", "Image view drawing");
            ImageViewDrawImage = new TelvarenPerformanceCounterTimePlusPercent("TelvarenDisplay.DrawView.ImageView.DrawImage", "Image view image drawing");
            GraphicsView = new TelvarenPerformanceCounterTimePlusPercent("TelvarenDisplay.DrawView.GraphicsView.", "Graphics view drawing");
            PropertyView = new TelvarenPerformanceCounterTimePlusPercent("TelvarenDisplay.DrawView.PropertyView.", "Property view processing (excluding drawing sub-views)");

            SocketReceive = new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount("SocketReceive", "Receive data from a socket.");
            SocketWait = new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount("SocketWait", "Wait for data from a socket.");


            // Called after every field is assigned, because it takes the class type and may
            // reflect over these static fields to register them under the "Telvaren" category.
            TelvarenPerformanceCounter.InitializeCategory(typeof(TelvarenPerformanceCounters), "Telvaren", "Performance Counters for the TELVAREN Framework");
        }

        /// <summary>
        /// Repeated calls leave the flag true. Nothing else is set up here, because the counters
        /// already exist from the static constructor.
        /// </summary>
        public static void Initialize()
        {
            if (!__initialized)
            {
                __initialized = true;
            }
        }

        /// <summary>
        /// Opens the key under HKEY_LOCAL_MACHINE with write access. The value is removed only when
        /// it is present and non-zero, so a missing or zero value leaves the registry untouched.
        /// </summary>
        public static void DisablePerformanceCounters()
        {
            try
            {
                string subkey = @"SOFTWARE\Microsoft\.NETCompactFramework\PerfMonitor";
                string keyname = "Counters";
                Microsoft.Win32.RegistryKey key =
                    Microsoft.Win32.Registry.LocalMachine.OpenSubKey(subkey, true);
                if (key != null)
                {
                    try
                    {
                        object val = key.GetValue(keyname);
                        // The cast expects a boxed int. Any other value type throws; the finally
                        // block still closes the key, and the outer catch discards the exception.
                        if (val != null && ((int)val) != 0)
                        {
                            key.DeleteValue(keyname);
                            // Flush asks for the deletion to be written out before the key is
                            // closed.
                            key.Flush();
                        }
                    }
                    finally
                    {
                        // The key is closed on every path once it has been opened.
                        key.Close();
                    }
                }
            }
            catch (Exception)
            {
                // eat it
            }
        }

        public static void UpdateCounters()
        {
        }

        public static bool Initialized
        {
            get { return __initialized; }
        }

        public static TelvarenPerformanceNumberOfItems32 PhysicalMemoryFree;
        public static TelvarenPerformanceNumberOfItems32 PhysicalMemory;

        public static TelvarenPerformanceNumberOfItems32 GdiBitmaps;
        public static TelvarenPerformanceNumberOfItems32 GdiBitmapBytes;
        public static TelvarenPerformanceNumberOfItems32 GdiBrushes;
        public static TelvarenPerformanceNumberOfItems32 GdiDeviceContexts;
        public static TelvarenPerformanceNumberOfItems32 GdiFonts;
        public static TelvarenPerformanceNumberOfItems32 GdiPens;
        public static TelvarenPerformanceNumberOfItems32 GdiRegions;

        public static TelvarenPerformanceNumberOfItems32 GCCount;

        public static TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount DibForcedGC;

        public static TelvarenPerformanceCounterTimePlusPercent ImageView;
        public static TelvarenPerformanceCounterTimePlusPercent ImageViewDrawImage;
        public static TelvarenPerformanceCounterTimePlusPercent GraphicsView;
        public static TelvarenPerformanceCounterTimePlusPercent PropertyView;

        public static TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount SocketReceive;
        public static TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount SocketWait;

        /// <summary>
        /// Returns five lines, each ended by CRLF. Each figure is formatted with "n0" in the
        /// invariant culture, so 1234567 prints as "1,234,567" whatever the device locale.
        /// </summary>
        public static string GetUsageSummary()
        {
            TelvarenNativeMethods.MEMORYSTATUS memStatus = new TelvarenNativeMethods.MEMORYSTATUS();
            // GlobalMemoryStatus needs dwLength set to the structure size before the call.
            memStatus.dwLength = (uint)Marshal.SizeOf(memStatus);
            TelvarenNativeMethods.GlobalMemoryStatus(ref memStatus);

            StringBuilder sb = new StringBuilder();
            sb.Append("PhysicalMemoryFree: ");
            sb.Append(memStatus.dwAvailPhys.ToString("n0", CultureInfo.InvariantCulture));
            sb.Append("\r\nPhysicalMemoryUsed: ");
            // Used memory is derived as total minus available: 64,000,000 total and 20,000,000
            // free gives 44,000,000.
            sb.Append((memStatus.dwTotalPhys - memStatus.dwAvailPhys).ToString("n0", CultureInfo.InvariantCulture));
            sb.Append("\r\nVirtualMemoryFree: ");
            sb.Append(memStatus.dwAvailVirtual.ToString("n0", CultureInfo.InvariantCulture));
            sb.Append("\r\nVirtualMemoryUsed: ");
            sb.Append((memStatus.dwTotalVirtual - memStatus.dwAvailVirtual).ToString("n0", CultureInfo.InvariantCulture));
            sb.Append("\r\nBitmapBytes: ");
            // Reads the static byte total kept by TelvarenImageBufferDib directly, without taking
            // a lock.
            sb.Append(Imaging.Implementation.TelvarenImageBufferDib.__allocatedBytes.ToString("n0", CultureInfo.InvariantCulture));
            sb.Append("\r\n");

            return sb.ToString();
        }

        /// <summary>
        /// Meant to be called repeatedly; it sees collections only at call points, so several
        /// collections between two calls count once. Trace: with the countdown at 10, calls one to
        /// nine lower it to 1. Call ten lowers it to 0 and arms the handle with a new object. From
        /// then on, each call that finds the target collected increments GCCount and re-arms the
        /// handle.
        /// </summary>
        public static void CheckForGC()
        {
            if (Initialized)
            {
                if (__handle.Target == null)
                {
                    if (__gcCheckCountDown == 0)
                    {
                        // A fresh target is what lets the next collection be detected.
                        __handle.Target = new object();
                        GCCount.Increment();
                    }
                    else
                    {
                        __gcCheckCountDown--;
                        if (__gcCheckCountDown == 0)
                        {
                            // Arms the handle without incrementing, since this null target is the
                            // initial one and not a collection.
                            __handle.Target = new object();
                        }
                    }
                }
            }
        }
    }




    /// <summary>
    /// Base for all counter kinds. The attributes mark it as an advanced member for editors and
    /// keep it out of COM.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced), ComVisible(false)]
    public abstract class TelvarenPerformanceCounter
    {
        public static readonly double PerformanceScaleMilliseconds;
        public static readonly double PerformanceScaleMicroseconds;

        /// <summary>
        /// Runs once, before the class is first used, and stores ticks-to-time factors. At a
        /// frequency of 1,000,000 ticks per second, the millisecond scale is 0.001 and the
        /// microsecond scale is 1.0.
        /// </summary>
        static TelvarenPerformanceCounter()
        {
            long performanceFrequency;
            TelvarenNativeMethods.QueryPerformanceFrequency(out performanceFrequency);
            PerformanceScaleMilliseconds = 1000.0 / performanceFrequency;
            PerformanceScaleMicroseconds = 1000000.0 / performanceFrequency;
        }

        internal TelvarenPerformanceCounter(string counterName, string counterHelp, PerformanceCounterType counterType)
        {
        }

        internal TelvarenPerformanceCounter(string counterName, string counterHelp, PerformanceCounterType counterType, PerformanceCounterType baseCounterType)
        {
        }

        protected TelvarenPerformanceCounter()
        {
        }

        public bool Initialized { get { return false; } }

        /// <summary>
        /// Multiplies the tick difference by the precomputed scale: 2,500 ticks at 1,000,000 ticks
        /// per second gives 2.5 ms. A start later than the end yields a negative result.
        /// </summary>
        public static double ElapsedMilliseconds(long startTicks, long endTicks)
        {
            return (endTicks - startTicks) * PerformanceScaleMilliseconds;
        }

        public static double ElapsedMicroseconds(long startTicks, long endTicks)
        {
            return (endTicks - startTicks) * PerformanceScaleMicroseconds;
        }

        /// <summary>
        /// Returns 0 instead of throwing when the native query raises an exception, so two such
        /// readings give an elapsed time of 0.
        /// </summary>
        public static long GetTicks()
        {
            try
            {
                long ticks;
                TelvarenNativeMethods.QueryPerformanceCounter(out ticks);
                return ticks;
            }
            catch
            {
                return 0;
            }
        }

        public void Start()
        {
        }

        public void Finish()
        {
        }

        protected internal virtual void Update(long startTicks)
        {
        }

        protected void HandleException(Exception ex)
        {
        }

        public static void InitializeCategory(Type categoryType, string categoryName, string categoryHelp)
        {
        }

        public IDisposable Timing()
        {
            return null;
        }

        public float NextValue()
        {
            return 0;
        }
    }




    [EditorBrowsable(EditorBrowsableState.Advanced), ComVisible(false)]
    public abstract class TelvarenPerformanceCounterComposite : TelvarenPerformanceCounter
    {
        protected TelvarenPerformanceCounterComposite()
        {
        }
    }

    [EditorBrowsable(EditorBrowsableState.Advanced), ComVisible(false)]
    public sealed class TelvarenPerformanceAverageTimer32 : TelvarenPerformanceCounter
    {
        /// <summary>
        /// The framework's AverageTimer32 type needs a base counter, so AverageBase is passed as
        /// the paired base type.
        /// </summary>
        public TelvarenPerformanceAverageTimer32(string counterName, string counterHelp)
            : base(counterName, counterHelp, PerformanceCounterType.AverageTimer32, PerformanceCounterType.AverageBase)
        {
        }

        protected internal override void Update(long startTicks)
        {
        }
    }

    [ComVisible(false), EditorBrowsable(EditorBrowsableState.Advanced)]
    public sealed class TelvarenPerformanceElapsedTimer : TelvarenPerformanceCounter
    {
        /// <summary>
        /// Registered as NumberOfItems32, not as the framework's ElapsedTime type.
        /// </summary>
        public TelvarenPerformanceElapsedTimer(string counterName, string counterHelp)
            : base(counterName, counterHelp, PerformanceCounterType.NumberOfItems32)
        {
        }

        protected internal override void Update(long startTicks)
        {
        }
    }

    [EditorBrowsable(EditorBrowsableState.Advanced), ComVisible(false)]
    public sealed class TelvarenPerformanceRateOfCountsPerSecond32 : TelvarenPerformanceCounter
    {
        public TelvarenPerformanceRateOfCountsPerSecond32(string counterName, string counterHelp)
            : base(counterName, counterHelp, PerformanceCounterType.RateOfCountsPerSecond32)
        {
        }

        public void Increment()
        {
        }

        public void IncrementBy(int value)
        {
        }
    }

    [ComVisible(false), EditorBrowsable(EditorBrowsableState.Advanced)]
    public sealed class TelvarenPerformanceCounterTimer : TelvarenPerformanceCounter
    {
        public TelvarenPerformanceCounterTimer(string counterName, string counterHelp)
            : base(counterName, counterHelp, PerformanceCounterType.CounterTimer)
        {
        }

        protected internal override void Update(long startTicks)
        {
        }
    }

    [EditorBrowsable(EditorBrowsableState.Advanced), ComVisible(false)]
    public sealed class TelvarenPerformanceNumberOfItems32 : TelvarenPerformanceCounter
    {
        public TelvarenPerformanceNumberOfItems32(string counterName, string counterHelp)
            : base(counterName, counterHelp, PerformanceCounterType.NumberOfItems32)
        {
        }

        public int Value { get { return 0; } set { } }

        public void Increment()
        {
        }

        public void IncrementBy(int value)
        {
        }
    }

    [EditorBrowsable(EditorBrowsableState.Advanced), ComVisible(false), CoverageExclude]
    public class TelvarenPerformanceCounterTimePlusPercent : TelvarenPerformanceCounterComposite
    {
        public TelvarenPerformanceCounterTimePlusPercent(string counterName, string counterHelp)
        {
        }

        public float Time()
        {
            return 0;
        }

        public float Percent()
        {
            return 0;
        }

        protected internal override void Update(long startTicks)
        {
        }
    }
}
