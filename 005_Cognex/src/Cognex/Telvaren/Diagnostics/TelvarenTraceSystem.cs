/*
 * Manages the process-wide native trace session: buffer setup, the network trace server, and
 * per-thread task names. Initialize allocates the trace buffer, initializes the library and calls
 * Ready, which marks the main thread before signalling the library; StartServer and StopServer
 * bring Winsock up and down around the server. Shared state is the Active and Disabled flags, the
 * Winsock flag and a dictionary of native thread-name strings, all changed under a lock on the
 * type. Once Disabled is set it stays set, which makes Active false and the other entry points
 * return early.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Threading;
using System.Net;
using System.Text;
using System.Collections.Generic;

namespace Cognex.Telvaren.Diagnostics
{
    [CLSCompliant(false)]
    [ComVisible(false)]
    public static class TelvarenTraceSystem
    {

        /// <summary>
        /// Native library used by this class and by TelvarenTraceChannel for all trace calls.
        /// </summary>
        internal const string DllName = "cvttrace.dll";

        /// <summary>
        /// True only after Initialize succeeded and while tracing has not been disabled.
        /// </summary>
        public static bool Active
        {
            get { return __active && !__disabled; }
            private set { __active = value; }
        }


        /// <summary>
        /// Sticky flag: the setter ORs the value in, so assigning false after true has no effect.
        /// </summary>
        public static bool Disabled
        {
            get { return __disabled; }
            set { __disabled |= value; }
        }

        /// <summary>
        /// Managed layout for the Winsock startup data; the fixed string sizes give the description
        /// and status buffers their native lengths.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private struct WSAData
        {
            public short version;
            public short highVersion;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256 + 1)]
            public readonly String description;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128 + 1)]
            public readonly String systemStatus;
            public readonly short maxSockets;
            public readonly short maxUdpDg;
            public readonly IntPtr vendorInfo;
        }

        /// <summary>
        /// Native thread priorities in ascending order from idle 0; StartServer maps managed
        /// ThreadPriority values onto them.
        /// </summary>
        private enum csys_thread_priority
        {
            csys_thread_priority_default = -1,
            csys_thread_priority_idle = 0,
            csys_thread_priority_lowest,
            csys_thread_priority_belowNormal,
            csys_thread_priority_slightlyBelowNormal,
            csys_thread_priority_normal,
            csys_thread_priority_aboveNormal,
            csys_thread_priority_highest,
            csys_thread_priority_timeCritical
        }

        #region Activity

        [DllImport(DllName)]
        static extern unsafe int cdiag_trace_init(UInt32 capacity, void* buffer);

        [DllImport(DllName)]
        static extern int cdiag_trace_ready();

        [DllImport(DllName)]
        static extern int cdiag_trace_startServer(
            [In, MarshalAs(UnmanagedType.LPStr)] string hostName,
            [In, MarshalAs(UnmanagedType.LPStr)] string hostVersion,
            ushort portNumber,
            csys_thread_priority priority);

        [DllImport(DllName)]
        static extern int cdiag_trace_stopServer();


        [DllImport(DllName)]
        static extern int cdiag_traceSetTaskName(uint taskId, IntPtr name);

        [DllImport(DllName)]
        static extern int cdiag_traceClearTaskName(uint taskId);

        [DllImport("ws2_32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        private extern static int WSAStartup(Int16 wVersionRequested, ref WSAData wsaData);

        [DllImport("ws2_32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        private extern static int WSACleanup();            
        

        private static bool __active = false;
        private static bool __disabled = false;
        private static bool __wsaStarted = false;

        /// <summary>
        /// Starts Winsock and throws ApplicationException with the return code if it fails.
        /// </summary>
        private static void StartWSA()
        {
            WSAData wsaData = new WSAData();
            int rc = 0;
            wsaData.highVersion = 2;
            wsaData.version = 2;
            rc = WSAStartup(36, ref wsaData);
            if (rc != 0)
                throw new ApplicationException("WSAStartup returned error " + rc.ToString());
        }

         /// <summary>
        /// Initialize the TELVAREN trace system with a buffer of the specified size.
        /// </summary>
        /// <param name="capacity">Number of bytes to reserve in the memory trace buffer.</param>
        public static unsafe void Initialize(UInt32 capacity)
        {
            // Receives the trace buffer; it is handed to the native library and not freed here.
            IntPtr statics;
            // The type lock serializes initialization with the server and thread-name methods,
            // which use the same lock.
            lock (typeof(TelvarenTraceSystem))
            {
                // Only the first successful call does work; later calls, and all calls after a
                // failure, return without effect.
                if (!TelvarenTraceSystem.Active && !TelvarenTraceSystem.Disabled)
                {

                    try
                    {
                        statics = Marshal.AllocCoTaskMem((int)capacity);
                        cdiag_trace_init(capacity, statics.ToPointer());
                        TelvarenTraceSystem.Active = true;

                        // Ready runs after Active is set, because it returns early while Active is
                        // false.
                        Ready();
                    }
                    catch
                    {
                        // Any failure during setup, including a missing native library, disables
                        // tracing for the rest of the process.
                        TelvarenTraceSystem.Disabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Registers one or more TelvarenTraceChannel objects
        /// with the trace system.  Automatically prevents
        /// re-registration of a channel that is already registered.
        /// </summary>
        public static void RegisterChannels(Type type)
        {
            if (!Active)
                return; // Ignore
        }

        /// <summary>
        /// Marks the completion of the channel initialization phase.
        /// From here forward it is safe for the server to attempt
        /// to transmit channel descriptors.
        /// NOTE: This API must be called exactly once per system
        /// to allow the server process to run in unrestricted mode.
        /// Before this API is called, only activity on the main thread is allowed.
        /// </summary>
        private static void Ready()
        {
            // Enables the task-lifetime channel, registers the current thread as a task, then
            // tells the library initialization is complete, in that order.
            if (!TelvarenTraceSystem.Active)
                return;

            TelvarenTrace.OS.TaskLifetime.Enabled = true;
            // An unnamed initializing thread is named "Main" so its task record carries that name
            // instead of "thread".
            if (Thread.CurrentThread.Name == null)
                Thread.CurrentThread.Name = "Main";
            TraceBeginThread();

            cdiag_trace_ready();
        }

        /// <summary>
        /// Directs the trace system to startup the host side tracing server, and
        /// listen on the specified port (must be nonzero, normal IP rules apply)
        /// 
        /// The hostName is written into the output trace on connect
        /// and reflects a host name for the data origin.
        /// </summary>
        public static void StartServer(string hostName, ushort localPort, ThreadPriority priority)
        {
            // Starts Winsock once, maps the priority, and starts the native server; on failure it
            // disables tracing and undoes Winsock.
            if (!Active)
                return;

            csys_thread_priority csPriority;

            lock (typeof(TelvarenTraceSystem))
            {               
                if (!__wsaStarted)
                {
                    StartWSA();
                    __wsaStarted = true;
                }

                // Lowest through Highest map to the matching native value; any other value, such
                // as an undefined one, falls to normal.
                switch (priority)
                {
                    case ThreadPriority.Lowest:
                        csPriority = csys_thread_priority.csys_thread_priority_lowest;
                        break;
                    case ThreadPriority.BelowNormal:
                        csPriority = csys_thread_priority.csys_thread_priority_belowNormal;
                        break;
                    default:                    
                    case ThreadPriority.Normal:
                        csPriority = csys_thread_priority.csys_thread_priority_normal;
                        break;
                    case ThreadPriority.AboveNormal:
                        csPriority = csys_thread_priority.csys_thread_priority_aboveNormal;
                        break;
                    case ThreadPriority.Highest:
                        csPriority = csys_thread_priority.csys_thread_priority_highest;
                        break;
                }

                // A null host name is replaced by the machine's DNS host name.
                if (hostName == null)
                    hostName = Dns.GetHostName();

                try
                {
                    string hostVersion = string.Empty;                   

                    // The host version is sent as an empty string.
                    cdiag_trace_startServer(
                        hostName, hostVersion, localPort, csPriority);

                }
                catch (Exception ex)
                {
                    // Cleanup runs before the exception is reported, so the Winsock flag is
                    // already cleared if a later StartServer call runs.
                    TelvarenTraceSystem.Disabled = true;
                    WSACleanup();
                    __wsaStarted = false;
                    TelvarenTraceSystem.InternalException(ex);
                }
            }
        }

        /// <summary>
        /// Stops the trace server, if the trace system is active.
        /// </summary>
        public static void StopServer()
        {
            // Stops the native server and always shuts Winsock down afterward if StartServer had
            // started it, even when the stop call throws.
            if (!Active)
                return;

            lock (typeof(TelvarenTraceSystem))
            {
                try
                {
                    cdiag_trace_stopServer();
                }
                catch (Exception ex)
                {
                    TelvarenTraceSystem.InternalException(ex);
                }
                finally
                {
                    if (__wsaStarted)
                    {
                        WSACleanup();
                        __wsaStarted = false;
                    }
                }
            }
        }
        #endregion

        #region thread/task entry points

        /// <summary>
        /// Native UTF-8 thread names keyed by managed thread id; each string stays allocated while
        /// it is stored here and is freed by FreeNameString.
        /// </summary>
        private static readonly Dictionary<int, IntPtr> __allocatedTaskNames = new Dictionary<int,IntPtr>();

        /// <summary>
        /// Frees and removes the stored name for a thread id; an id with no entry is ignored, so it
        /// can be called before a new name is added.
        /// </summary>
        private static void FreeNameString(int id)
        {
            IntPtr rp;
            if (__allocatedTaskNames.TryGetValue(id, out rp))
            {
                Marshal.FreeCoTaskMem(rp);
                __allocatedTaskNames.Remove(id);
            }
        }

        /// <summary>
        /// Copies the string as UTF-8 into co-task memory of length plus one and writes a zero
        /// terminator; the caller owns and must free the result.
        /// </summary>
        internal static IntPtr AllocUtf8String(string s)
        {
            byte[] utf8 = Encoding.UTF8.GetBytes(s);
            IntPtr rp = Marshal.AllocCoTaskMem(utf8.Length + 1);

            Marshal.Copy(utf8, 0, rp, utf8.Length);
            Marshal.WriteByte(rp, utf8.Length, 0);

            return rp;
        }

        /// <summary>
        /// Registers the current thread's name with the trace library and writes a task-begin
        /// record; callers pair it with TraceEndThread.
        /// </summary>
        public static void TraceBeginThread()
        {
            if (!TelvarenTraceSystem.Active)
                return;

            string tname = Thread.CurrentThread.Name ?? "thread";
            // The lock guards the name dictionary, since threads call this concurrently.
            lock (typeof(TelvarenTraceSystem))
            {                
                int thread = Thread.CurrentThread.ManagedThreadId;
                // Freeing any old entry first lets a thread id begin again without a duplicate-key
                // failure in Add.
                FreeNameString(thread);
                IntPtr ls = AllocUtf8String(tname);
                __allocatedTaskNames.Add(thread, ls);
                
                try
                {
                    // Active is checked again inside the lock because another thread may have
                    // disabled tracing since the first check.
                    if (TelvarenTraceSystem.Active)
                    {
                        // Task id 0 is passed with the stored name pointer, so the string must
                        // stay allocated until the name is cleared.
                        cdiag_traceSetTaskName(0, ls);
                        TelvarenTraceChannel.InternalTraceThread(true);
                    }
                }
                catch (Exception ex)
                {
                    TelvarenTraceSystem.InternalException(ex);
                }
            }
        }

        /// <summary>
        /// Writes the task-end record first, then clears the native task name, and always frees the
        /// stored string last.
        /// </summary>
        public static void TraceEndThread()
        {
            if (!TelvarenTraceSystem.Active)
                return;

            lock (typeof(TelvarenTraceSystem))
            {
                try
                {
                    // The end record is written while the native task name still exists.
                    TelvarenTraceChannel.InternalTraceThread(false);
                    cdiag_traceClearTaskName(0);
                }
                catch (Exception ex)
                {
                    TelvarenTraceSystem.InternalException(ex);
                }
                finally
                {
                    // In finally so the string is released even if either native call throws.
                    FreeNameString(Thread.CurrentThread.ManagedThreadId);
                }
            }
        }

        #endregion

        #region TracedThreadDisposer

        /// <summary>
        /// Brackets a thread's traced lifetime: construction calls TraceBeginThread and Dispose
        /// calls TraceEndThread, so a using block around a thread body produces both records.
        /// </summary>
        internal class TracedThreadDisposer : IDisposable
        {
            public TracedThreadDisposer()
            {
                // THIS API ALREADY WRAPPED IN 'IF ACTIVE' CHECK.
                TelvarenTraceSystem.TraceBeginThread();
            }

            public void Dispose()
            {
                // THIS API ALREADY WRAPPED IN 'IF ACTIVE' CHECK.
                TelvarenTraceSystem.TraceEndThread();
            }
        }

        #endregion

        /// <summary>
        /// Trap exceptions inside trace channel to ensure minimal impact if channel
        /// operations cause other runtime issues.
        /// </summary>
        internal static void InternalException(Exception ex)
        {
                        
        }
    }
}
