/*
 * Abstract base for project view models that holds a project path, a file to load, a profile and
 * an enabled flag as bindable properties, and lets subclasses ask for Designer to be started. A
 * subclass calls StartDesignerProject with the values it wants; that builds the event data and
 * passes it to OnStartDesignerRequested, which raises StartDesignerRequested to any subscribers.
 */
using Cognex.Designer.Launcher.Controls.Helpers;
using System;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.Launcher.Controls.ViewModel
{
    public abstract class BaseProjectsViewModel : LauncherViewViewModel
    {
        #region Fields

        private string _cdpToLoad;

        private bool _isEnabled;

        private string _projectPath;

        private string _profile;

        #endregion

        #region Properties

        public string ProjectPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _projectPath; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _projectPath = value;
                // This is raised on every assignment with no check that the value changed, so
                // setting the same path again still notifies bindings.
                OnPropertyChanged("ProjectPath");
            }
        }

        public string CdpToLoad
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _cdpToLoad; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _cdpToLoad = value;
                OnPropertyChanged("CdpToLoad");
            }
        }

        public string Profile
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _profile; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _profile = value;
                OnPropertyChanged("Profile");
            }
        }

        public bool IsEnabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _isEnabled; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _isEnabled = value;
                OnPropertyChanged("IsEnabled");
            }
        }

        #endregion

        /// <summary>
        /// Only raised through OnStartDesignerRequested; with no subscribers, a start request is
        /// dropped without error.
        /// </summary>
        public event EventHandler<StartDesignerProjectRequestEventArgs> StartDesignerRequested;

        /// <summary>Run process command Executed raises <see cref="StartDesignerRequested"/> event with all information required to launch Designer.</summary>
        /// <param name="e">The <see cref="StartDesignerProjectRequestEventArgs"/> data to launch Designer.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnStartDesignerRequested(StartDesignerProjectRequestEventArgs e)
        {
            // Copying the delegate first means a subscriber removed on another thread after the
            // null test cannot make the call below throw.
            var updateHandler = StartDesignerRequested;

            if (updateHandler != null)
            {
                updateHandler(this, e);
            }
        }

        /// <summary>This method raises StartDesignerRequested event for the current instance.</summary>
        /// <param name="projectPath">The project path.</param>
        /// <param name="cdpToLoad">The cdp to load.</param>
        /// <param name="profile">The profile.</param>
        /// <param name="enableEditProjectPlugin">if set to <c>true</c> [enable edit project plugin].</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void StartDesignerProject(string projectPath, string cdpToLoad = null, string profile = null, bool enableEditProjectPlugin = false)
        {
            // Uses the arguments passed in, not the ProjectPath, CdpToLoad or Profile properties;
            // when they are omitted, cdpToLoad and profile go out as null and
            // enableEditProjectPlugin as false.
            this.OnStartDesignerRequested(new StartDesignerProjectRequestEventArgs(projectPath, cdpToLoad, profile, enableEditProjectPlugin));
        }
    }
}
