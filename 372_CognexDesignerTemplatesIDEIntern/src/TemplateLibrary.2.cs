/*
 * Keeps the in-memory template tree in step with the installed-templates folder on disk by
 * watching that folder and all its subfolders. Created, changed, deleted and renamed events from a
 * FileSystemWatcher are merged into one stream and buffered into 300 ms batches. Each batch is
 * then dispatched event by event to a handler that reloads, removes or renames the matching folder
 * or template. Every handler holds LockForCollections while it edits the tree, and logs any
 * failure instead of throwing. Monitoring starts in the constructor and ends only when
 * StopMonitorFolder is called.
 */
using System;
using System.IO;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive;
using System.Threading;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.Utils.IO;
using System.Collections.Generic;

namespace Cognex.Designer.Templates.IDE.Internal
{
	/// <summary>
	/// Represents the root folder that contains installed templates.
	/// </summary>
	internal class TemplateLibrary : TemplateFolder
	{
		// Miscellaneous --------------------------------------------------------------------

		private readonly ILogger _log = LogManager.GetLogger(typeof(TemplateLibrary));
		/// <summary>
		/// Created in MonitorFolder and nulled by StopMonitorFolder; the unsubscribe lambdas check
		/// it for null before detaching.
		/// </summary>
		private FileSystemWatcher _watcher;
		/// <summary>
		/// Buffered subscription over all four watcher events; disposing it detaches the handlers.
		/// </summary>
		private IDisposable _watcherSubscription;


		// Constants ------------------------------------------------------------------------

		internal const int EventDelay = 300;


		// Constructor ----------------------------------------------------------------------

		/// <summary>
		///   Initializes a <see cref="TemplateLibrary"/>.
		/// </summary>
		/// <param name="folder"> The root folder. </param>
		public TemplateLibrary(string folder)
			: base(folder)
		{
			// The base constructor has already run with this value before the check.
			if (string.IsNullOrWhiteSpace(folder))
				throw new ArgumentNullException(nameof(folder));

			// Starts watching at once, so events can arrive on watcher threads before the caller
			// uses the object.
			MonitorFolder();
		}


		// Methods --------------------------------------------------------------------------

		/// <summary>
		///   Stop monitoring the folder.
		/// </summary>
		internal void StopMonitorFolder()
		{
			if (_watcherSubscription != null)
			{
				// The subscription is disposed while _watcher is still set, so the remove lambdas
				// can detach from the live watcher before it is nulled below.
				_watcherSubscription.Dispose();
				_watcherSubscription = null;
			}

			if (_watcher != null)
			{
				_watcher.EnableRaisingEvents = false;
				_watcher.Dispose();
				_watcher = null;
			}
		}

		/// <summary>
		///   Sets up the <see cref="FileSystemWatcher"/> to monitor all folders and notify us of updates.
		/// </summary>
		private void MonitorFolder()
		{
			// make sure we have no existing watchers that have been orphaned
			StopMonitorFolder();

			// Directory is supplied by the base class built from the constructor's folder
			// argument.
			_watcher = new FileSystemWatcher(Directory.FullName);

			// Watch for changes in LastWrite times, and
			// the renaming of files or directories.
			_watcher.NotifyFilter = (NotifyFilters.FileName | NotifyFilters.DirectoryName
															| NotifyFilters.LastWrite);

			// Watch all sub-folders for changes
			_watcher.IncludeSubdirectories = true;

			var created = Observable.FromEventPattern<FileSystemEventHandler, FileSystemEventArgs>(h => _watcher.Created += h, h => { if (_watcher != null) _watcher.Created -= h; });
			var changed = Observable.FromEventPattern<FileSystemEventHandler, FileSystemEventArgs>(h => _watcher.Changed += h, h => { if (_watcher != null) _watcher.Changed -= h; });
			var deleted = Observable.FromEventPattern<FileSystemEventHandler, FileSystemEventArgs>(h => _watcher.Deleted += h, h => { if (_watcher != null) _watcher.Deleted -= h; });
			var renamed = Observable.FromEventPattern<RenamedEventHandler, FileSystemEventArgs>(h => _watcher.Renamed += h, h => { if (_watcher != null) _watcher.Renamed -= h; });

			// Buffer emits a list every 300 ms even when nothing happened, which Events must
			// tolerate.
			_watcherSubscription = Observable.Merge(created, changed, deleted, renamed)
											.Buffer(TimeSpan.FromMilliseconds(EventDelay))
											.Subscribe(Events);

			// Listen for changes
			_watcher.EnableRaisingEvents = true;
		}

