using System;
using System.Diagnostics;
using System.Threading;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Implementation.Threading
{
  /// <summary>Wrapper class for add additional functionality to a .NET C# Thread class</summary>
  public sealed class ProcessorLockedThread
  {
    private static readonly ILogger log = LogManager.GetLogger<ProcessorLockedThread>();

    /*
      * -------------------------------------------------------------------
      *  P R I V A T E   F I E L D S
      * -------------------------------------------------------------------
      */
    private readonly ParameterizedThreadStart parameterizedThreadStart;
    private readonly ThreadStart threadStart;

    private IntPtr processorAffinityMask;
    private bool start;

    // ThreadStart
    /*
      * -------------------------------------------------------------------
      *  C O N S T R U C T O R S
      * -------------------------------------------------------------------
      */

    /// <summary>Instantiates and Initializes a new assigned and taskset core Thread instance</summary>
    /// <param name="threadStart">A System.Threading.ThreadStart Delegate used for the Thread Start</param>
    public ProcessorLockedThread(ThreadStart threadStart) : this()
    {
      if (threadStart == null)
      {
        throw new ArgumentNullException(nameof(threadStart));
      }

      this.threadStart = threadStart;
    }

    // ParameterizedThreadStart
    /// <summary>Instantiates and Initializes a new assigned and taskset core Thread instance</summary>
    /// <param name="threadStart">A System.Threading.ParameterizedThreadStart Delegate used for the Thread Start</param>
    public ProcessorLockedThread(ParameterizedThreadStart threadStart) : this()
    {
      if (threadStart == null)
      {
        throw new ArgumentNullException(nameof(threadStart));
      }

      this.parameterizedThreadStart = threadStart;
    }

    /// <summary>Full constructor for Thread Class. Only executed by the other constructors</summary>
    private ProcessorLockedThread()
    {
      // The thread is created up front so that Name and Priority can be set before Start. As a
      // background thread it does not keep the process alive.
      this.ManagedThread = new Thread(this.ProcessorAffinityThreadStart)
      {
        IsBackground = true
      };
      this.ManagedThread.SetApartmentState(ApartmentState.MTA);
    }

    /// <summary>Gets the managed thread that executes the work.</summary>
    public Thread ManagedThread { get; }

    public string Name
    {
      get => this.ManagedThread.Name;
      set => this.ManagedThread.Name = value;
    }

    public ThreadPriority Priority
    {
      get => this.ManagedThread.Priority;
      set => this.ManagedThread.Priority = value;
    }

    /// <summary>Sets or gets the processor affinity mask before thread is started</summary>
    public IntPtr ProcessorAffinityMask
    {
      get => this.processorAffinityMask;
      set
      {
        // The mask is read only once, when the thread begins running, so changes after Start would
        // have no effect.
        if (this.start)
        {
          throw new ThreadStateException("This thread has already been started. Cannot set Processor Affinity Mask.");
        }

        this.processorAffinityMask = value;
      }
    }

    /*
      * -------------------------------------------------------------------
      *  P U B L I C   M E T H O D S
      * -------------------------------------------------------------------
      */

    /// <summary>
    /// Waits up to the given time for the thread to end and aborts it if it is still running.
    /// Errors while aborting are logged.
    /// </summary>
    /// <param name="millisecondsTimeout">Time to wait before aborting; zero or less aborts at once.</param>
    public void AbortSafe(int millisecondsTimeout)
    {
      // Errors such as Join on a thread that was never started are logged at debug level and not
      // rethrown.
      try
      {
        if (millisecondsTimeout <= 0)
        {
          this.ManagedThread.Abort();
          return;
        }

        if (this.ManagedThread.Join(millisecondsTimeout))
        {
          return;
        }

        this.ManagedThread.Abort();
      }
      catch (Exception thrown)
      {
        log.DebugException("Thread could not be aborted.", thrown);
      }
    }

    public void SetProcessorAffinityMask(bool[] coresToUse)
    {
      // Sizes the selection to the CoreInfos count so it passes the length check in
      // GetProcessorAffinityMask. An empty or null selection becomes all cores.
      var coresToUseSanitized = ProcessorLockedThreadHelper.SanitizeCoresToUse(coresToUse,
        ProcessorInformation.Net.CpuInfo.CoreInfos.Length);
      this.ProcessorAffinityMask =
        ProcessorLockedThreadHelper.GetProcessorAffinityMask(coresToUseSanitized,
          ProcessorInformation.Net.CpuInfo.CoreInfos);
    }

    /// <summary>Starts the internal thread.</summary>
    /// <param name="parameter">A parameter for ParameterizedThreadStart</param>
    public void Start(object parameter = null)
    {
      if (this.start)
      {
        throw new ThreadStateException("The thread has already been started.");
      }

      // The flag is set before starting, so a second Start or a later mask change throws.
      this.start = true;
      this.ManagedThread.Start(parameter);
    }

    /*
      * -------------------------------------------------------------------
      *  P R I V A T E   M E T H O D S
      * -------------------------------------------------------------------
      */

    private void ProcessorAffinityThreadStart(object parameter)
    {
      ProcessThread currentProcessThread = null;
      try
      {
        // Tells the host that this code depends on the physical OS thread, so the ProcessThread
        // looked up next stays the one that runs the delegate and whose affinity is changed.
        Thread.BeginThreadAffinity();
        currentProcessThread = ProcessorLockedThreadHelper.GetCurrentThread();
        if (!ProcessorLockedThreadHelper.IsCoreAffinityDisabled)
        {
          // A zero mask means no pinning, so the thread keeps the affinity it inherited.
          if (this.ProcessorAffinityMask != IntPtr.Zero)
          {
            try
            {
              // If no matching ProcessThread was found, this throws. The catch below logs it and
              // the delegate still runs unpinned.
              currentProcessThread.ProcessorAffinity = this.ProcessorAffinityMask;
            }
            catch (Exception thrown)
            {
              log.ErrorException(string.Concat("Setting core affinity for thread ", this.Name), thrown);
            }
          }
        }

        log.Trace(string.Concat("LogMessages",
          string.Format("Now executing thread with TID {0} and core affinity mask {1}",
            Thread.CurrentThread.ManagedThreadId, this.ProcessorAffinityMask)));
        // Each constructor assigns exactly one of the two delegates, so only one of them runs.
        if (this.threadStart != null)
        {
          // Execute thread start and wait for the end of that method run.
          this.threadStart();
        }

        if (this.parameterizedThreadStart != null)
        {
          this.parameterizedThreadStart(parameter);
        }
      }
      finally
      {
        if (currentProcessThread != null)
        {
          try
          {
            // Before the OS thread returns, restores the process mask. Failures are logged and
            // never rethrown.
            using (Process process = Process.GetCurrentProcess())
            {
              currentProcessThread.ProcessorAffinity = process.ProcessorAffinity;
            }
          }
          catch (Exception exception)
          {
            log.ErrorException(string.Concat("Removing core affinity for thread ", this.Name), exception);
          }
          currentProcessThread.Dispose();
        }

        Thread.EndThreadAffinity();
      }
    }
  }
}
