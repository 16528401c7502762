/*
 * Provides the job-management services for an In-Sight device. Subclasses supply file listing,
 * loading, saving, deleting, folders and the startup job, while this base decides when each
 * operation is allowed and turns the device's asynchronous load and save completions into blocking
 * calls. The constructor subscribes to system and device events. The completion handlers store
 * their event args in fields, which ChangeJob and SaveJob clear before starting work and then poll
 * for, pumping Windows Forms messages, for up to roughly two minutes. Dispose removes the same
 * subscriptions.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Windows.Forms;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Exceptions;
using Cognex.InSight;

namespace Cognex.Telvaren.InSight
{
  [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
  internal abstract class TelvarenInsightJobProviderBase : ITelvarenChangeJobService,
                                                      ITelvarenSaveJobService,
                                                      ITelvarenDeleteJobService,
                                                      ITelvarenFolderEntryListService,
                                                      ITelvarenStartupJobService,
                                                      IDisposable
  {
    protected SolmetorInSight _inSight;
    /// <summary>
    /// Set by the LoadCompleted handler; ChangeJob resets it to null before loading, so null after
    /// polling means no completion arrived.
    /// </summary>
    protected SolmetorLoadCompletedEventArgs _loadCompleted;
    /// <summary>
    /// Set by the SaveCompleted handler; SaveJob resets it to null first and treats null after
    /// polling as a failed save.
    /// </summary>
    protected SolmetorSaveCompletedEventArgs _saveCompleted;
    protected TelvarenFileLocation _config;
    /// <summary>
    /// Written back to the internal ISP's UseExtendedReceiveHeartBeat on every save completion; it
    /// is never assigned in this class, so it holds false unless a subclass sets it.
    /// </summary>
    protected bool _originalUseExtendedReceiveHeartBeat;
    private readonly TelvarenInSightSystem _inSightSystem;


    protected abstract string[] DoGetFileList();
    protected abstract void DoLoadJob(string jobName);
    protected abstract void DoSaveJob(string jobName);
    public abstract void DeleteJob(string jobName);
    public abstract string[] Folders { get; }
    public abstract void ChangeToFolder(string name);
    public abstract string CurrentFolder { get; }
    public abstract string ErrorMessage { get; }
    public abstract void Refresh();
    public abstract bool SetStartupJobEnabled { get; }
    public abstract string StartupJob
    {
      get;
      set;
    }

    internal TelvarenInsightJobProviderBase(TelvarenFileLocation config, TelvarenInSightSystem inSightSystem)
    {
      _config = config;

      _inSightSystem = inSightSystem;

      _inSightSystem.ActiveJobNameChanged += OnInSightSystemOnActiveJobNameChanged;
      _inSightSystem.ChangeJobEnabledChanged += OnInSightSystemOnChangeJobEnabledChanged;
      _inSightSystem.SystemStateChanged += OnInSightSystemOnSystemStateChanged;

      // The device object may be null; then no load or save events are hooked, and every enable
      // property reports false because FullOrProtectedAccess is false.
      _inSight = inSightSystem.SolmetorInSight;
      if (_inSight != null)
      {
        _inSight.LoadCompleted += OnInSightOnLoadCompleted;
        _inSight.SaveCompleted += OnInSightOnSaveCompleted;
      }
    }

    private void OnInSightOnSaveCompleted(object s, SolmetorSaveCompletedEventArgs e)
    {
      // always set this guy back to its original value; regardless if the job fails to save or not
      _inSight.GetInternalIsp().UseExtendedReceiveHeartBeat = _originalUseExtendedReceiveHeartBeat;
      _saveCompleted = e;
    }

    private void OnInSightOnLoadCompleted(object s, SolmetorLoadCompletedEventArgs e)
    {
      _loadCompleted = e;
    }

    /// <summary>
    /// A system state change can affect several gates, so it re-raises the save, delete and
    /// active-job-name notifications; ChangeJobEnabledChanged is raised only from its own system
    /// event.
    /// </summary>
    private void OnInSightSystemOnSystemStateChanged(object s, EventArgs e)
    {
      if (SaveJobEnabledChanged != null)
        SaveJobEnabledChanged(this, EventArgs.Empty);

      if (DeleteJobEnabledChanged != null)
        DeleteJobEnabledChanged(this, EventArgs.Empty);

      OnInSightSystemOnActiveJobNameChanged(this, EventArgs.Empty);
    }

    private void OnInSightSystemOnChangeJobEnabledChanged(object s, EventArgs e)
    {
      if (ChangeJobEnabledChanged != null)
        ChangeJobEnabledChanged(this, EventArgs.Empty);
    }

    private void OnInSightSystemOnActiveJobNameChanged(object s, EventArgs e)
    {
      if (ActiveJobNameChanged != null)
        ActiveJobNameChanged(this, EventArgs.Empty);
    }

    protected bool FullOrProtectedAccess
    {
      get
      {
        return
          _inSight != null
          && (_inSight.Access == SolmetorInSightSecurityAccess.Full
              || _inSight.Access == SolmetorInSightSecurityAccess.Protected);
      }
    }

    /// <summary>
    /// Converts the device's live acquisition flag, treating a missing device as off; both
    /// ChangeJobEnabled and SaveJobEnabled require the result to be On.
    /// </summary>
    private TelvarenCondition LiveAcquisition
    {
      get
      {
        return TelvarenConvert.ToTelvarenCondition(_inSight != null && _inSight.LiveAcquisition);
      }
    }

    #region ITelvarenChangeJobService Members
    public void ChangeJob(string jobName, bool startupJob)
    {
      if (!ChangeJobEnabled)
        throw new InvalidOperationException();

      _loadCompleted = null;
      DoLoadJob(jobName);
      // Waits at most 1200 iterations of 100 ms sleep plus DoEvents, about 120 seconds; DoEvents
      // lets queued UI messages run while waiting.
      for (int c = 0; (_loadCompleted == null) && (c < 1200); c++)
      {
        System.Windows.Forms.Application.DoEvents();
        Thread.Sleep(100);
      }

      // A timeout returns without error and without setting the startup job, unlike SaveJob, which
      // throws on timeout.
      if ((_inSight == null) || (_loadCompleted == null))
        return;

      // The results queue status is requested before checking success, so it happens on both a
      // successful and a failed load.
      if (_inSight.GetInternalIsp().ResultsQueue.IsAvailable)
        _inSight.GetInternalIsp().ResultsQueue.RequestStatus();

      if (!_loadCompleted.Succeeded)
        throw new InvalidOperationException(String.Format(Strings.UnableToChangeJob, jobName));

      if (startupJob)
        StartupJob = jobName;
    }

    public virtual bool ChangeJobEnabled
    {
      get
      {
        // Any exception while reading device state makes the gate report false instead of
        // propagating.
        try
        {
          return
            FullOrProtectedAccess
            && _inSight != null
            && _inSight.State != SolmetorInSightState.NotConnected
            && !_inSight.SoftOnline
            && LiveAcquisition == TelvarenCondition.On;
        }
        catch (Exception)
        {
          return false;
        }
      }
    }

    public virtual string ActiveJobName
    {
      get
      {
        try
        {
          // Returns an empty string both when there is no device and when reading the job info
          // throws.
          return _inSight == null ? String.Empty : _inSight.JobInfo.ActiveJobFile;
        }
        catch (Exception)
        {
          return String.Empty;
        }
      }
    }

    public event EventHandler ChangeJobEnabledChanged;
    public event EventHandler ActiveJobNameChanged;
    #endregion

    #region ITelvarenJobProviderBase Members
    public string JobText
    {
      get { return "Job"; }
    }

    public string JobFileExtension
    {
      get { return ".job"; }
    }

    public virtual string[] GetJobNames()
    {
      try
      {
        // Keeps names ending in ".job" in any case and drops names starting with "~": for "a.job",
        // "~tmp.job", "b.JOB" and "c.txt", the result is "a.job" and "b.JOB".
        return Array.FindAll(DoGetFileList(), s => s.EndsWith(JobFileExtension, StringComparison.OrdinalIgnoreCase) && !s.StartsWith("~"));
      }
      catch (Exception e)
      {
        TelvarenApplication.LogCriticalException("GetJobNames", e);
        // The failure is logged and callers get an empty array, so they can iterate without a null
        // check.
        return new string[0]; // can't have null.
      }
    }

    public void SaveJob(string jobName)
    {
      if (!SaveJobEnabled)
        throw new InvalidOperationException();
      _saveCompleted = null;
      try
      {
        // Only the part after the last backslash is passed on: "C:\\jobs\\a.job" becomes "a.job";
        // with no backslash, LastIndexOf gives -1, so Substring(0) keeps the whole name.
        DoSaveJob(jobName.Substring(jobName.LastIndexOf('\\') + 1));
      }
      catch (ArgumentException)
      {
        throw;
      }
      catch (Exception e)
      {
        throw new TelvarenCommunicationException(e);
      }

      // poll for success/fail state.
      for (int c = 0; (_saveCompleted == null) && (c < 1200); c++)
      {
        Application.DoEvents();
        Thread.Sleep(100);
      }
      // A save that times out counts as a failure, the same as one reported unsuccessful.
      if ((_saveCompleted == null) || !_saveCompleted.Succeeded)
        throw new TelvarenFileOperationFailedException();
    }

    /// <summary>
    /// Differs from ChangeJobEnabled only in allowing a save while soft-online when the internal
    /// ISP reports it can save jobs online.
    /// </summary>
    public virtual bool SaveJobEnabled
    {
      get
      {
        try
        {
          return
            FullOrProtectedAccess
            && _inSight != null
            && _inSight.State != SolmetorInSightState.NotConnected
            && (!_inSight.SoftOnline || _inSight.GetInternalIsp().CanSaveJobsWhileOnline)
            && LiveAcquisition == TelvarenCondition.On;
        }
        catch (Exception)
        {
          return false;
        }
      }
    }

    public event EventHandler SaveJobEnabledChanged;

    /// <summary>
    /// Removes exactly the handlers added in the constructor, using the same _inSight captured
    /// there.
    /// </summary>
    public virtual void Dispose()
    {
      // unhook all of our events
      _inSightSystem.ActiveJobNameChanged -= OnInSightSystemOnActiveJobNameChanged;
      _inSightSystem.ChangeJobEnabledChanged -= OnInSightSystemOnChangeJobEnabledChanged;
      _inSightSystem.SystemStateChanged -= OnInSightSystemOnSystemStateChanged;
      if (_inSight != null)
      {
        _inSight.LoadCompleted -= OnInSightOnLoadCompleted;
        _inSight.SaveCompleted -= OnInSightOnSaveCompleted;
      }
    }

    /// <summary>
    /// Checks only the access level, with no connection or acquisition check, and cannot throw
    /// because FullOrProtectedAccess handles a null device.
    /// </summary>
    public virtual bool DeleteJobEnabled
    {
      get
      {
        return
          FullOrProtectedAccess;
      }
    }

    public event EventHandler DeleteJobEnabledChanged;
    #endregion

    #region IHasFolderEntries Members
    /// <summary>
    /// Returns the same filtered list as GetJobNames, so folder listings show only visible job
    /// files.
    /// </summary>
    public virtual string[] Files
    {
      get
      {
        return GetJobNames();
      }
    }
    #endregion
  }
}
