/*
 * Loads a native tracing library that matches the process bitness from the entry assembly's folder
 * and gives it a fixed unmanaged buffer. On top of that library it provides trace-server start and
 * stop, plus per-thread task naming. Initialize must run first: RegisterChannels, StartServer,
 * StopServer, TraceBeginThread and TraceEndThread all return at once while Active is false. If the
 * library is missing or fails to load, Disabled is latched on and Active reads false from then on.
 * Each native entry point is declared once per DLL name, and a private wrapper picks one by
 * pointer size. The flags, the Winsock flag and the table of unmanaged thread-name strings are
 * changed under a lock on the type object.
 */
#define TRACE

using System;
using System.Text;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.IO;
using System.Threading;
using System.Net;

namespace Cognex.Telvaren.Diagnostics
{
  [CLSCompliant(false)]
  [ComVisible(false)]
  public static class TelvarenTraceSystem
  {
    /// <summary>
    /// Initialize checks only the file that matches the current bitness before calling into it.
    /// </summary>
    internal const string TracingDll64Bit = "cvttrace64.dll";
    internal const string TracingDll32Bit = "cvttrace.dll";
    
    /// <summary>
    /// Declaring each function against both DLL names lets one assembly run in either bitness.
    /// P/Invoke loads a DLL on the first call, so the non-matching DLL is never loaded.
    /// </summary>
    [DllImport(TracingDll64Bit, EntryPoint = "cdiag_trace_init")]
    private static extern unsafe int cdiag_trace_init_64Bit(uint capacity, void* buffer);
    [DllImport(TracingDll32Bit, EntryPoint = "cdiag_trace_init")]
    private static extern unsafe int cdiag_trace_init_32Bit(uint capacity, void* buffer);

    [DllImport(TracingDll64Bit, EntryPoint = "cdiag_trace_ready")]
    private static extern int cdiag_trace_ready_64Bit();
    [DllImport(TracingDll32Bit, EntryPoint = "cdiag_trace_ready")]
    private static extern int cdiag_trace_ready_32Bit();

    [DllImport(TracingDll64Bit, EntryPoint = "cdiag_trace_startServer")]
    private static extern int cdiag_trace_startServer_64Bit(ref StartServerParams startServerParams);
    [DllImport(TracingDll32Bit, EntryPoint = "cdiag_trace_startServer")]
    private static extern int cdiag_trace_startServer_32Bit(ref StartServerParams startServerParams);

    [DllImport(TracingDll64Bit, EntryPoint = "cdiag_trace_stopServer")]
    private static extern int cdiag_trace_stopServer_64Bit();
    [DllImport(TracingDll32Bit, EntryPoint = "cdiag_trace_stopServer")]
    private static extern int cdiag_trace_stopServer_32Bit();

    [DllImport(TracingDll64Bit, EntryPoint = "cdiag_traceSetTaskName")]
    private static extern int cdiag_traceSetTaskName_64Bit(uint taskId, IntPtr name);
    [DllImport(TracingDll32Bit, EntryPoint = "cdiag_traceSetTaskName")]
    private static extern int cdiag_traceSetTaskName_32Bit(uint taskId, IntPtr name);

    [DllImport(TracingDll64Bit, EntryPoint = "cdiag_traceClearTaskName")]
    private static extern int cdiag_traceClearTaskName_64Bit(uint taskId);
    [DllImport(TracingDll32Bit, EntryPoint = "cdiag_traceClearTaskName")]
    private static extern int cdiag_traceClearTaskName_32Bit(uint taskId);

