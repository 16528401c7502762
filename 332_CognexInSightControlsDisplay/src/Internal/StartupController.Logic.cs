/*
 * Loads a sensor's startup settings and job list into an IStartupSettingsView, and writes the
 * view's choices back into those settings on closing. Assigning InSight reads the sensor's
 * settings and starts InitializeView. InitializeView fetches jobs asynchronously, replaces the
 * view's list only when the set of job paths differs from the cached one, and then restores a
 * selection. OnClosing sets a flag that stops a still-running fetch from touching the view
 * afterward.
 */
using System;
using System.Linq;
using Cognex.Extensions;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.Controls.Display.Internal
{
    public class StartupController
    {
        private readonly IStartupSettingsView mView;

        private SolmetorSettings mSettings;

        private SolmetorInSight mInSight;
        private bool mCancellationPending;

        /// <summary>
        /// Full paths of the job list last pushed to the view; starting empty means the first
        /// non-empty fetch always counts as a change.
        /// </summary>
        private string[] mJobCache = {};

        public StartupController(IStartupSettingsView view)
        {
            mView = view;
        }

        public SolmetorSettings Settings
        {
            get { return mSettings; }
        }

        public SolmetorInSight InSight
        {
            get { return mInSight; }
            set
            {
                mInSight = value;
                mSettings = null;

                if (mInSight != null)
                {
                    mSettings = mInSight.Sensor.GetSettings();
                }

                InitializeView();
            }
        }

        private static StartupJobSource GetStartupJobSource(SolmetorJobServerSettings settings)
        {
            return ((settings != null) && settings.Enabled) ? StartupJobSource.JobServer : StartupJobSource.Sensor;
        }

        /// <summary>
        /// Searches nodes and everything flattened through their Nodes for the first full path
        /// equal to fullpath ignoring case; null if none matches.
        /// </summary>
        private static StartupJobNode FindJob(StartupJobNode[] nodes, string fullpath)
        {
            return nodes.Flatten(n => n.Nodes)
                        .FirstOrDefault(
                            n => string.Equals(n.FullPath, fullpath, StringComparison.OrdinalIgnoreCase));
        }

        private async void InitializeView()
        {
            bool jobListEnabled = false;
            bool nodesChanged = false;

            if (mSettings != null)
            {
                mView.Source = GetStartupJobSource(mSettings.JobServerSettings);
                mView.Online = mSettings.StartupOnline;
            }

            mView.IsLoading = true;

            StartupJobNode[] nodes = null;

            if (mInSight != null)
            {
                try
                {
                    nodes = await StartupJobProvider.FetchJobsAsync(mInSight);

                    if (mCancellationPending)
                    {
                        return;
                    }
                    
                    var paths = new string[0];

                    if (nodes != null)
                    {
                        paths = nodes.Flatten(n => n.Nodes)
                                     .Select(n => n.FullPath)
                                     .ToArray();
                    }

                    // Calculate the paths missing from the current view
                    var missing = paths.Except(mJobCache);
                    var extra = mJobCache.Except(paths);

                    // Example: a cache of {a, b} and a fetch of {a, c} give missing {c} and extra
                    // {b}, so the list is replaced; a fetch of {b, a} gives neither, so the tree
                    // and its selection stay. A null list always counts as changed.
                    if ((nodes == null) || missing.Any() || extra.Any())
                    {
                        nodesChanged = true;

                        mView.SetJobList(nodes);
                        mJobCache = paths;
                    }

                    jobListEnabled = true;
                }

                catch (Exception ex)
                {
                    // A failure after closing is dropped silently; otherwise the error is shown
                    // and the job list stays disabled.
                    if (mCancellationPending)
                    {
                        return;
                    }

                    SolmetorAction.ShowError(ex);

                    jobListEnabled = false;
                }
            }

            if (mCancellationPending)
            {
                return;
            }

            mView.JobListEnabled = jobListEnabled;

            StartupJobNode job = null;

            // If we have a startup job, attempt to find it in the job list
            if (mSettings != null)
            {
                if (nodesChanged && nodes != null)
                {
                    job = FindJob(nodes, mSettings.StartupJob);
                }
            }

            // If the job list changed then check for the current job
            StartupJobNode current = mView.CurrentJob;

            // After a rebuild, the view's selection still refers to an object from the old list,
            // so it is looked up again by path; if found, it overrides the saved startup job and
            // keeps the user's choice.
            if (nodesChanged && (current != null) && (nodes != null))
            {
                var fullpath = current.FullPath;

                // Remember the current "job" does not refer to the contained in the current job list
                // Attempt to map the job from the updated job list
                current = FindJob(nodes, fullpath);

                if (current != null)
                {
                    job = current;
                }
            }

            // An unchanged list keeps the current selection. A rebuilt or missing list uses job,
            // which is null when nothing matched, no sensor is set or the fetch failed, and a null
            // job unchecks load-job.
            mView.CurrentJob = (nodesChanged || (nodes == null)) ? job : current;
            mView.IsLoading = false;
        }

        public void OnClosing(bool acceptChanges)
        {
            mCancellationPending = true;

            if (acceptChanges && (mSettings != null))
            {
                mSettings.StartupOnline = mView.Online;

                if (mView.JobListEnabled)
                {
                    var job = mView.CurrentJob;
                    // With no job chosen, or load-job unchecked (CurrentJob then returns null),
                    // the literal "\0" is stored instead of a path; a list that failed to load
                    // leaves StartupJob as it was.
                    mSettings.StartupJob = (job == null) ? "\0" : job.FullPath;
                }
            }
        }
    }
}
