using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.Core.Internal.Process;
using ProcessorInformation.Net;

namespace Cognex.Designer.Implementation.Threading
{
  using CpuInfo = ProcessorInformation.Net.CpuInfo; // Cognex.Designer.Implementation.CpuInfo would hide it
  public static class ProcessorLockedThreadHelper
  {
    private static readonly ILogger log = LogManager.GetLogger(nameof(ProcessorLockedThreadHelper));

    public static readonly int PhysicalCoreCount;

    /// <summary>
    /// If CPU information cannot be read, pinning is disabled and one core is assumed, so callers
    /// fall back to the default scheduler.
    /// </summary>
    static ProcessorLockedThreadHelper()
    {
      IsCoreAffinityDisabled = false;
      try
      {
        PhysicalCoreCount = CpuInfo.PhysicalCoreCount;
      }
      catch (Exception e)
      {
        IsCoreAffinityDisabled = true;
        PhysicalCoreCount = 1;
        log.WarnException("Error while retrieving CPU information! Message: " + e.Message, e);
      }
    }

    public static bool IsCoreAffinityDisabled { get; private set; }

    public static bool CompareArray(this bool[] a, bool[] b)
    {
      if (a == null)
      {
        return b == null;
      }

      // When a is not null and b is null, this returns false. Arrays of different length are never
      // equal.
      return (a != null) & (b != null) && Enumerable.SequenceEqual(a, b);
    }

    [DllImport("kernel32.dll")]
    private static extern int GetCurrentThreadId();

    /// <summary>
    /// Matches the native OS thread id, not the managed id. Returns null when no match is found.
    /// </summary>
    public static ProcessThread GetCurrentThread()
    {
      var nCurrentThreadId = GetCurrentThreadId();
      using (var process = Process.GetCurrentProcess())
      foreach (ProcessThread current in process.Threads)
      {
        if (current.Id == nCurrentThreadId)
        {
          return current;
        }
      }

      return null;
    }

    /// <summary>This method calculates the core mask to be set to the Runtimeengines</summary>
    /// <param name="coresToUse"> Selected Cores to be Allowed for engines</param>
    /// <returns>Core Mask</returns>
    public static IntPtr GetProcessorAffinityMask(bool[] coresToUse)
    {
      return GetProcessorAffinityMask(SanitizeCoresToUse(coresToUse), CpuInfo.CoreInfos);
    }

    public static IntPtr GetProcessorAffinityMask(int physicalCore)
    {
      return GetProcessorAffinityMask(physicalCore, CpuInfo.CoreInfos);
    }

    /// <summary>Gives back a scheduler to execute a task based on.</summary>
    /// <param name="cpuScheduler">CPU scheduler defining the core/thread usage</param>
    /// <param name="threadName">Name of the thread used by a new core locked scheduler</param>
    /// <param name="currentScheduler">Scheduler to reuse if it is already core locked</param>
    /// <returns>TaskScheduler is core locked depending on selected cores.</returns>
    public static TaskScheduler GetTaskScheduler(ICpuScheduler cpuScheduler, string threadName,
      TaskScheduler currentScheduler)
    {
      if (ProcessorLockedThreadHelper.IsCoreAffinityDisabled)
      {
        return TaskScheduler.Default;
      }

      var threadPriority = cpuScheduler.ThreadPriority;

      // With every core allowed and normal priority, a dedicated thread adds nothing, so the
      // shared pool is used.
      if (SanitizeCoresToUse(cpuScheduler.CoresToUse).All(c => c) && threadPriority == ThreadPriority.Normal)
      {
        return TaskScheduler.Default;
      }

      // An existing locked scheduler is reused and only its affinity is updated, which avoids a
      // new dedicated thread on each call.
      if (!(currentScheduler is ProcessorLockedTaskScheduler taskScheduler))
      {
        taskScheduler = new ProcessorLockedTaskScheduler(threadName, threadPriority);
      }

      taskScheduler.ChangeProcessorAffinity(cpuScheduler.CoresToUse);
      return taskScheduler;
    }

    /// <summary>Get bool[] array with all cores to be used for execution.</summary>
    /// <param name="physicalCoresToUse">Selected physical cores</param>
    /// <returns>Selection sized to the physical core count</returns>
    public static bool[] SanitizeCoresToUse(bool[] physicalCoresToUse)
    {
      return SanitizeCoresToUse(physicalCoresToUse, CpuInfo.PhysicalCoreCount);
    }

