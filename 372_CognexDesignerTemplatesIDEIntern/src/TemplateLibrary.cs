/*
 * Keeps an in-memory template folder tree in step with a directory on disk. The constructor starts
 * a FileSystemWatcher over the whole subtree. Its created, changed, deleted and renamed events are
 * merged into one stream and collected into batches every EventDelay milliseconds. Each event of a
 * batch goes, in list order, to one of three handlers. Every handler takes LockForCollections
 * before touching the Folders or Templates collections, and logs any exception instead of
 * rethrowing it.
 */
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.Utils.IO;
using Cognex.Diagnostics.Logging;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reactive.Linq;

namespace Cognex.Designer.Templates.IDE.Internal
{
  internal class TemplateLibrary: TemplateFolder
  {
    #region Construction / Destruction

    public TemplateLibrary(string folder) : base(folder, null)
    {
      // The check runs only after the base constructor has already received the folder value.
      if(string.IsNullOrWhiteSpace(folder))
      {
        throw new ArgumentNullException(nameof(folder));
      }

      // Watching starts as soon as the library is constructed, and runs until StopMonitorFolder is
      // called.
      MonitorFolder();
    }

    #endregion Construction / Destruction

    #region Internal

    internal void StopMonitorFolder()
    {
      // The subscription is disposed before the watcher is cleared. Disposing it runs the
      // remove-handler lambdas, which only detach while m_watcher is still non-null.
      if(m_dependency != null)
      {
        m_dependency.Dispose();
        m_dependency = null;
      }
      if(m_watcher != null)
      {
        // Raising is switched off before disposal so no further events reach the handlers.
        m_watcher.EnableRaisingEvents = false;
        m_watcher.Dispose();
        m_watcher = null;
      }
    }

    #endregion Internal

    #region Private

    private void MonitorFolder()
    {
      // Stopping first lets MonitorFolder be called again without leaving an older watcher or
      // subscription running.
      StopMonitorFolder();
      
      m_watcher = new FileSystemWatcher(Directory.FullName);
      m_watcher.IncludeSubdirectories = true;
      // LastWrite is what produces Changed events when an existing file's content is saved.
      m_watcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.LastWrite;

      // create event observers
      var created = Observable.FromEventPattern<FileSystemEventHandler, FileSystemEventArgs>(
          h => m_watcher.Created += h,
          h =>
          {
            // This guard skips detaching once StopMonitorFolder has already set m_watcher to null.
            if(m_watcher != null)
            {
              m_watcher.Created -= h;
            }
          });
      var changed = Observable.FromEventPattern<FileSystemEventHandler, FileSystemEventArgs>(
          h => m_watcher.Changed += h,
          h =>
          {
            if(m_watcher != null)
            {
              m_watcher.Changed -= h;
            }
          });
      var deleted = Observable.FromEventPattern<FileSystemEventHandler, FileSystemEventArgs>(
          h => m_watcher.Deleted += h,
          h =>
          {
            if(m_watcher != null)
            {
              m_watcher.Deleted -= h;
            }
          });
      // Renamed events have a different signature so make it compatible
      var renamed = Observable.FromEventPattern<RenamedEventHandler, FileSystemEventArgs>(
          h => m_watcher.Renamed += h,
          h =>
          {
            if(m_watcher != null)
            {
              m_watcher.Renamed -= h;
            }
          });

      // Events for a folder may get triggered multiple times in a very short time. To get around this the events are
      // collected as they occur (using the Buffer() function below) and then handled together
      m_dependency = Observable.Merge(created, changed, deleted, renamed)
                               .Buffer(TimeSpan.FromMilliseconds(EventDelay))
                               .Subscribe(l =>
                                          {
                                            // Buffer emits a list at the end of every period even
                                            // when nothing happened, so idle periods produce empty
                                            // lists.
                                            if(l.Count == 0)
                                            {
                                              return;
                                            }

                                            var args = l.Select(p => p.EventArgs);
                                            foreach(var e in args)
                                            {
                                              if(e.ChangeType == WatcherChangeTypes.Renamed)
                                              {
                                                FileSystemOnRenamed((RenamedEventArgs) e);
                                              }
                                              else if(e.ChangeType == WatcherChangeTypes.Deleted)
                                              {
                                                FileSystemOnDeleted(e);
                                              }
                                              else
                                              {
                                                // Created and Changed events both end up here.
                                                FileSystemOnCreateOrChanged(e);
                                              }
                                            }
                                          });

      m_watcher.EnableRaisingEvents = true;
    }

