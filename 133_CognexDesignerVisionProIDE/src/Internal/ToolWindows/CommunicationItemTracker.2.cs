/*
 * Tracks communication statistics for one device address. It counts reads, writes, synchronous
 * reads and writes, and read and write errors from the events of a DeviceAddressAccessor, and also
 * keeps a smoothed read rate and the latest error text. The counters change silently as events
 * arrive. A periodic Update call computes a new rate sample, refreshes the error text and then
 * raises change notifications for all displayed values at once. Reset zeroes the local counters
 * and the accessor's recurrent error counts, and makes the next Update start a fresh measuring
 * interval.
 */
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Devices.Internal.Control.Polling;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Designer.VisionPro.IDE.Internal.ToolWindows
{
  class CommunicationItemTracker : NotifyObject
  {
    public string DeviceName
    {
      get
      {
        return m_DeviceName;
      }
      set
      {
        if (value != m_DeviceName)
        {
          m_DeviceName = value;
        }
      }
    }

    public string FullPath
    {
      // For example, DeviceName "Press1" and Path "Status.Ready" give "Press1.Status.Ready".
      get { return DeviceName + "." + Path; }
    }

    private DeviceAddressAccessor DeviceAddressAccessor
    {
      get
      {
        return m_DeviceAddressAccessor;
      }
      set
      {
        // Handlers are moved from the old accessor to the new one, so events from a replaced
        // accessor no longer change these counters.
        if (value != m_DeviceAddressAccessor)
        {
          if (m_DeviceAddressAccessor != null)
          {
            m_DeviceAddressAccessor.Read -= m_DeviceAddressAccessor_Read;
            m_DeviceAddressAccessor.ReadSync -= m_DeviceAddressAccessor_ReadSync;
            m_DeviceAddressAccessor.ReadError -= m_DeviceAddressAccessor_ReadError;

            m_DeviceAddressAccessor.Write -= m_DeviceAddressAccessor_Write;
            m_DeviceAddressAccessor.WriteSync -= m_DeviceAddressAccessor_WriteSync;
            m_DeviceAddressAccessor.WriteError -= m_DeviceAddressAccessor_WriteError;
          }

          m_DeviceAddressAccessor = value;

          if (m_DeviceAddressAccessor != null)
          {
            m_DeviceAddressAccessor.Read += m_DeviceAddressAccessor_Read;
            m_DeviceAddressAccessor.ReadSync += m_DeviceAddressAccessor_ReadSync;
            m_DeviceAddressAccessor.ReadError += m_DeviceAddressAccessor_ReadError;

            m_DeviceAddressAccessor.Write += m_DeviceAddressAccessor_Write;
            m_DeviceAddressAccessor.WriteSync += m_DeviceAddressAccessor_WriteSync;
            m_DeviceAddressAccessor.WriteError += m_DeviceAddressAccessor_WriteError;
          }
        }
      }
    }

    public string LastError
    {
      get
      {
        return m_LastError;
      }
      set
      {
        m_LastError = value;
      }
    }

    public int NumReadErrors
    {
      get
      {
        return m_NumReadErrors;
      }
      set
      {
        // Counter setters store the value without raising PropertyChanged; HandlePropertyChanges
        // publishes all of them during Update.
        if (value != m_NumReadErrors)
        {
          m_NumReadErrors = value;
        }
      }
    }

    public int NumReads
    {
      get
      {
        return m_NumReads;
      }
      set
      {
        if (value != m_NumReads)
        {
          m_NumReads = value;
        }
      }
    }

    public int NumSyncReads
    {
      get
      {
        return m_NumSyncReads;
      }
      set
      {
        if (value != m_NumSyncReads)
        {
          m_NumSyncReads = value;
        }
      }
    }

    public int NumSyncWrites
    {
      get
      {
        return m_NumSyncWrites;
      }
      set
      {
        m_NumSyncWrites = value;
      }
    }

    public int NumWriteErrors
    {
      get
      {
        return m_NumWriteErrors;
      }
      set
      {
        if (value != m_NumWriteErrors)
        {
          m_NumWriteErrors = value;
        }
      }
    }

    public int NumWrites
    {
      get
      {
        return m_NumWrites;
      }
      set
      {
        if (value != m_NumWrites)
        {
          m_NumWrites = value;
        }
      }
    }

    public string Path
    {
      get
      {
        return m_Path;
      }
      set
      {
        m_Path = value;
      }
    }

    public double UpdatesPerSec
    {
      get
      {
        return m_UpdatesPerSec;
      }
      set
      {
        m_UpdatesPerSec = value;
      }
    }

    public void Reset()
    {
      NumReads = 0;
      NumWrites = 0;
      NumSyncReads = 0;
      NumSyncWrites = 0;
      NumReadErrors = 0;
      NumWriteErrors = 0;

      // These lines, like SetNewErrorText, dereference the accessor, so it must already be set
      // before Reset or Update is called.
      m_DeviceAddressAccessor.RecurrentReadErrorsCount = 0;
      m_DeviceAddressAccessor.RecurrentWriteErrorsCount = 0;

      LastError = "";
      m_ActionsPerLastInterval = 0;

      UpdatesPerSec = 0;
      // A zero start time makes the next Update only record a baseline instead of measuring.
      m_StartTime = 0;

      m_UpdatesPerSecondValueList.Clear();
    }

    public void Update()
    {
      var currentSystemMilliseconds = SystemClock.GetSystemMilliseconds();
      // On the first call after construction or Reset, this stores the time and the read count as
      // the baseline and computes no sample.
      if (m_StartTime <= 0)
      {
        m_StartTime = currentSystemMilliseconds;
        m_ActionsPerLastInterval = NumReads;
        return;
      }
      int currentNumberOfActions = NumReads;
      var intervalInMilliSeconds = currentSystemMilliseconds - m_StartTime;
      int numActionsForInterval = currentNumberOfActions - m_ActionsPerLastInterval;
      // Because intervalInMilliSeconds is a double, the division is floating point: 50 new reads
      // over 2000 ms give 50 / 2000 * 1000 = 25 per second. Only reads count toward the rate, not
      // writes. Two calls in the same millisecond give a zero interval, which under double
      // arithmetic yields infinity or NaN rather than an exception.
      double newUpdatesPerSecondValue = numActionsForInterval / intervalInMilliSeconds * 1000;

      UpdateUpdatesPerSecondRunningAverage(newUpdatesPerSecondValue);
      SetNewErrorText();
      // The published rate is the mean of the retained samples, not the latest one.
      UpdatesPerSec = m_UpdatesPerSecondValueList.Average();
      HandlePropertyChanges();

      m_ActionsPerLastInterval = currentNumberOfActions;
      // The clock is read again here, so the next interval starts after this call's own work.
      m_StartTime = SystemClock.GetSystemMilliseconds();
    }

    private void m_DeviceAddressAccessor_Read(object sender, EventArgs e)
    {
      NumReads++;
    }

    private void m_DeviceAddressAccessor_ReadError(object sender, EventArgs e)
    {
      NumReadErrors++;
    }

    private void m_DeviceAddressAccessor_ReadSync(object sender, EventArgs e)
    {
      NumSyncReads++;
    }

    private void m_DeviceAddressAccessor_Write(object sender, EventArgs e)
    {
      NumWrites++;
    }

    private void m_DeviceAddressAccessor_WriteError(object sender, EventArgs e)
    {
      NumWriteErrors++;
    }

    private void m_DeviceAddressAccessor_WriteSync(object sender, EventArgs e)
    {
      NumSyncWrites++;
    }

    private void UpdateUpdatesPerSecondRunningAverage(double newValue)
    {
      const int maxUpdatesPerSecondListCount = 20;
      // Keeps at most 20 samples: the 21st addition drops the oldest, giving a sliding window.
      m_UpdatesPerSecondValueList.Add(newValue);
      if (m_UpdatesPerSecondValueList.Count > maxUpdatesPerSecondListCount)
        m_UpdatesPerSecondValueList.RemoveAt(0);
    }

    private void HandlePropertyChanges()
    {
      // All eight names are raised on every Update whether or not their values changed, so bound
      // views refresh once per update cycle.
      OnPropertyChanged(nameof(NumReadErrors));
      OnPropertyChanged(nameof(NumReads));
      OnPropertyChanged(nameof(NumSyncWrites));
      OnPropertyChanged(nameof(NumSyncReads));
      OnPropertyChanged(nameof(NumWrites));
      OnPropertyChanged(nameof(NumWriteErrors));
      OnPropertyChanged(nameof(UpdatesPerSec));
      OnPropertyChanged(nameof(LastError));
    }


    private void SetNewErrorText()
    {
      // A read error takes precedence over a write error; with neither, the text is cleared.
      if (!string.IsNullOrEmpty(DeviceAddressAccessor.LastReadError))
        LastError = DeviceAddressAccessor.LastReadError;
      else if (!string.IsNullOrEmpty(DeviceAddressAccessor.LastWriteError))
        LastError = DeviceAddressAccessor.LastWriteError;
      else
        LastError = string.Empty;
    }

    private readonly List<double> m_UpdatesPerSecondValueList = new List<double>();
    private DeviceAddressAccessor m_DeviceAddressAccessor;
    private double m_StartTime = 0;
    private int m_ActionsPerLastInterval = 0;
    private string m_DeviceName;
    private string m_LastError;
    private int m_NumReadErrors;
    private int m_NumReads;
    private int m_NumSyncReads;
    private int m_NumSyncWrites;
    private int m_NumWriteErrors;
    private int m_NumWrites;
    private string m_Path;
    private double m_UpdatesPerSec;
  }
}
