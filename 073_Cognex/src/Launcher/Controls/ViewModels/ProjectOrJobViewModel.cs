/*
 * Wraps a device file for display, exposing its name, time stamp, path and parent directory, plus
 * two flags marking it as the startup or current project. Update swaps in a newer file record only
 * when its path matches the held one, raises change notifications and can recompute the flags;
 * UpdateState recomputes only the flags. Every path comparison upper-cases both sides with the
 * invariant culture, so "C:\Jobs\A.job" and "c:\jobs\a.JOB" match.
 */
using Cognex.Launcher.Sdk.InSightController;
using Cognex.Mvvm;
using System;
using System.Runtime.CompilerServices;

namespace Cognex.Launcher.Controls.ViewModels
{
    public class ProjectOrJobViewModel : BaseViewModel
    {
        /// <summary>
        /// Only Update replaces this, and only with a file of the same path, so Path stays fixed
        /// apart from letter case.
        /// </summary>
        private DeviceFile _file;
        private bool _isStartupProject;
        private bool _isCurrentProject;

        public ProjectOrJobViewModel(DeviceFile file, bool isStartupProject, bool isCurrentProject)
        {
            _file = file;
            _isStartupProject = isStartupProject;
            _isCurrentProject = isCurrentProject;
        }

        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _file.BaseName; }
        }
        public DateTime TimeStamp
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _file.LastWriteTime; }
        }
        public string Path
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _file.Path; }
        }
        /// <summary>
        /// Reads the parent of whichever file record Update stored last.
        /// </summary>
        public string ParentDirectory
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _file.Parent.Path; }
        }
        public bool IsStartupProject
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _isStartupProject; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetFieldExplicit(ref _isStartupProject, value, ""); }
        }
        public bool IsCurrentProject
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _isCurrentProject; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetFieldExplicit(ref _isCurrentProject, value, ""); }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Update(DeviceFile file, string startupPath = null, string currentPath = null)
        {
            if (file.Path.ToUpperInvariant() != _file.Path.ToUpperInvariant())
            {
                return false;
            }

            _file = file;
            FirePropertyChangedExplicit("Controls.ViewModels.ProjectOrJobViewModel.FilePath");
            FirePropertyChangedExplicit("Controls.ViewModels.ProjectOrJobViewModel.FileName");
            FirePropertyChangedExplicit("Controls.ViewModels.ProjectOrJobViewModel.FileTime");
            // A null argument leaves the flag as it was. For example, startupPath "C:\A.JOB"
            // against file path "c:\a.job" sets IsStartupProject true.
            if (startupPath != null)
            {
                IsStartupProject = _file.Path.ToUpperInvariant() == startupPath.ToUpperInvariant();
            }

            if (currentPath != null)
            {
                IsCurrentProject = _file.Path.ToUpperInvariant() == currentPath.ToUpperInvariant();
            }

            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateState(string startupPath = null, string currentPath = null)
        {
            if(startupPath != null)
            {
                IsStartupProject = _file.Path.ToUpperInvariant() == startupPath.ToUpperInvariant();
            }

            if(currentPath != null)
            {
                IsCurrentProject = _file.Path.ToUpperInvariant() == currentPath.ToUpperInvariant();
            }
        }
    }
}