    #region WSA

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    struct WSAData
    {
      public Int16 version;
      public Int16 highVersion;
      [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 257)]
      public readonly string description;
      [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 129)]
      public readonly string systemStatus;
      public readonly short maxSockets;
      public readonly short maxUdpDg;
      public readonly IntPtr vendorInfo;
    }

    [DllImport("ws2_32.dll", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern Int32 WSAStartup(Int16 wVersionRequested, ref WSAData wsaData);

    [DllImport("ws2_32.dll", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern Int32 WSACleanup();
    
    #endregion

    /// <summary>
    /// The native side receives the numeric values: default is -1, idle 0, lowest 1, belowNormal 2,
    /// slightlyBelowNormal 3, normal 4, aboveNormal 5, highest 6 and timeCritical 7. Reordering the
    /// members changes what is sent.
    /// </summary>
    enum csys_thread_priority
    {
      csys_thread_priority_default = -1,                 ///< use current thread priority

      csys_thread_priority_idle,                         ///< idle +1 -15
      csys_thread_priority_lowest,                       ///< idle -15
      csys_thread_priority_belowNormal,                  ///< idle -4 
      csys_thread_priority_slightlyBelowNormal,          ///< idle -1
      csys_thread_priority_normal,                       ///< +0
      csys_thread_priority_aboveNormal,                  ///< +1
      csys_thread_priority_highest,                      ///< +2
      csys_thread_priority_timeCritical,                 ///< realtime(15)
    }
    
    /// <summary>
    /// Sequential layout with ANSI string pointers; the field order is what gets marshalled.
    /// StartServer leaves the test-server fields at their defaults: false, port 0, and priority 0,
    /// which is idle.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    private struct StartServerParams
    {
      [MarshalAs(UnmanagedType.LPStr)]
      public string hostName;
      [MarshalAs(UnmanagedType.LPStr)]
      public string hostVersion;
      public UInt16 portNumber;
      public csys_thread_priority priority;
      public bool startTestServer;
      public UInt16 testServerPortNumber;
      public csys_thread_priority testServerPriority;
    }

    private static bool __active;
    private static bool __disabled;
    private static bool __wsaStarted;
   
    /// <summary>
    /// True only after Initialize succeeded and while Disabled has not been set, because Disabled
    /// overrides the stored flag.
    /// </summary>
    public static bool Active
    {
      get { return __disabled == false && __active; }
      private set { __active = value; }
    }

    /// <summary>
    /// The setter ORs the value in, so Disabled latches. For example, setting true and then false
    /// leaves it true, and setting it before Initialize stops the library from ever loading.
    /// </summary>
    public static bool Disabled
    {
      get { return __disabled; }
      set { __disabled |= value; }
    }

    #region private methods
    public static bool Is64Bit
    {
      get
      {
        return System.IntPtr.Size == 8;
      }
    }

    private static unsafe int cdiag_trace_init(uint capacity, void* buffer)
    {
      if (Is64Bit)
        return cdiag_trace_init_64Bit(capacity, buffer);
      else
        return cdiag_trace_init_32Bit(capacity, buffer);
    }
    private static int cdiag_trace_ready()
    {
      if (Is64Bit)
        return cdiag_trace_ready_64Bit();
      else
        return cdiag_trace_ready_32Bit();
    }
    private static int cdiag_trace_startServer(ref StartServerParams startServerParams)
    {
      if (Is64Bit)
        return cdiag_trace_startServer_64Bit(ref startServerParams);
      else
        return cdiag_trace_startServer_32Bit(ref startServerParams);
    }
    private static int cdiag_trace_stopServer()
    {
      if (Is64Bit)
        return cdiag_trace_stopServer_64Bit();
      else
        return cdiag_trace_stopServer_32Bit();
    }
    private static int cdiag_traceSetTaskName(uint taskId, IntPtr name)
    {
      if (Is64Bit)
        return cdiag_traceSetTaskName_64Bit(taskId, name);
      else
        return cdiag_traceSetTaskName_32Bit(taskId, name);
    }
    private static int cdiag_traceClearTaskName(uint taskId)
    {
      if (Is64Bit)
        return cdiag_traceClearTaskName_64Bit(taskId);
      else
        return cdiag_traceClearTaskName_32Bit(taskId);
    } 

    /// <summary>
    /// Winsock must be started before the native server opens sockets. A nonzero status throws;
    /// StartServer calls this outside its try, so the exception reaches StartServer's caller and
    /// __wsaStarted stays false.
    /// </summary>
    private static void StartWSA()
    {
      WSAData d = new WSAData();
      Int32 status = 0;
      d.highVersion = 2;
      d.version = 2;
      status = WSAStartup(36, ref d);  // 0x24
      if (status != 0)
        throw new ApplicationException("WSAStartup returned error " + status);
    }

    /// <summary>
    /// The entry assembly's CodeBase is a URI, so LocalPath converts it to a file path. If there is
    /// no entry assembly, the resulting exception is caught by Initialize, which then disables
    /// tracing.
    /// </summary>
    private static string GetExecutableFolder()
    {
      // a COM Dll will find itself by its caller's folder
      // so find the DLL in the folder containing the entry assembly
      var exePath = new Uri(Assembly.GetEntryAssembly().GetName().CodeBase);
      return Path.GetDirectoryName(exePath.LocalPath);
    }
    #endregion

    /// <summary>
    /// Does nothing once tracing is active or disabled, so only the first successful or failing
    /// call takes effect. capacity is the buffer size in bytes.
    /// </summary>
    public unsafe static void Initialize(uint capacity)
    {
      lock (typeof(TelvarenTraceSystem))
      {
        String dllpath = String.Empty;
        IntPtr buffer = IntPtr.Zero;
        if (!Active && !Disabled)
        {
          try
          {
            var folder = GetExecutableFolder();
            string dllname = Is64Bit ? TracingDll64Bit : TracingDll32Bit;
            dllpath = Path.Combine(folder, dllname);
            if (File.Exists(Path.Combine(folder, dllname)))
            {
              // unmanaged code must have a fixed location for ths buffer.
              buffer = Marshal.AllocCoTaskMem((int)capacity);
              cdiag_trace_init(capacity, buffer.ToPointer());
             
              // Active is set before Ready because Ready and TraceBeginThread both return at once
              // unless Active is true.
              Active = true;
              Ready();
            }
            else
            {
              Trace.WriteLine(String.Format("{0} does not exist", dllpath));
              Disabled = true;
            }
          }
          catch (Exception ex)
          {
            Trace.WriteLine(String.Format("Could not load {0}", dllpath));
            Trace.Write(ex);
            Trace.WriteLine(String.Empty);
            // This also covers a failure after Active was set: __active stays true, but the
            // latched Disabled makes Active read false.
            Disabled = true;
            if (buffer != IntPtr.Zero)
              Marshal.FreeCoTaskMem(buffer);
          }
        }
      }
    }

    /// <summary>
    /// Reading every static field forces the type's static initializers to run, and each nested
    /// type is handled the same way. GetNestedTypes() without binding flags returns only public
    /// nested types, so non-public ones are skipped.
    /// </summary>
    public static void RegisterChannels(Type type)
    {
      if (!TelvarenTraceSystem.Active)
        return;

      foreach (FieldInfo fi in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
      {
        fi.GetValue(null);  // this registers it.
      }
      foreach (var t in type.GetNestedTypes())
        RegisterChannels(t);
    }

    /// <summary>
    /// Gives the initializing thread the name "Main" only when it has none, registers it as a
    /// traced task, then signals the library ready.
    /// </summary>
    private static void Ready()
    {
      if (Active)
      {
        TelvarenTrace.OS.TaskLifetime.Enabled = true;
        // a main task will be in main if it has no explicit name;
        if (Thread.CurrentThread.Name == null)
          Thread.CurrentThread.Name = "Main";

        TraceBeginThread();
        cdiag_trace_ready();
      }      
    }

    /// <summary>
    /// Maps managed priorities onto the native enum: Lowest, BelowNormal, Normal, AboveNormal and
    /// Highest map one to one, and any other value becomes normal. A null host name becomes the DNS
    /// host name, and the version is empty if the entry assembly version cannot be read.
    /// </summary>
    public static void StartServer(string hostName, UInt16 localPort, ThreadPriority priority)
    {
      if (Active)
      {
        lock (typeof(TelvarenTraceSystem))
        {
          // Winsock is started once per start/stop cycle; StopServer clears the flag, so a later
          // StartServer calls WSAStartup again.
          if (!__wsaStarted)
          {
            StartWSA();
            __wsaStarted = true;
          }
          csys_thread_priority priority2;
          switch (priority)
          {
            case ThreadPriority.Lowest:
              priority2 = csys_thread_priority.csys_thread_priority_lowest;
              break;
            case ThreadPriority.BelowNormal:
              priority2 = csys_thread_priority.csys_thread_priority_belowNormal;
              break;
            default:
            case ThreadPriority.Normal:
              priority2 = csys_thread_priority.csys_thread_priority_normal;
              break;
            case ThreadPriority.AboveNormal:
              priority2 = csys_thread_priority.csys_thread_priority_aboveNormal;
              break;
            case ThreadPriority.Highest:
              priority2 = csys_thread_priority.csys_thread_priority_highest;
              break;
          }
          if (hostName == null)
            hostName = Dns.GetHostName();

          try
          {
            string version = String.Empty;
            try
            {
              version = Assembly.GetEntryAssembly().GetName().Version.ToString();
            }
            catch (Exception) { }

            StartServerParams u = new StartServerParams();
            u.hostName = hostName;
            u.hostVersion = version;
            u.portNumber = localPort;
            u.priority = priority2;
            cdiag_trace_startServer(ref u);
          }
          catch (Exception e)
          {
            // Any failure in the native start latches Disabled, which turns all tracing off, and
            // undoes the Winsock startup.
            Disabled = true;
            WSACleanup();
            __wsaStarted = false;
            InternalException(e);
          }
        }
      }
    }

    public static void StopServer()
    {
      if (Active)
      {
        lock (typeof(TelvarenTraceSystem))
        {
          try
          {
            cdiag_trace_stopServer();
          }
          catch (Exception e)
          {
            InternalException(e);
          }
          finally
          {
            // The finally block pairs WSACleanup with the earlier WSAStartup even when the native
            // stop throws.
            if (__wsaStarted)
            {
              WSACleanup();
              __wsaStarted = false;
            }
          }
        }
      }
    }

    /// <summary>
    /// Maps each managed thread id to the unmanaged UTF-8 name handed to the native library. It is
    /// read and changed only while the type lock is held.
    /// </summary>
    static readonly Dictionary<int, IntPtr> __allocatedTaskNames = new Dictionary<int, IntPtr>();

    static void FreeNameString(int id)
    {
      IntPtr ptr;
      if (__allocatedTaskNames.TryGetValue(id, out ptr))
      {
        Marshal.FreeCoTaskMem(ptr);
        __allocatedTaskNames.Remove(id);
      }
    }
    /// <summary>
    /// Allocates the encoded bytes plus one terminating zero; the caller owns the memory and frees
    /// it with FreeCoTaskMem. For example, "Main" takes 4 bytes plus a zero at offset 4, so 5 bytes
    /// are allocated. A null string throws from GetBytes.
    /// </summary>
    internal static IntPtr AllocUtf8String(string s)
    {
      var b = System.Text.Encoding.UTF8.GetBytes(s);
      IntPtr name = Marshal.AllocCoTaskMem(b.Length + 1);
      Marshal.Copy(b, 0, name, b.Length);
      Marshal.WriteByte(name, b.Length, 0);
      return name;
    }

    public static void TraceBeginThread()
    {
      if (Active)
      {
        string name = Thread.CurrentThread.Name;
        // Unnamed threads are reported under the fixed name "thread".
        if (name == null)
          name = "thread";
        lock (typeof(TelvarenTraceSystem))
        {
          int id = Thread.CurrentThread.ManagedThreadId;

          // A repeated begin on the same thread frees the previous string first, so Add below
          // cannot hit a duplicate key.
          FreeNameString(id);

          // The string stays allocated after the native call. It is released by TraceEndThread or
          // by the next TraceBeginThread on the same thread id.
          IntPtr ptr = AllocUtf8String(name);
          __allocatedTaskNames.Add(id, ptr);
          
          try
          {
            // Active is checked again under the lock because another thread may have latched
            // Disabled since the first check.
            if (TelvarenTraceSystem.Active)
            {
              cdiag_traceSetTaskName(0, ptr);
              TelvarenTraceChannel.InternalTraceThread(true);
            }
          }
          catch (Exception e)
          {
            InternalException(e);
          }
        }
      }
    }

    /// <summary>
    /// this can be paired with TraceBeginThread to ensure that the thread data is cleared up.
    /// </summary>
    public static void TraceEndThread()
    {
      if (Active)
      {
        lock (typeof(TelvarenTraceSystem))
        {
          try
          {
            TelvarenTraceChannel.InternalTraceThread(false);
            cdiag_traceClearTaskName(0);
          }
          catch (Exception e)
          {
            InternalException(e);
          }
          // The name is freed only after the native name is cleared, and it is freed even if those
          // native calls throw.
          FreeNameString(Thread.CurrentThread.ManagedThreadId);
        }
      }
    }

    /// <summary>
    /// helper that begins tracing the current thread when created and ends it when disposed.
    /// </summary>
    internal class TracedThreadDisposer : IDisposable
    {
      /// <summary>
      /// Both calls use the current thread's id, so Dispose must run on the thread that created the
      /// instance, as a using block on that thread ensures.
      /// </summary>
      public TracedThreadDisposer()
      {
        TraceBeginThread();
      }
      public void Dispose()
      {
        TraceEndThread();
      }
    }

    #region exceptions

    /// <summary>
    /// The body is empty, so native failures routed here are swallowed and never reach callers.
    /// </summary>
    internal static void InternalException(Exception ex)
    {
    }
    #endregion
  }
}