    private void FileSystemOnCreateOrChanged(FileSystemEventArgs e)
    {
      lock(LockForCollections)
      {
        try
        {
          var fileInfo = new FileInfo(e.FullPath);
          // A Changed event for a path that no longer exists is ignored. The Deleted event for
          // that path is handled separately.
          if(e.ChangeType == WatcherChangeTypes.Changed && !fileInfo.Exists)
          {
            return;
          }

          // check the type of this item
          if(fileInfo.Attributes.HasFlag(FileAttributes.Directory))
          {
            // a folder was added or changed, just load it all
            var folder = new DirectoryInfo(fileInfo.FullName);
            // Any folder event reloads that folder as a whole rather than applying the single
            // change.
            LoadFolder(folder.FullName);
          }
          else if(Path.GetExtension(fileInfo.FullName).Equals(TemplateFile.TemplateFileExtension, StringComparison.OrdinalIgnoreCase))
          {
            // The wait happens while LockForCollections is held, so the other handlers block for
            // as long as it lasts.
            FileHelper.WaitUntilFileUnlocked(fileInfo, 5000);
            LoadTemplate(fileInfo);
          }
        }
        catch(Exception exception)
        {
          m_log.InfoException("FileSystemOnCreateOrChanged", exception);
        }
      }
    }

    private void FileSystemOnDeleted(FileSystemEventArgs e)
    {
      lock(LockForCollections)
      {
        try
        {
          // check if this was a directory not containing any templates
          var folder = FindFolder(e.FullPath);
          TemplateFolder templateFolder = this;
          // templateFolder starts at the library root and is set by reference to the folder that
          // holds the found template.
          var template = FindTemplate(e.FullPath, ref templateFolder);
          // A folder match takes precedence. The template is only removed when no folder matched
          // the path.
          if(folder != null)
          {
            folder.ParentFolder.Folders.Remove(folder);
            return;
          }
          if(template != null)
          {
            templateFolder.Templates.Remove(template);
          }
        }
        catch(Exception exception)
        {
          m_log.InfoException(nameof(FileSystemOnDeleted), exception);
        }
      }
    }

    private void FileSystemOnRenamed(RenamedEventArgs e)
    {
      lock(LockForCollections)
      {
        try
        {
          // did the user rename a folder or a template
          var folder = FindFolder(e.OldFullPath);
          TemplateFolder templateFolder = this;
          var template = FindTemplate(e.OldFullPath, ref templateFolder);
          if(folder != null)
          {
            // Only the last segment of the new path is passed, as the folder's new name.
            folder.Rename(new DirectoryInfo(e.FullPath).Name);
            return;
          }
          if(template != null)
          {
            // need to rename template in memory
            template.Name = Path.GetFileNameWithoutExtension(e.Name);
          }
        }
        catch(Exception ex)
        {
          m_log.InfoException(nameof(FileSystemOnRenamed), ex);
        }
      }
    }

    #endregion Private

    #region Data

    /// <summary>
    /// Batch window in milliseconds. Events arriving within one 300 ms window are handled together.
    /// </summary>
    internal const int EventDelay = 300;

    private FileSystemWatcher m_watcher;
    private readonly ILogger m_log = LogManager.GetLogger(typeof(TemplateLibrary));
    /// <summary>
    /// Holds the batched event subscription, which StopMonitorFolder disposes.
    /// </summary>
    private IDisposable m_dependency;

    #endregion Data
  }
}