		private void Events(IList<EventPattern<FileSystemEventArgs>> events)
		{
			// Empty windows from the timed buffer are ignored.
			if (events.Count == 0)
				return;

			foreach (FileSystemEventArgs e in events.Select(p=>p.EventArgs))
			{
				if (e.ChangeType == WatcherChangeTypes.Renamed)
				{
					// The cast holds because the renamed stream only carries RenamedEventArgs,
					// which derive from FileSystemEventArgs.
					HandlRenamed((RenamedEventArgs)e);
				}
				else if (e.ChangeType == WatcherChangeTypes.Deleted)
				{
					HandleDeleted(e);
				}
				else
				{
					// Both Created and Changed events reach this branch.
					HandleChanged(e);
				}
			}
		}

		private void HandleChanged(FileSystemEventArgs e)
		{
			bool lockTaken = false;
			var planUpdateLock = LockForCollections;

			try
			{
				// The ref flag ensures Monitor.Exit runs only when the lock was actually acquired.
				Monitor.Enter(planUpdateLock, ref lockTaken);

				var fileInfo = new FileInfo(e.FullPath);
				// A Created event is always processed, while a Changed event is processed only if
				// the path still exists.
				if ((e.ChangeType != WatcherChangeTypes.Changed) ||
					fileInfo.Exists)
				{
					if (fileInfo.Attributes.HasFlag(FileAttributes.Directory))
					{
						// A directory path reloads that folder, and a file is loaded only if its
						// extension matches the template extension, ignoring case.
						LoadFolder(fileInfo.FullName);
					}
					else if (Path.GetExtension(fileInfo.FullName)
									.Equals(TemplateHelper.TemplateFileExtension,
											StringComparison.OrdinalIgnoreCase))
					{
						// Wait a little while to make sure its done writing
						fileInfo.WaitUntilFileUnlocked(5000);
						LoadTemplate(fileInfo);
					}
				}
			}
			catch (Exception ex)
			{
				// Failures are logged, so one bad path does not stop the rest of the batch.
				_log.InfoException("Failed to update the Template Library.", ex);
			}
			finally
			{
				if (lockTaken)
					Monitor.Exit(planUpdateLock);
			}
		}

		private void HandleDeleted(FileSystemEventArgs e)
		{
			lock (LockForCollections)
			{
				try
				{
					// Both lookups run before branching, and a matching folder takes precedence
					// over a template.
					var folder = FindFolder(e.FullPath);
					TemplateFolder parentFolder = this;
					// parentFolder starts at the library itself and is passed by ref, so the
					// lookup can hand back the folder the template is then removed from.
					Template template = FindTemplate(e.FullPath, ref parentFolder);
					if (folder != null)
					{
						// Remove folder from Folder.
						folder.ParentFolder.Folders.Remove(folder);
					}
					else if (template != null)
					{
						parentFolder.Templates.Remove(template);
					}
				}
				catch (Exception ex)
				{
					_log.InfoException("Failed to update the Template Library.", ex);
				}
			}
		}

		private void HandlRenamed(RenamedEventArgs e)
		{
			bool lockTaken = false;
			var planUpdateLock = LockForCollections;
			try
			{
				Monitor.Enter(planUpdateLock, ref lockTaken);

				// The lookup uses the old path, because the tree still holds the name from before
				// the rename.
				var folder = FindFolder(e.OldFullPath);
				TemplateFolder parentFolder = this;
				var template = FindTemplate(e.OldFullPath, ref parentFolder);
				if (folder != null)
				{
					var newInfo = new DirectoryInfo(e.FullPath);
					folder.Rename(newInfo.Name);
				}
				else if (template != null)
				{
					// e.Name is relative to the watched root, so "Sub\Foo" plus the template
					// extension becomes the name "Foo".
					template.Name = Path.GetFileNameWithoutExtension(e.Name);
				}
			}
			catch (Exception ex)
			{
				_log.InfoException("Failed to update the Template Library.", ex);
			}
			finally
			{
				if (lockTaken)
					Monitor.Exit(planUpdateLock);
			}
		}
	}
}
