/*
 * Gathers a one-off snapshot of memory, GDI-object and network-device state into
 * TelvarenSystemDiagnostics. It also writes module, thread and heap listings of a process to
 * TelvarenTrace using Toolhelp snapshots. TelvarenAllocationCounter is a value type that pairs
 * allocation and free counts; its On* methods change counts only in DEBUG builds, and its
 * operators add or subtract two readings. Callers create a TelvarenSystemDiagnostics, call
 * Initialize to fill the public fields, then read them or call ToString. PrintProcessInfo lists
 * modules first, then threads, for the current process.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.Runtime;

using Cognex.Telvaren.ComponentModel;

using Cognex.Telvaren.Implementation;
using Cognex.Telvaren.Net;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.Platform;
using System.Collections.Generic;
using System.Reflection;

namespace Cognex.Telvaren.Diagnostics
{
    /// <summary>
    /// Being a struct, it is copied on assignment, so an On* call made on a copy, such as a value
    /// read from a property, changes only that copy. The default value has zero allocated and zero
    /// freed.
    /// </summary>
    public struct TelvarenAllocationCounter
    {
        int _allocated;
        int _freed;

        public int Allocated { get { return _allocated; } }
        public int Freed { get { return _freed; } }
        /// <summary>
        /// Negative when more frees than allocations have been recorded.
        /// </summary>
        public int InUse { get { return _allocated - _freed; } }

        /// <summary>
        /// Adds field by field, so two counters can be totalled into one reading.
        /// </summary>
        static public TelvarenAllocationCounter operator +(TelvarenAllocationCounter a, TelvarenAllocationCounter b)
        {
            TelvarenAllocationCounter result = new TelvarenAllocationCounter();
            result._allocated = a._allocated + b._allocated;
            result._freed = a._freed + b._freed;
            return result;
        }

        /// <summary>
        /// Subtracts two readings field by field: {Allocated 10, Freed 4} minus an earlier {6, 3}
        /// gives {4, 1}, so InUse is 3 for the interval.
        /// </summary>
        static public TelvarenAllocationCounter operator -(TelvarenAllocationCounter a, TelvarenAllocationCounter b)
        {
            TelvarenAllocationCounter result = new TelvarenAllocationCounter();
            result._allocated = a._allocated - b._allocated;
            result._freed = a._freed - b._freed;
            return result;
        }

        public override string ToString()
        {
            return "Allocated=" + this.Allocated.ToString() + " Freed=" + this.Freed.ToString() + " InUse=" + this.InUse.ToString();
        }

        /// <summary>
        /// Calls are compiled only where DEBUG is defined at the call site, arguments included, so
        /// callers built without DEBUG leave the counts at zero.
        /// </summary>
        [Conditional("DEBUG")]
        public void OnAllocated()
        {
            // One lock, on the type object, is shared by every instance and every On* method, so
            // concurrent updates to one counter do not lose increments.
            lock (typeof(TelvarenAllocationCounter))
            {
                _allocated++;
            }
        }

        [Conditional("DEBUG")]
        public void OnAllocated(int count)
        {
            lock (typeof(TelvarenAllocationCounter))
            {
                _allocated += count;
            }
        }

        [Conditional("DEBUG")]
        public void OnAllocated(IntPtr h)
        {
            // A zero handle leaves the count unchanged. The IntPtr overload of OnFreed applies the
            // same rule, keeping the two sides matched.
            if (h != IntPtr.Zero)
            {
                lock (typeof(TelvarenAllocationCounter))
                {
                    _allocated++;
                }
            }
        }

        [Conditional("DEBUG")]
        public void OnFreed()
        {
            lock (typeof(TelvarenAllocationCounter))
            {
                _freed++;
            }
        }

        [Conditional("DEBUG")]
        public void OnFreed(int count)
        {
            lock (typeof(TelvarenAllocationCounter))
            {
                _freed += count;
            }
        }

        [Conditional("DEBUG")]
        public void OnFreed(IntPtr h)
        {
            if (h != IntPtr.Zero)
            {
                lock (typeof(TelvarenAllocationCounter))
                {
                    _freed++;
                }
            }
        }
    }


    /// <summary>
    /// Plain data holder whose fields stay zero or null until Initialize runs.
    /// </summary>
    public class TelvarenSystemDiagnostics
    {
        public string ApplicationVersion;
        public int Pens;
        public int Brushes;
        public int Fonts;
        public int Regions;
        public int Bitmaps;
        public int CachedBitmaps;
        public int EdgeCacheBitmaps;
        public int BitmapBytes;
        public int DeviceContexts;
        public string[] LocalDevices;
        public TelvarenCogNamerDeviceInfo DeviceInfo;

        /// <summary>
        /// Both memory fields are byte counts stored as int.
        /// </summary>
        public int PhysicalMemory;
        public int PhysicalMemoryFree;

        /// <summary>
        /// Sums the object counts; BitmapBytes, a byte count, is not included in this total.
        /// </summary>
        public int GdiObjects { get { return Pens + Brushes + Fonts + Regions + Bitmaps + CachedBitmaps + EdgeCacheBitmaps + DeviceContexts; } }

        /// <summary>
        /// Reads the trace's last critical exception text on each access.
        /// </summary>
        public string LastCriticalError { get { return TelvarenTrace.LastCriticalExceptionDetails; } set { } }

        public TelvarenSystemDiagnostics()
        {
        }

        /// <summary>
        /// Fills every field from live sources, and calling it again overwrites them with fresh
        /// readings. DeviceInfo is the exception: it keeps its previous value when no platform or
        /// network service is found.
        /// </summary>
        public void Initialize()
        {
            // The version of the assembly that contains this code.
            ApplicationVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();

            TelvarenNativeMethods.MEMORYSTATUS memStatus = new TelvarenNativeMethods.MEMORYSTATUS();
            memStatus.dwLength = (uint)System.Runtime.InteropServices.Marshal.SizeOf(memStatus);
            TelvarenNativeMethods.GlobalMemoryStatus(ref memStatus);
            // The uint readings are cast to int; outside a checked context, a value above
            // 2,147,483,647 comes out negative.
            PhysicalMemoryFree = (int)memStatus.dwAvailPhys;
            PhysicalMemory = (int)(memStatus.dwTotalPhys - memStatus.dwAvailPhys);

            // Only the InUse figure of each statistic is kept.
            TelvarenNativeMethods.Statistics stat = TelvarenNativeMethods.GetStatistics();
            this.Pens = stat.Pens.InUse;
            this.Brushes = stat.Brushes.InUse;
            this.Fonts = stat.Fonts.InUse;
            this.Regions = stat.Regions.InUse;
            this.Bitmaps = stat.Bitmaps.InUse;
            this.CachedBitmaps = stat.CachedBitmaps.InUse;
            this.EdgeCacheBitmaps = stat.EdgeCacheBitmaps.InUse;
            this.DeviceContexts = stat.DeviceContexts.InUse;
            this.BitmapBytes = TelvarenImageBufferDib.__allocatedBytes;

            // Any error here becomes a one-element LocalDevices array carrying the message, so the
            // reason appears in place of the device list.
            try
            {
                INetworkService ns = TelvarenPlatformServices.GetService<INetworkService>();
                if (ns != null)
                {
                    this.LocalDevices = (TelvarenPlatformServices.GetService<INetworkService>()).GetLocalDevices();
                }
                else
                {
                    this.LocalDevices = new string[] { "GetLocalDevices: no service" };
                }
            }
            catch (Exception err)
            {
                this.LocalDevices = new string[] { "GetLocalDevices: " + err.Message };
            }
            // Failures in the device-info lookup are logged as critical exceptions and not
            // rethrown, so Initialize still returns normally.
            try
            {
                if (TelvarenPlatformServices.GetPlatform() != null)
                {
                    INetworkService net = TelvarenPlatformServices.GetService<INetworkService>();
                    if (net != null)
                    {
                        this.DeviceInfo = net.GetDeviceInfo();
                    }
                }
            }
            catch (Exception err)
            {
                TelvarenTrace.LogCriticalException("Initialize", err);
            }
        }

        /// <summary>
        /// TOTAL is GdiObjects, which includes the cached and edge-cache bitmap counts listed
        /// above. BitmapBytes is not printed.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Physical Memory: " + this.PhysicalMemory.ToString() + "\r\n");
            sb.Append("Physical Memory Free: " + this.PhysicalMemoryFree.ToString() + "\r\n");
            sb.Append("Bitmaps: " + this.Bitmaps.ToString() + "\r\n");
            sb.Append("Cached Bitmaps: " + this.CachedBitmaps.ToString() + "\r\n");
            sb.Append("Edge Cache Bitmaps: " + this.EdgeCacheBitmaps.ToString() + "\r\n");
            sb.Append("Brushes: " + this.Brushes.ToString() + "\r\n");
            sb.Append("Fonts:   " + this.Fonts.ToString() + "\r\n");
            sb.Append("Pens:    " + this.Pens.ToString() + "\r\n");
            sb.Append("Regions: " + this.Regions.ToString() + "\r\n");
            sb.Append("DCs:     " + this.DeviceContexts.ToString() + "\r\n");
            sb.Append("TOTAL:   " + this.GdiObjects.ToString() + "\r\n");
            return sb.ToString();
        }

        /// <summary>
        /// Uses the current process id and writes the module list before the thread list.
        /// </summary>
        public static void PrintProcessInfo()
        {
            Process proc = Process.GetCurrentProcess();
            uint procid = (uint)proc.Id;

            PrintModuleInfo(procid);
            PrintThreadInfo(procid);
        }

        /// <summary>
        /// Computes the total number of bytes allocated in a heap in various states.
        /// </summary>
        /// <param name="th32ProcessId">The process id for which to gather the heap data.</param>
        private static void PrintHeapInfo(uint th32ProcessId)
        {
            IntPtr snap = TelvarenNativeMethods.CreateToolhelp32Snapshot(TelvarenNativeMethods.Snap.Heaplist, th32ProcessId);

            // A return of (IntPtr)(-1), INVALID_HANDLE_VALUE, means no snapshot was taken, and
            // nothing is printed.
            if (snap != (IntPtr)(-1))
            {
                TelvarenNativeMethods.HEAPLISTENTRY32 hle = new TelvarenNativeMethods.HEAPLISTENTRY32();

                if (TelvarenNativeMethods.Heap32ListFirst(snap, ref hle))
                {
                    List<TelvarenNativeMethods.HEAPENTRY32> unsorted = new List<TelvarenNativeMethods.HEAPENTRY32>();

                    do
                    {
                        // Only heaps of the requested process are walked, and each one is
                        // compacted before its blocks are read.
                        if (hle.th32ProcessID == th32ProcessId)
                        {
                            TelvarenNativeMethods.HeapCompact(hle.th32HeapID);

                            TelvarenNativeMethods.HEAPENTRY32 he = new TelvarenNativeMethods.HEAPENTRY32();

                            if (TelvarenNativeMethods.Heap32First(snap, ref he, th32ProcessId, hle.th32HeapID))
                            {
                                do
                                {
                                    // Entries are stored in walk order across all heaps of the
                                    // process.
                                    unsorted.Add(he);
                                }
                                while (TelvarenNativeMethods.Heap32Next(snap, ref he));
                            }
                        }
                    }
                    while (TelvarenNativeMethods.Heap32ListNext(snap, ref hle));


                    List<TelvarenNativeMethods.HEAPENTRY32> list = new List<TelvarenNativeMethods.HEAPENTRY32>();

                    uint freeCount = 0;
                    uint fixedCount = 0;

                    TelvarenNativeMethods.HEAPENTRY32 lastHeapEntry32 = new TelvarenNativeMethods.HEAPENTRY32();

                    foreach (TelvarenNativeMethods.HEAPENTRY32 heapEntry32 in unsorted)
                    {
                        // Merges runs: an entry with the same flags that starts where the pending
                        // run ends extends that run. For example, free blocks at 0x1000 size 0x100
                        // and at 0x1100 size 0x80 become one free entry at 0x1000 size 0x180. A
                        // fixed block at 0x1180 then starts a new run.
                        if (heapEntry32.dwFlags == lastHeapEntry32.dwFlags && heapEntry32.dwAddress == lastHeapEntry32.dwAddress + lastHeapEntry32.dwBlockSize)
                        {
                            lastHeapEntry32.dwBlockSize += heapEntry32.dwBlockSize;
                        }
                        else
                        {
                            // The starting entry has size zero, so it is never added to the list.
                            // The run still pending when the loop ends is added after the loop.
                            if (lastHeapEntry32.dwBlockSize > 0)
                            {
                                if (lastHeapEntry32.dwFlags == TelvarenNativeMethods.HeapFlags.LF32_FREE)
                                {
                                    freeCount += lastHeapEntry32.dwBlockSize;
                                }
                                if (lastHeapEntry32.dwFlags == TelvarenNativeMethods.HeapFlags.LF32_FIXED)
                                {
                                    fixedCount += lastHeapEntry32.dwBlockSize;
                                }
                                list.Add(lastHeapEntry32);
                            }

                            lastHeapEntry32 = heapEntry32;
                        }
                    }
                    if (lastHeapEntry32.dwBlockSize > 0)
                    {
                        if (lastHeapEntry32.dwFlags == TelvarenNativeMethods.HeapFlags.LF32_FREE)
                        {
                            freeCount += lastHeapEntry32.dwBlockSize;
                        }
                        if (lastHeapEntry32.dwFlags == TelvarenNativeMethods.HeapFlags.LF32_FIXED)
                        {
                            fixedCount += lastHeapEntry32.dwBlockSize;
                        }
                        list.Add(lastHeapEntry32);
                    }

                    TelvarenTrace.WriteLine("=============================================================");
                    TelvarenTrace.WriteLine(String.Format("HeapEntries\r\n{0,10}{1,10}{2,12}", "Address", "BlockSize", "Flags"));
                    foreach (TelvarenNativeMethods.HEAPENTRY32 he in list)
                    {
                        // Address and size print as eight hex digits; flags print as their value.
                        TelvarenTrace.WriteLine(String.Format("{0,10:X8}{1,10:X8}{2,12}", he.dwAddress, he.dwBlockSize, he.dwFlags));
                    }
                    TelvarenNativeMethods.CloseToolhelp32Snapshot(snap);

                }
            }
        }

        /// <summary>
        /// Computes the number of bytes of virtual and physical memory allocated
        /// for threads.
        /// </summary>
        /// <param name="th32ProcessId">The process id for which to show threads.</param>
        static private void PrintThreadInfo(uint th32ProcessId)
        {

            IntPtr snap = TelvarenNativeMethods.CreateToolhelp32Snapshot(TelvarenNativeMethods.Snap.Thread, th32ProcessId);

            // The thread snapshot holds threads of every process. That is why rows are filtered by
            // owner below, while list.Count covers the whole system.
            if (snap != (IntPtr)(-1))
            {
                TelvarenNativeMethods.THREADENTRY32 te = new TelvarenNativeMethods.THREADENTRY32();
                if (TelvarenNativeMethods.Thread32First(snap, ref te))
                {
                    List<TelvarenNativeMethods.THREADENTRY32> list = new List<TelvarenNativeMethods.THREADENTRY32>();
                    do
                    {
                        list.Add(te);
                    }
                    while (TelvarenNativeMethods.Thread32Next(snap, ref te));

                    // Orders by owner process id, then by thread id, both ascending.
                    list.Sort(delegate(TelvarenNativeMethods.THREADENTRY32 a, TelvarenNativeMethods.THREADENTRY32 b)
                    {
                        return a.th32OwnerProcessID != b.th32OwnerProcessID
                            ? (a.th32OwnerProcessID < b.th32OwnerProcessID ? -1 : +1)
                            : a.th32ThreadID < b.th32ThreadID
                            ? -1 : a.th32ThreadID == b.th32ThreadID
                            ? 0 : +1;
                    }
                    );

                    uint threadCount = 0;

                    TelvarenTrace.WriteLine("=============================================================");
                    TelvarenTrace.WriteLine(String.Format("Threads\r\n{0,-10}{1,10}{2,8}", "TID", "BPrio", "DPrio"));
                    foreach (TelvarenNativeMethods.THREADENTRY32 t in list)
                    {
                        if (t.th32OwnerProcessID == th32ProcessId)
                        {
                            threadCount++;
                            TelvarenTrace.WriteLine(String.Format("{0,10:X8}{1,8}{2,8}", t.th32ThreadID, t.tpBasePri, t.tpDeltaPri));
                        }
                    }
                    TelvarenTrace.WriteLine("=============================================================");
                    // Both figures assume 65,536 bytes per thread, so 12 threads in this process
                    // report 786,432.
                    TelvarenTrace.WriteLine(String.Format("Physical Memory used by all threads in the system: {0:N0}", (uint)(65536 * list.Count)));
                    TelvarenTrace.WriteLine(String.Format("Virtual Memory used by threads in this process: {0:N0}", (uint)(65536 * threadCount)));
                    TelvarenNativeMethods.CloseToolhelp32Snapshot(snap);
                }
            }
        }

        /// <summary>
        /// Computes the number of bytes by modules (DLLs).
        /// </summary>
        /// <param name="th32ProcessId">The process id.</param>
        static private void PrintModuleInfo(uint th32ProcessId)
        {
            IntPtr snap = TelvarenNativeMethods.CreateToolhelp32Snapshot(TelvarenNativeMethods.Snap.Module, th32ProcessId);

            if (snap != (IntPtr)(-1))
            {
                TelvarenNativeMethods.MODULEENTRY32 me = new TelvarenNativeMethods.MODULEENTRY32();

                if (TelvarenNativeMethods.Module32First(snap, ref me))
                {
                    List<TelvarenNativeMethods.MODULEENTRY32> list = new List<TelvarenNativeMethods.MODULEENTRY32>();
                    do
                    {
                        // Module entries of other processes are dropped before sorting.
                        if (me.th32ProcessID == th32ProcessId)
                        {
                            list.Add(me);
                        }
                    }
                    while (TelvarenNativeMethods.Module32Next(snap, ref me));
                    list.Sort(delegate(TelvarenNativeMethods.MODULEENTRY32 x, TelvarenNativeMethods.MODULEENTRY32 y)
                    {
                        // Sorts by base address, highest first, comparing as unsigned so high
                        // addresses are not treated as negative. The last element then has the
                        // lowest base.
                        return (IntPtr)x.modBaseAddr == (IntPtr)y.modBaseAddr ? 0 : (uint)(IntPtr)x.modBaseAddr > (uint)(IntPtr)y.modBaseAddr ? -1 : +1;
                    });

                    TelvarenTrace.WriteLine("==================================================");
                    TelvarenTrace.WriteLine(String.Format("Modules\r\n{0,-32}{1,10}{2,10}", "Module", "BaseAddr", "BaseSize"));
                    foreach (TelvarenNativeMethods.MODULEENTRY32 entry in list)
                    {
                        // The base address goes through int to uint so it prints as eight unsigned
                        // hex digits.
                        TelvarenTrace.WriteLine(String.Format("{0,-32}{1,10:X8}{2,10:X8}", entry.szModule, (uint)(int)(IntPtr)entry.modBaseAddr, entry.modBaseSize));
                    }
                    TelvarenTrace.WriteLine("==================================================");
                    // Subtracts the lowest module base from 0x02000000, so a lowest base of
                    // 0x01A00000 reports 6,291,456. The list must hold at least one module of the
                    // process, since this reads its last element.
                    TelvarenTrace.WriteLine(String.Format("Virtual Memory used by DLLs in this process: {0:N0}", (uint)(0x02000000 - (int)(IntPtr)list[list.Count - 1].modBaseAddr)));
                    TelvarenNativeMethods.CloseToolhelp32Snapshot(snap);
                }
            }
        }
    }
}
