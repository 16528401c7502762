/*
 * Keeps a save-job view's startup options in step with the connected sensor's settings. The
 * EZSystem and InSight setters swap event subscriptions. SetupInSight then seeds the view with the
 * "none" entry, and UpdateJobList fetches job names either from an FTP job server on a thread-pool
 * thread or directly from the sensor. UpdateFiles filters those names and pushes them only when
 * they differ. View edits write StartupJob and StartupOnline back to the sensor, and
 * _suppressChanges stops programmatic fills from echoing back. A timer repeats the fetch every 10
 * seconds while it is enabled by visibility changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Cognex.Explorer.Diagnostics;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Ftp;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;
using Cognex.InSight.Explorer.Resources;
using TELVAREN = Cognex.Explorer.InSight.EZBuilderView.Internal;
using SYS = System;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
	internal class SavePresenter : Component
	{
		/// <summary>
		/// The same value is used both as the ".job" filter in UpdateFiles and as the extension
		/// argument to SendRequestFileList, so changing it affects both paths.
		/// </summary>
		public string JobFileExtension;
		/// <summary>
		/// Always the first entry in every list sent to the view. An empty sensor StartupJob is
		/// shown as this entry, and selecting it writes an empty string back.
		/// </summary>
		public string NoJobString;
		EasyBuilderSystem _system;
		readonly ISaveJobView _view;
		/// <summary>
		/// True while SetStartupJobData fills the view, so change events raised by that fill do not
		/// write the same values back to the sensor.
		/// </summary>
		bool _suppressChanges;
		/// <summary>
		/// A WinForms timer, so ticks run on the UI thread. It is created in the components
		/// container and is disposed with it.
		/// </summary>
		readonly System.Windows.Forms.Timer mUpdateJobListTimer;
		SolmetorInSight mInSight;
		IContainer components;
		/// <summary>
		/// 10 seconds is 10000 ms.
		/// </summary>
		readonly int mUpdateJobListTimeout = (int)TimeSpan.FromSeconds(10).TotalMilliseconds;
		/// <summary>
		/// Taken with TryEnter, so a job-server fetch that overlaps a running one is dropped rather
		/// than queued.
		/// </summary>
		readonly object mJobServerLock = new object();
		static readonly TraceSwitch mSwitch = new TraceSwitch(TELVAREN.Strings.NL(@"EZBuilder"), TELVAREN.Strings.NL(@"Trace Level"));

		public SavePresenter(EasyBuilderSystem system, ISaveJobView view)
			: base()
		{
			JobFileExtension = TELVAREN.Strings.NL("job");
			NoJobString = TELVAREN.Strings.SaveJobJobNone();

			// Must run before the timer is created, because the timer is added to the components
			// container built here.
			InitializeComponent();

			// Assigning through the property subscribes to the system's events and picks up its
			// current InSight.
			EZSystem = system;
			_view = view;

			_view.SetAsStartupJobCheckChanged += OnSetAsStartupChanged;
			_view.SetStartupOnlineCheckChanged += OnSetStartupOnlineChanged;
			_view.StartupJobChanged += OnStartupJobChanged;
			_view.VisibleChanged += OnVisibleChanged;

			mUpdateJobListTimer = new System.Windows.Forms.Timer(components);
			mUpdateJobListTimer.Interval = mUpdateJobListTimeout;
			mUpdateJobListTimer.Tick += (o, e) => UpdateJobList();

			// SetupInSight dereferences _system without a null check, so a null system here
			// throws.
			SetupInSight();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (mUpdateJobListTimer != null)
					mUpdateJobListTimer.Stop();
					
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Clearing EZSystem also detaches the InSight handlers. Afterwards the view handlers are
		/// removed, since they dereference _system.
		/// </summary>
		internal void Unwire()
		{
			EZSystem = null;
			_view.SetAsStartupJobCheckChanged -= OnSetAsStartupChanged;
			_view.SetStartupOnlineCheckChanged -= OnSetStartupOnlineChanged;
			_view.StartupJobChanged -= OnStartupJobChanged;
			_view.VisibleChanged -= OnVisibleChanged;
		}

		EasyBuilderSystem EZSystem
		{
			get { return _system; }
			set
			{
				// Detaching from the old system before switching prevents a replaced system from
				// still calling in. Setting InSight to null drops its sensor handlers too.
				if (_system != null)
				{
					_system.InSightChanged -= OnInSightChanged;
					_system.EasyBuilderJobChanged -= OnNewJob;
					InSight = null;
				}

				_system = value;

				if (_system != null)
				{
					_system.InSightChanged += OnInSightChanged;
					_system.EasyBuilderJobChanged += OnNewJob;
					InSight = _system.InSight;
				}
			}
		}

		SolmetorInSight InSight
		{
			get { return mInSight; }
			set
			{
				// Reassigning the same instance detaches and then reattaches, so handlers never
				// end up subscribed twice.
				if (mInSight != null)
				{
					mInSight.SaveCompleted -= OnSaveCompleted;
					mInSight.StateChanged -= OnInSightStateChanged;
				}

				mInSight = value;

				if (mInSight != null)
				{
					mInSight.SaveCompleted += OnSaveCompleted;
					mInSight.StateChanged += OnInSightStateChanged;
				}
			}
		}

		void OnNewJob(object sender, EventArgs e)
		{
			if (_system != null)
				SetupInSight();
		}

		void OnInSightChanged(object sender, EventArgs e)
		{
			if (_system != null)
			{
				InSight = _system.InSight;
				SetupInSight();
			}
		}

		void SetupInSight()
		{
			// If there is no link to the sensor, then we don't care about it.
			if (_system.InSight != null && _system.InSight.Sensor != null &&
				_system.InSight.State != SolmetorInSightState.Disconnected)
			{
				// Shows the current startup job against a one-entry list straight away; on the
				// job-server path the full list arrives later from a worker thread.
				SetStartupJobData(new List<string> { NoJobString });
				UpdateJobList();
			}

			// Runs even when disconnected, so the startup options are disabled in that case.
			UpdateEnabledStatus();
		}

		/// <summary>
		/// Reads the sensor settings on the calling thread and maps an empty StartupJob to
		/// NoJobString. When called from the job-server worker, the fill is marshalled onto the
		/// view's thread. Invoke is synchronous, so the suppression flag stays set until the view
		/// has finished updating.
		/// </summary>
		void SetStartupJobData(IList<string> jobs)
		{
			_suppressChanges = true;

			var startupJob = NoJobString;
			var s = _system.InSight.Sensor.GetSettings();

			if (!string.IsNullOrEmpty(s.StartupJob))
				startupJob = s.StartupJob;

			var startupJobText = GetStartupJobText(s.JobServerSettings);
			var startupOnline = s.StartupOnline;

			if (_view.InvokeRequired)
				_view.Invoke(
					new Action<IList<string>, string, string, bool>(_view.SetStartupJobData),
					new object[] { jobs, startupJob, startupJobText, startupOnline });
			else
				_view.SetStartupJobData(jobs, startupJob, startupJobText, startupOnline);

			_suppressChanges = false;
		}

		static string GetStartupJobText(SolmetorJobServerSettings settings)
		{
			// A null or disabled job-server configuration gives the local caption; an enabled one
			// gives the remote caption.
			if (settings == null || !settings.Enabled)
				return TELVAREN.Strings.StartupJob();
			else
				return TELVAREN.Strings.StartupRemoteJob();
		}

		void OnInSightStateChanged(object sender, SolmetorStateChangedEventArgs e)
		{
			UpdateEnabledStatus();
		}

		void UpdateEnabledStatus()
		{
			// The options are enabled only when the sensor is connected and not soft-online, and
			// the connected user has modify permission for "IS.SAVE".
			if (InSight != null && InSight.Sensor != null &&
				InSight.State != SolmetorInSightState.Disconnected)
				_view.StartupOptionsEnabled = !_system.InSight.SoftOnline &&
					_system.InSight.ConnectedUser.HasModifyPermission(@"IS.SAVE");
			else
			{
				_view.StartupOptionsEnabled = false;
				Trace.WriteLineIf(mSwitch.TraceError, TELVAREN.Strings.NL("Disabled Startup Options - InSight not available"));
			}
		}

		void OnSaveCompleted(object sender, SolmetorSaveCompletedEventArgs e)
		{
			SetupInSight();
		}

		void OnVisibleChanged(object sender, EventArgs e)
		{
			UpdateJobListTimer();
		}

		void OnStartupJobChanged(object sender, EventArgs e)
		{
			if (_system.InSight != null && _system.InSight.Sensor != null && !_suppressChanges)
				try
				{
					// The system config settings are refreshed before the read-modify-write, so
					// the write starts from current sensor values.
					_system.InSight.GetInternalIsp().UpdateSystemConfigSettings();

					var settings = _system.InSight.Sensor.GetSettings();

					// The placeholder entry is stored as an empty string, the reverse of the
					// mapping in SetStartupJobData.
					settings.StartupJob = (_view.StartupJob == NoJobString ? string.Empty : _view.StartupJob);
					_system.InSight.Sensor.SetSettings(settings);
				}
				catch (SolmetorCommunicationException ex)
				{
					// Communication failures are traced and the edit is dropped; the view keeps
					// showing the user's choice.
					SolmetorTrace.Ise.Error.TraceException(ex);
				}
				catch (ArgumentNullException)
				{
				}

			UpdateEnabledStatus();
		}

		void OnSetStartupOnlineChanged(object sender, EventArgs e)
		{
			if (_system.InSight != null && _system.InSight.Sensor != null && !_suppressChanges)
				try
				{
					_system.InSight.GetInternalIsp().UpdateSystemConfigSettings();

					var settings = _system.InSight.Sensor.GetSettings();

					// Follows the same refresh, read, change and write order as
					// OnStartupJobChanged, but for the startup-online flag.
					settings.StartupOnline = _view.StartupOnline;
					_system.InSight.Sensor.SetSettings(settings);
				}
				catch (SolmetorCommunicationException ex)
				{
					SolmetorTrace.Ise.Error.TraceException(ex);
				}
				catch (ArgumentNullException)
				{
				}

			UpdateEnabledStatus();
		}

		void OnSetAsStartupChanged(object sender, EventArgs e)
		{
			if (_system.InSight != null && _system.InSight.Sensor != null && !_suppressChanges)
				try
				{
					_system.InSight.GetInternalIsp().UpdateSystemConfigSettings();

					var settings = _system.InSight.Sensor.GetSettings();

					_system.InSight.Sensor.SetSettings(settings);
				}
				catch (SolmetorCommunicationException)
				{
				}
				catch (ArgumentNullException)
				{
				}

			UpdateEnabledStatus();
		}

		void OnStartupOptionsEnabledChange(object sender, EventArgs e)
		{
		}

		public void UpdateJobList()
		{
			// The FTP listing runs on the thread pool, and the calling thread is captured so the
			// worker can take its culture. The sensor listing runs synchronously on the caller.
			if (IsUsingJobServer())
			{
				var guiThread = Thread.CurrentThread;
				ThreadPool.QueueUserWorkItem(obj => GetFileCollectionFromJobServer(guiThread));
			}
			else
				GetFileCollectionFromSensor();
		}

		/// <summary>
		/// Determines whether the InSight is using a job server or not.
		/// </summary>
		/// <returns>True if the sensor is configured to use a job server, false otherwise.</returns>
		private bool IsUsingJobServer()
		{
			if (_system.InSight == null)
				return false;

			// Reads the ISP client's cached settings, whereas the job-server fetch re-reads them
			// from the sensor before connecting.
			var imp = _system.InSight.GetInternalIsp();
			var settings = imp.Settings.JobServerSettings;
			return settings != null && settings.Enabled;
		}

		void UpdateJobListTimer()
		{
			// The timer runs only while the view reports itself visible.
			mUpdateJobListTimer.Enabled = _view.Visible;
		}
		
		private void UpdateFiles(SolmetorFileCollection files)
		{
			// Example: for "A.job", "b.JOB", "notes.txt" and a directory "old.job", the list
			// becomes NoJobString, "A.job", "b.JOB". A null collection gives just NoJobString.
			List<string> l = new List<string>();
			l.Add(NoJobString);

			if (files != null)
				foreach (SolmetorFile file in files)
					if (!file.IsDirectory
						&& System.IO.Path.GetExtension(file.Name)
						.Equals("." + JobFileExtension, StringComparison.OrdinalIgnoreCase))
						l.Add(file.Name);

			// Pushing only when order or content differs keeps each timer tick from resetting the
			// view's selection.
			if (!l.SequenceEqual(_view.JobList))
				SetStartupJobData(l);
		}

		private void GetFileCollectionFromJobServer(Thread guiThread)
		{
			// We use a lock here to ensure that only one instance
			// runs at a time.
			if (!Monitor.TryEnter(mJobServerLock))
				return;

			try
			{
				// Early returns inside the try still pass through the finally, which releases the
				// lock that was taken.
				if (_system.InSight == null || _system.InSight.Sensor == null)
					return;

				SolmetorInSight.SetCurrentCulture(guiThread);
				SolmetorIspClient imp = _system.InSight.GetInternalIsp();

				if (imp.IsNodeLocked)
					return;

				// Re-read here because the job-server setting may have changed since
				// IsUsingJobServer checked it.
				var settings = _system.InSight.Sensor.GetSettings().JobServerSettings;

				// If the job server is enabled on the sensor, use it to get the list of jobs.
				if (settings != null && settings.Enabled)
				{
					using (SolmetorFtpClient ftp = new SolmetorFtpClient())
					{
						ftp.Connect(settings.HostName, settings.Username,
							settings.Password, settings.Port);

						// Lists the server's root (empty path) with the stored credentials.
						// UpdateFiles then runs on this worker thread and reaches the view through
						// Invoke.
						UpdateFiles(ftp.GetFileCollection(string.Empty));
					}
				}
			}
			catch (Exception e)
			{
				// Any failure is only traced, so the view keeps its previous list until a later
				// tick succeeds.
				SolmetorTrace.Ise.Error.TraceException(e);
			}
			finally
			{
				// Release the lock so other cycles can get info.
				Monitor.Exit(mJobServerLock);
			}

		}

		private void GetFileCollectionFromSensor()
		{
			// If the job server is disabled, then get the list from the sensor directly.
			try
			{
				if (_system.InSight == null)
					return;

				SolmetorIspClient imp = _system.InSight.GetInternalIsp();

				if (imp.IsNodeLocked)
					return;

				SolmetorJobServerSettings servSettings = imp.Settings.JobServerSettings;
				// Only asks the sensor when no job server is enabled, matching the branch
				// UpdateJobList chose.
				if (servSettings == null || !servSettings.Enabled)
				{
					imp.SendRequestFileList(JobFileExtension, string.Empty, _system.InSight.Username, _system.InSight.Password);

					// FileList is read after the request has been sent.
					UpdateFiles(imp.FileList);
				}
			}
			catch (Exception e)
			{
				SolmetorTrace.Ise.Error.TraceException(e);
			}
		}

		void InitializeComponent()
		{
			components = new Container();
		}
	}
}
