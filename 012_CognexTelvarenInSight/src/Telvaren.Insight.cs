/*
 * Adapts an InSight sensor connection to the Telvaren job services for listing, loading, saving
 * and deleting job files and for the startup job. A shared abstract base holds the sequence for
 * each operation: it checks an enabled property, clears a completion field, calls an abstract Do*
 * method, then waits for the sensor's LoadCompleted or SaveCompleted event to fill that field. One
 * subclass keeps jobs in a mapped folder, reached over FTP or the file system, and the other keeps
 * them on the sensor itself. The base also relays system events as its own enabled and job-name
 * events. A small class reads message-box records from the sensor's binary stream.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Controls.Implementation.Resources;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.Framework.Implementation;
using Cognex.Telvaren.InSight;
using Cognex.Telvaren.Net.Implementation;
using Cognex.Telvaren.Util;
using Cognex.InSight;
using Cognex.InSight.Core;
using Cognex.InSight.Definitions;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;
using Cognex.InSight.Sensor.Definitions;

namespace Cognex.Telvaren.InSight
{
   #region Job Provider
   /// <summary>
   /// Subscribes to the system and sensor events in its constructor and removes the same handlers
   /// in Dispose, so each instance must be disposed to release them.
   /// </summary>
   abstract class TelvarenInsightJobProviderBase : ITelvarenChangeJobService, ITelvarenSaveJobService, ITelvarenDeleteJobService, IDisposable, ITelvarenFolderEntryListService, ITelvarenStartupJobService
   {
      /// <summary>
      /// Taken once from the system at construction; later changes to the system's active sensor
      /// are not seen here, and it may be null.
      /// </summary>
      protected SolmetorInSight _inSight;
      /// <summary>
      /// Null means no completion has arrived for the current operation; ChangeJob and SaveJob
      /// reset these to null before starting and poll until an event fills them.
      /// </summary>
      protected SolmetorLoadCompletedEventArgs _loadCompleted = null;
      protected SolmetorSaveCompletedEventArgs _saveCompleted = null;
      protected TelvarenFileLocation _config;
      /// <summary>
      /// Heart-beat setting saved before a job save forces the extended heart beat on; the
      /// save-completed handler writes it back.
      /// </summary>
      protected bool _originalUseExtendedReceiveHeartBeat;
      readonly TelvarenInSightSystem _inSightSystem;

      internal TelvarenInsightJobProviderBase(TelvarenFileLocation config, TelvarenInSightSystem inSightSystem)
      {
         _config = config;

         _inSightSystem = inSightSystem;
         _inSightSystem.ActiveJobNameChanged += OnInSightSystemOnActiveJobNameChanged;
         _inSightSystem.ChangeJobEnabledChanged += OnInSightSystemOnChangeJobEnabledChanged;
         _inSightSystem.SystemStateChanged += OnInSightSystemOnSystemStateChanged;

         _inSight = inSightSystem.SolmetorInSight;
         if (_inSight != null)
         {
            _inSight.LoadCompleted += OnInSightOnLoadCompleted;
            _inSight.SaveCompleted += OnInSightOnSaveCompleted;
         }
      }

      /// <summary>
      /// Restores the heart-beat setting before recording the result, so the setting is already
      /// back when the polling loop in SaveJob sees a non-null value.
      /// </summary>
      void OnInSightOnSaveCompleted(object s, SolmetorSaveCompletedEventArgs e)
      {
         _inSight.GetInternalIsp().UseExtendedReceiveHeartBeat = _originalUseExtendedReceiveHeartBeat;
         _saveCompleted = e;
      }

      void OnInSightOnLoadCompleted(object s, SolmetorLoadCompletedEventArgs e)
      {
         _loadCompleted = e;
      }

      /// <summary>
      /// A state change can alter save, delete and job-name state, so all three are re-raised;
      /// ChangeJobEnabledChanged is not raised here and comes only from the system's own event.
      /// </summary>
      void OnInSightSystemOnSystemStateChanged(object s, EventArgs e)
      {
         if (SaveJobEnabledChanged != null)
         {
            SaveJobEnabledChanged(this, EventArgs.Empty);
         }
         if (DeleteJobEnabledChanged != null)
         {
            DeleteJobEnabledChanged(this, EventArgs.Empty);
         }
         OnInSightSystemOnActiveJobNameChanged(this, EventArgs.Empty);
      }

      void OnInSightSystemOnChangeJobEnabledChanged(object s, EventArgs e)
      {
         if (ChangeJobEnabledChanged != null)
         {
            ChangeJobEnabledChanged(this, EventArgs.Empty);
         }
      }

      void OnInSightSystemOnActiveJobNameChanged(object s, EventArgs e)
      {
         if (ActiveJobNameChanged != null)
         {
            ActiveJobNameChanged(this, EventArgs.Empty);
         }
      }

      /// <summary>
      /// True only with a sensor present whose access level is Full or Protected; every enabled
      /// check builds on this.
      /// </summary>
      protected bool FullOrProtectedAccess => (_inSight != null &&
         (_inSight.Access == SolmetorInSightSecurityAccess.Full || _inSight.Access == SolmetorInSightSecurityAccess.Protected));

      private TelvarenCondition LiveAcquisition => TelvarenConvert.ToTelvarenCondition(_inSight != null && _inSight.LiveAcquisition);
      #region ITelvarenChangeJobService
      /// <summary>
      /// Throws InvalidOperationException when loading is not allowed, when the sensor reports a
      /// failed load, or if DoLoadJob throws. If no completion arrives in time it returns without
      /// error and without setting the startup job.
      /// </summary>
      public void ChangeJob(string jobName, bool startupJob)
      {
         if (!ChangeJobEnabled) throw new InvalidOperationException();
         _loadCompleted = null;
         DoLoadJob(jobName);
         // Sensor could have gone offline since we checked status. Suppose we can't tell if job load failed if that happens.
         for (int x = 0; _loadCompleted == null && x < 1200; x++)
         {
            // Pumping the message loop keeps the UI responsive during the wait. At 1200 passes of
            // 100 ms, the wait lasts at least about 120 seconds before giving up.
            Application.DoEvents();
            Thread.Sleep(100);
         }
         // Because this item references the original InSight from when the system was created, rather than
         // using the activeInsight value from the TelvarenInsightSystem, we need to make sure that the original
         // InSight isn't null before trying to use it.
         if (_inSight != null && _loadCompleted != null)
         {
            // After a completed load, whether it succeeded or not, the results queue is asked for
            // its status when it is available.
            if (_inSight.GetInternalIsp().ResultsQueue.IsAvailable)
            {
               _inSight.GetInternalIsp().ResultsQueue.RequestStatus();
            }
            if (!_loadCompleted.Succeeded)
            {
               throw new InvalidOperationException(string.Format(Strings.UnableToChangeJob, jobName));
            }
            // The startup job is set only after a confirmed successful load; in the external
            // provider this assignment has no effect.
            if (startupJob)
            {
               StartupJob = jobName;
            }
         }
      }

      /// <summary>
      /// Any exception while querying the sensor gives false rather than propagating, so UI code
      /// can poll this freely.
      /// </summary>
      public virtual bool ChangeJobEnabled
      {
         get
         {
            try
            {
               return (FullOrProtectedAccess && _inSight != null && _inSight.State != SolmetorInSightState.Offline &&
                       !_inSight.SoftOnline && LiveAcquisition == TelvarenCondition.High); 
            }
            catch (Exception)
            {
               return false;
            }
         }
      }

      /// <summary>
      /// Gives an empty string, not null, when there is no sensor or the query throws.
      /// </summary>
      public virtual string ActiveJobName
      {
         get
         {
            try
            {
               return _inSight == null ? string.Empty : _inSight.JobInfo.ActiveJobFile;
            }
            catch (Exception)
            {
               return string.Empty;
            }
         }
      }

      public event EventHandler ChangeJobEnabledChanged;
      public event EventHandler ActiveJobNameChanged;
      public string JobText
      {
         get { return "Job"; }
      }
      public string JobFileExtension
      {
         get { return ".job"; }
      }
      #endregion

      #region ITelvarenJobSelectionService
      protected abstract string[] DoGetFileList();
      protected abstract void DoLoadJob(string jobName);
      protected abstract void DoSaveJob(string jobName);
      /// <summary>
      /// Keeps names ending in ".job" in any case and drops names starting with "~". For example,
      /// "A.JOB" is kept, while "~tmp.job" and "notes.txt" are dropped. Failures are logged and
      /// give an empty array.
      /// </summary>
      public virtual string[] GetJobNames()
      {
         try
         {
            // filters out "tilde" temp job file names
            return ArrayExtender.FindAll(DoGetFileList(),
               s => s.EndsWith(JobFileExtension, StringComparison.OrdinalIgnoreCase) && !s.StartsWith("~"));
         }
         // Cannot capture UOETI because this method is implementing an interface whereby that exception type is not defined.
         catch (Exception ex)
         {
            TelvarenApplication.LogCriticalException("GetJobNames", ex);
            return new string[0];
         }
      }
      #endregion

      #region ITelvarenSaveJobService
      /// <summary>
      /// Unlike ChangeJob, a save that does not complete within the wait is treated as a failure.
      /// </summary>
      public void SaveJob(string jobName)
      {
         if (!SaveJobEnabled) throw new InvalidOperationException();
         _saveCompleted = null;
         try
         {
            // Only the part after the last backslash is passed on. "dir\\a.job" becomes "a.job",
            // and a name with no backslash gives -1 + 1 = 0, so the whole string is kept.
            DoSaveJob(jobName.Substring(jobName.LastIndexOf('\\') + 1));
         }
         catch (ArgumentException)
         {
            // Argument errors pass through unchanged; any other exception from starting the save
            // is wrapped as a communication exception.
            throw;
         }
         catch (Exception ex)
         {
            throw new TelvarenCommunicationException(ex);
         }
         for (int x = 0; _saveCompleted == null && x < 1200; x++)
         {
            Application.DoEvents();
            Thread.Sleep(100);
         }
         // Both a timeout (still null) and a reported failure end in the same file-operation
         // exception.
         if (_saveCompleted == null || !_saveCompleted.Succeeded)
         {
            throw new TelvarenFileOperationFailedException();
         }
      }

      /// <summary>
      /// Saving while soft online is allowed only when the sensor reports it can save jobs while
      /// online; otherwise the same conditions as ChangeJobEnabled apply.
      /// </summary>
      public virtual bool SaveJobEnabled
      {
         get
         {
            try
            {
               return FullOrProtectedAccess
                      && _inSight != null &&
                      _inSight.State != SolmetorInSightState.Offline
                      && (!_inSight.SoftOnline || _inSight.GetInternalIsp().CanSaveJobsWhileOnline)
                      && LiveAcquisition == TelvarenCondition.High;
            }
            catch (Exception)
            {
               return false;
            }
         }
      }

      public event EventHandler SaveJobEnabledChanged;
      #endregion

      /// <summary>
      /// Removes exactly the handlers added by the constructor. The sensor handlers are skipped
      /// when no sensor was present, matching the constructor.
      /// </summary>
      public virtual void Dispose()
      {
         _inSightSystem.ActiveJobNameChanged -= OnInSightSystemOnActiveJobNameChanged;
         _inSightSystem.ChangeJobEnabledChanged -= OnInSightSystemOnChangeJobEnabledChanged;
         _inSightSystem.SystemStateChanged -= OnInSightSystemOnSystemStateChanged;
         if (_inSight != null)
         {
            _inSight.LoadCompleted -= OnInSightOnLoadCompleted;
            _inSight.SaveCompleted -= OnInSightOnSaveCompleted;
         }
      }

      #region ITelvarenDeleteJobService
      public abstract void DeleteJob(string jobName);
      /// <summary>
      /// Subclasses override this; the base allows deletion purely on access level.
      /// </summary>
      public virtual bool DeleteJobEnabled
      {
         get { return FullOrProtectedAccess; }
      }

      public event EventHandler DeleteJobEnabledChanged;
      #endregion

      #region ITelvarenFolderEntryListService
      public virtual string[] Files { get { return GetJobNames(); } }
      public abstract string[] Folders { get; }
      public abstract void ChangeToFolder(string name);
      public abstract string CurrentFolder { get; }
      public abstract string ErrorMessage { get; }
      public abstract void Refresh();
      #endregion

      #region ITelvarenStartupJobService
      public abstract bool SetStartupJobEnabled { get; }
      public abstract string StartupJob { get; set; }
      #endregion
   }
   /// <summary>
   /// Job files live in a mapped folder described by the configured file location, reached over FTP
   /// or through the local file system.
   /// </summary>
   class TelvarenInsightExternalJobProvider : TelvarenInsightJobProviderBase
   {
      internal TelvarenInsightExternalJobProvider(TelvarenFileLocation config, TelvarenInSightSystem inSightSystem)
         : base(config, inSightSystem)
      {}
         
      /// <summary>
      /// The folder provider is created on first use and disposed in Dispose only if it was ever
      /// created.
      /// </summary>
      TelvarenMappedFolderEntryListProvider FolderEntryListProvider
      {
         get
         {
            if (_folderEntryListProvider == null)
            {
               _folderEntryListProvider =
                  new TelvarenMappedFolderEntryListProvider(_config);
            }
            return _folderEntryListProvider;
         }
      }
      TelvarenMappedFolderEntryListProvider _folderEntryListProvider = null;

      protected override string[] DoGetFileList()
      {
         return FolderEntryListProvider.Files;
      }

      /// <summary>
      /// Returns silently when there is no mapped folder or no sensor. In that case no
      /// LoadCompleted arrives, and ChangeJob waits out its full timeout.
      /// </summary>
      protected override void DoLoadJob(string jobName)
      {
         if (FolderEntryListProvider.MappedFolder == null || _inSight == null) return;
         if (FolderEntryListProvider.MappedFolder.Ftp)
         {
            // load from FTP
            Uri uri = new Uri(jobName);
            string filePath = string.Format("{0}://{1}{2}", uri.Scheme, uri.Host, uri.AbsolutePath);
            _inSight.GetInternalIsp().SendLoadFile(filePath, _config.UserName, _config.Password);
         }
         else
         {
            // load from local file system
            string fullFilePath = string.IsNullOrEmpty(Path.GetPathRoot(jobName)) ? FullPath(jobName) : jobName;
            // A name without a root is joined to the mapped root and current folder; a rooted name
            // is used as given.
            _inSight.File.LoadJobFileLocally(fullFilePath);
         }
      }

      protected override void DoSaveJob(string jobName)
      {
         if (FolderEntryListProvider.MappedFolder == null || _inSight == null) return;
         // The extended heart beat is forced on for the save; the original is restored either by
         // the save-completed handler or by the catch below if starting the save throws.
         _originalUseExtendedReceiveHeartBeat = _inSight.GetInternalIsp().UseExtendedReceiveHeartBeat;
         _inSight.GetInternalIsp().UseExtendedReceiveHeartBeat = true;
         try
         {
            if (FolderEntryListProvider.MappedFolder.Ftp)
            {
               // save with FTP
               Uri uri = new Uri(new Uri(new Uri(FolderEntryListProvider.MappedFolder.MappedPath), CurrentFolder), jobName);
               // The target is resolved by standard relative-URI rules: the current folder against
               // the mapped path, then the job name against that. A base without a trailing slash
               // therefore has its last segment replaced.
               string filePath = string.Format("{0}://{1}{2}", uri.Scheme, uri.Host, uri.AbsolutePath);
               _inSight.GetInternalIsp().SendFileSave(filePath, _config.UserName, _config.Password);
            }
            else
            {
               // save with local file system
               _inSight.File.SaveJobFileLocally(FullPath(jobName));
            }
         }
         catch
         {
            _inSight.GetInternalIsp().UseExtendedReceiveHeartBeat = _originalUseExtendedReceiveHeartBeat;
            throw;
         }
      }

      /// <summary>
      /// Example: with root "C:\\jobs", current folder "\\sub" and separator '\\', the folder trims
      /// to "sub" and the result is "C:\\jobs\\sub\\a.job".
      /// </summary>
      string FullPath(string jobName)
      {
          // Leading separators are trimmed from the current folder so that Path.Combine does not
          // treat it as rooted and discard the mapped root before it.
          var root = FolderEntryListProvider.MappedFolder.MappedPath;
          return Path.Combine(root, Path.Combine(CurrentFolder.TrimStart(new char[] { FolderEntryListProvider.MappedFolder.Separator }), jobName));
      }

      /// <summary>
      /// Disposes the folder provider before the base removes its event handlers.
      /// </summary>
      public override void Dispose()
      {
         if (_folderEntryListProvider != null)
         {
            _folderEntryListProvider.Dispose();
         }
         base.Dispose();
      }

      /// <summary>
      /// The job name is handed to the mapped file as given, without joining it to the current
      /// folder, and the file is disposed after the delete.
      /// </summary>
      public override void DeleteJob(string jobName)
      {
         if (FolderEntryListProvider.MappedFolder == null) return;
         using (TelvarenMappedFile file = new TelvarenMappedFile(jobName))
         {
            file.Delete();
         }
      }

      public override bool DeleteJobEnabled
      {
         get { return true; }
      }

      #region ITelvarenFolderEntryListService
      public override string[] Folders
      {
         get { return FolderEntryListProvider.Folders; }
      }

      public override void ChangeToFolder(string name)
      {
         FolderEntryListProvider.ChangeToFolder(name);
      }

      public override string CurrentFolder
      {
         get { return FolderEntryListProvider.CurrentFolder; }
      }

      public override string ErrorMessage
      {
         get { return FolderEntryListProvider.ErrorMessage; }
      }

      public override void Refresh()
      {
         FolderEntryListProvider.Refresh();
      }
      #endregion

      /// <summary>
      /// A non-null folder error message blocks saving.
      /// </summary>
      public override bool SaveJobEnabled
      {
         get { return base.SaveJobEnabled && ErrorMessage == null; }
      }

      /// <summary>
      /// The base check is false when there is no sensor, so the short-circuit keeps the FTP query
      /// from running on a null sensor.
      /// </summary>
      public override bool ChangeJobEnabled
      {
         get { return base.ChangeJobEnabled && _inSight.GetInternalIsp().IsFtpWriteable; }
      }

      #region ITelvarenStartupJobService
      /// <summary>
      /// This provider has no startup-job support: the getter gives null and the setter ignores its
      /// value.
      /// </summary>
      public override bool SetStartupJobEnabled
      {
         get { return false; }
      }
      public override string StartupJob
      {
         get { return null; }
         set {}
      }
      #endregion
   }

   /// <summary>
   /// Holds the title, text and button set of one sensor message box.
   /// </summary>
   class TelvarenInSightMessageBox
   {
      internal TelvarenInSightMessageBox(int titleID, string message, int dlgType)
      {
         // Title IDs 0, 1 and 2 select a stored string. Any other ID takes the title from the text
         // before the first tab, so "Title\tBody" gives Title "Title" and Message "Body". Without
         // a tab, Title stays null.
         switch (titleID)
         {
            case 0:
               this.Title = Strings.Message; break;
            case 1:
               this.Title = Strings.Warning; break;
            case 2:
               this.Title = Strings.Error; break;
            default:
               int tabIdx = message.IndexOf('\t');
               if (tabIdx > -1)
               {
                  this.Title = message.Substring(0, tabIdx);
                  message = message.Substring(tabIdx + 1);
               }
               break;
         }

         this.Message = message;

         // Type 3 maps to OK/Cancel, 0xc to Yes/No, and anything else to OK alone.
         switch (dlgType)
         {
            case 3:
               this.Buttons = MessageBoxButtons.OKCancel;
               break;
            case 0xc:
               this.Buttons = MessageBoxButtons.YesNo;
               break;
            default:
               this.Buttons = MessageBoxButtons.OK;
               break;
         }
      }

      
      /// <summary>
      /// Reads, in order, a 16-bit ID code, three 32-bit integers and a label. All fields are read
      /// before the ID check, so the reader is always advanced past the whole record.
      /// </summary>
      internal static TelvarenInSightMessageBox ReadBinary(SolmetorInSight insight, IspReader br)
      {
         TelvarenInSightMessageBox ret = null;
         Int16 idCode = br.ReadInt16();
         int attributes = br.ReadInt32();
         int dlgType = br.ReadInt32();
         int titleID = br.ReadInt32();
         string message = br.ReadLabel();

         // Only the low byte of the attributes selects the buttons; for example, 0x10C gives 0x0C
         // and so Yes/No. The separately read dialog-type field is not used.
         int lowbyte = attributes & 0xff;
         // An ID code of -1 gives null instead of a message box.
         if (idCode != -1)
         {
            ret = new TelvarenInSightMessageBox(titleID, message, lowbyte);
         }

         return ret;
      }

      public string Title;
      public string Message;
      public MessageBoxButtons Buttons;
   }

   #region performance counters
   [CoverageExclude]
   class TelvarenInSightPerformanceCounters
   {
      public static TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount ResultsChanged;
      /// <summary>
      /// The counter field is assigned before the category is initialized with this type.
      /// </summary>
      static TelvarenInSightPerformanceCounters()
      {
         ResultsChanged =
            new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount(
               "TelvarenInSightSystem.ResultsChanged", "ResultsChanged event.");
         TelvarenPerformanceCounter.InitializeCategory(typeof(TelvarenInSightPerformanceCounters),
                                                  "TelvarenInSight",
                                                  "Tracks the performance of the TELVAREN InSight plugin.");
      }
   }
   #endregion
   /// <summary>
   /// Jobs are stored on the sensor itself through its file interface, so folder navigation is
   /// empty and does nothing.
   /// </summary>
   class TelvarenInsightSensorJobProvider : TelvarenInsightJobProviderBase
   {
      /// <summary>
      /// Makes sure the heart-beat value is captured only on the first save. That first value is
      /// the one the save-completed handler restores after every save.
      /// </summary>
      private bool _originalHeartBeatRecorded;

      internal TelvarenInsightSensorJobProvider(TelvarenFileLocation config, TelvarenInSightSystem inSightSystem) : base(config, inSightSystem)
      {
      }

      protected override string[] DoGetFileList()
      {
         if (_inSight != null)
         {
            return _inSight.File.GetFileList();
         }
         return new string[0];
      }

      protected override void DoLoadJob(string jobName)
      {
         if (_inSight != null)
         {
            _inSight.File.LoadJobFile(jobName);
         }
      }

      /// <summary>
      /// The save is issued first and the extended heart beat is turned on afterwards.
      /// </summary>
      protected override void DoSaveJob(string jobName)
      {
         if (_inSight != null)
         {
            _inSight.File.SaveJobFile(jobName);
            if (!_originalHeartBeatRecorded)
            {
               _originalUseExtendedReceiveHeartBeat = _inSight.GetInternalIsp().UseExtendedReceiveHeartBeat;
               _originalHeartBeatRecorded = true;
            }
            _inSight.GetInternalIsp().UseExtendedReceiveHeartBeat = true;
         }
      }

      /// <summary>
      /// Loading from the sensor also requires its FTP to be readable.
      /// </summary>
      public override bool ChangeJobEnabled
      {
         get { return base.ChangeJobEnabled && _inSight.GetInternalIsp().IsFtpReadable; }
      }

      public override void DeleteJob(string jobName)
      {
         if (_inSight != null)
         {
            _inSight.File.RemoveFile(jobName);
         }
      }

      #region ITelvarenDeleteJobService
      /// <summary>
      /// Any exception from the sensor query, including a missing sensor, gives false.
      /// </summary>
      public override bool DeleteJobEnabled
      {
         get
         {
            try
            {
               return (base.DeleteJobEnabled && _inSight.GetInternalIsp().IsFtpWriteable);
            }
            catch (Exception)
            {
               return false;
            }
         }
      }
      #endregion

      /// <summary>
      /// On top of the base rules, saving needs writable FTP, or a soft-online sensor that can save
      /// jobs while online with Full or Protected access.
      /// </summary>
      public override bool SaveJobEnabled
      {
         get
         {
            return base.SaveJobEnabled &&
                   (_inSight != null && (_inSight.GetInternalIsp().IsFtpWriteable ||
                                         (_inSight.SoftOnline && _inSight.GetInternalIsp().CanSaveJobsWhileOnline && FullOrProtectedAccess)));
         }
      }

      public override string[] Folders
      {
         get { return new string[0]; }
      }

      public override void ChangeToFolder(string name)
      {
      }

      public override string CurrentFolder
      {
         get { return ""; }
      }

      public override string ErrorMessage
      {
         get { return null; }
      }

      public override void Refresh()
      {
      }

      #region ITelvarenStartupJobService
      public override bool SetStartupJobEnabled
      {
         get { return true; }
      }

      /// <summary>
      /// The getter gives an empty string when there is no sensor. The setter does nothing when
      /// there is no sensor.
      /// </summary>
      public override string StartupJob
      {
         get
         {
            if (_inSight != null)
            {
               return _inSight.Sensor.GetSettings().StartupJob;
            }
            return string.Empty;
         }
         set
         {
            if (_inSight == null) return;
            SolmetorSensor sensor = _inSight.Sensor;
            // The whole settings object is read, only StartupJob is changed, and the full object
            // is written back, so the other settings keep their current values.
            SolmetorSettings settings = sensor.GetSettings();
            settings.StartupJob = value;
            sensor.SetSettings(settings);
         }
      }
      #endregion
   }
   #endregion

}