    /// <summary>Get bool[] array with all cores to be used for execution.</summary>
    /// <param name="physicalCoresToUse">Selected physical cores</param>
    /// <param name="physicalCores">Number of physical cores</param>
    /// <returns>Selection sized to the physical core count; all cores when nothing or everything is selected</returns>
    public static bool[] SanitizeCoresToUse(bool[] physicalCoresToUse, int physicalCores)
    {
      // The result always has physicalCores entries. Input entries beyond that count are ignored,
      // and missing ones stay false.
      bool[] corestouse_SanChanged = new bool[physicalCores];
      int coreCounter;
      if (physicalCoresToUse == null)
      {
        for (coreCounter = 0; coreCounter < corestouse_SanChanged.Length; coreCounter++)
        {
          corestouse_SanChanged[coreCounter] = true;
        }

        return corestouse_SanChanged;
      }

      for (coreCounter = 0; (coreCounter < corestouse_SanChanged.Length) && (coreCounter < physicalCoresToUse.Length);
        coreCounter++)
      {
        corestouse_SanChanged[coreCounter] = physicalCoresToUse[coreCounter];
      }

      // Every input entry set selects all cores, even when the input is shorter. For example,
      // {true,true} on 4 cores gives four true entries. An empty input also counts as all set.
      if (physicalCoresToUse.All(c => c))
      {
        for (coreCounter = 0; coreCounter < corestouse_SanChanged.Length; coreCounter++)
        {
          corestouse_SanChanged[coreCounter] = true;
        }
      }

      // Selecting nothing falls back to all cores, so a sanitized selection never yields an empty
      // mask.
      if (corestouse_SanChanged.All(c => !c))
      {
        for (var i = 0; i < corestouse_SanChanged.Length; i++)
        {
          corestouse_SanChanged[i] = true;
        }
      }

      return corestouse_SanChanged;
    }

    /// <summary>
    /// This method calculates the core mask to be set from the logical cores of the selected physical cores.
    /// </summary>
    /// <param name="physicalCoresToUse">Physical cores to be used for execution</param>
    /// <param name="coreInfos">List of all CoreInfos provided for the processor</param>
    /// <returns>Mask to be assigned as TaskSet</returns>
    internal static IntPtr GetProcessorAffinityMask(bool[] physicalCoresToUse, PhysicalCoreInfo[] coreInfos)
    {
      if (physicalCoresToUse == null)
      {
        throw new ArgumentNullException(nameof(physicalCoresToUse));
      }

      if (coreInfos == null)
      {
        throw new ArgumentNullException(nameof(coreInfos));
      }

      if (physicalCoresToUse.All(c => !c))
      {
        throw new ArgumentException("At least one physical core has to be selected.", nameof(physicalCoresToUse));
      }

      if (physicalCoresToUse.Length > coreInfos.Length)
      {
        throw new ArgumentException("More physical cores selected than available.", nameof(physicalCoresToUse));
      }

      // A 64-bit mask holds at most 64 logical processors. Once this is exceeded, pinning is
      // disabled process-wide for every later caller, though the mask is still computed here.
      if (coreInfos.Sum(p => p.LogicalCoreIndexes.Length) > 64)
      {
        IsCoreAffinityDisabled = true;
        log.Warn("Warning this is System Wide now!");
      }

      // Bits are assigned by position, using only the count of each core's LogicalCoreIndexes. For
      // example, counts {2,2,2} with selection {false,true,true} give bits 2 to 5, which is 0x3C.
      var mask = 0L;
      var logicalCoreOffset = 0;
      for (var i = 0; i < physicalCoresToUse.Length; i++)
      {
        var physicalCorelogicalCoreMask = coreInfos[i].LogicalCoreIndexes;
        if (physicalCoresToUse[i])
        {
          for (var j = 0; j < physicalCorelogicalCoreMask.Length; j++)
          {
            mask |= 1L << logicalCoreOffset++;
          }
        }
        else
        {
          logicalCoreOffset += physicalCorelogicalCoreMask.Length;
        }
      }

      return new IntPtr(mask);
    }

    /// <summary>
    /// Caclulates core mask based on integer 'physicalCore' of a PhysicalCore.
    /// </summary>
    /// <param name="physicalCore">Index of the physical core</param>
    /// <param name="coreInfos">List of all CoreInfos provided for the processor</param>
    /// <returns>Mask of the logical cores of the physical core</returns>
    internal static IntPtr GetProcessorAffinityMask(int physicalCore, PhysicalCoreInfo[] coreInfos)
    {
      var mask = 0L;
      var logicalCoreOffset = 0;
      // For example, counts {2,2,2} with physicalCore 1 give bits 2 and 3, which is 0xC. An index
      // out of range or null coreInfos gives a zero mask.
      for (var i = 0; i <= physicalCore && coreInfos != null && i < coreInfos.Length; i++)
      {
        var logicalIndexes = coreInfos[i].LogicalCoreIndexes;
        if (i == physicalCore)
        {
          for (var j = 0; j < logicalIndexes.Length; j++)
          {
            mask |= 1L << logicalCoreOffset++;
          }
        }
        else
        {
          logicalCoreOffset += logicalIndexes.Length;
        }
      }

      return new IntPtr(mask);
    }
  }
}
