using System;
using System.IO;
using System.Linq;
using System.Net;
using Cognex.Launcher.Sdk.InSightController;

namespace Cognex.Launcher.Sdk.InSightController
{
    /// <summary>
    /// Describes the startup state of an InSight vision system
    /// </summary>
    public class InSightControllerStartupState : InSightController
    {
        /// <summary>
        /// Property that determines if we should run in run mode
        /// </summary>
        public bool AutomaticallyStartInRunMode { get; set; }

        /// <summary>
        /// Path to the file that starts up in run mode
        /// </summary>
        public string StartupProject { get; set; }
     
        /// <summary>
        /// Property that determines if we support a startup remote project
        /// </summary>
        public bool SupportsStartupRemoteProject { get; set; }
        
        /// <summary>
        /// Property that indicates we support validating the startup state
        /// </summary>
        public bool SupportsValidate { get; set; }

        /// <summary>
        /// Property that indicates our project is remote
        /// </summary>
        public bool IsRemoteProject { get; set; }

        /// <summary>
        /// Credentials used to access the remote project
        /// </summary>
        public NetworkCredential RemoteProjectServerCredential { get; set; }

        /// <summary>
        /// Shows the error that has occurred in trying to apply the startup state
        /// </summary>
        public InSightControllerStartupSettingsValidation ValidationError { get; set; }

        /// <summary>
        /// Checks whether this startup state differs from another one
        /// </summary>
        /// <param name="compare"></param>
        /// <returns></returns>
        public bool IsDifferent(InSightControllerStartupState compare)
        {
            // Any single differing field makes the states count as different; the first mismatch
            // found is returned.
            if (IsRemoteProject != compare.IsRemoteProject)
            {
                return true;
            }

            // A null credential is treated the same as one with an empty user name, so clearing
            // the credential and blanking it compare equal.
            if ((RemoteProjectServerCredential?.UserName ?? string.Empty) != (compare.RemoteProjectServerCredential?.UserName ?? string.Empty))
            {
                return true;
            }

            // The password is compared in plain text, in the same way and with the same null
            // handling as the user name.
            if ((RemoteProjectServerCredential?.Password ?? string.Empty) != (compare.RemoteProjectServerCredential?.Password ?? string.Empty))
            {
                return true;
            }

            // Compared with ordinal, case-sensitive string equality, so paths that differ only in
            // letter case count as different.
            if (StartupProject != compare.StartupProject)
            {
                return true;
            }
            else if (AutomaticallyStartInRunMode != compare.AutomaticallyStartInRunMode)
            {
                return true;
            }
            // SupportsStartupRemoteProject, SupportsValidate and ValidationError are not compared,
            // so a change in them alone is not reported.
            return false;
        }

        /// <summary>
        /// Copy this instance.
        /// </summary>
        /// <returns></returns>
        public override InSightController Copy()
        {
            InSightControllerStartupState copyCamera = new InSightControllerStartupState();
            this.CopyTo(copyCamera);

            return copyCamera;
        }

        internal void CopyTo(InSightControllerStartupState copyTo)
        {
            copyTo.AutomaticallyStartInRunMode = this.AutomaticallyStartInRunMode;
            copyTo.StartupProject = this.StartupProject;
            copyTo.IsRemoteProject = this.IsRemoteProject;
            // The NetworkCredential reference is shared, so changing its user name or password on
            // the copy also changes this instance.
            copyTo.RemoteProjectServerCredential = this.RemoteProjectServerCredential;
            copyTo.SupportsStartupRemoteProject = this.SupportsStartupRemoteProject;
            // SupportsValidate is copied so the copy keeps the same validation support.
            copyTo.SupportsValidate = this.SupportsValidate;
            copyTo.ValidationError = this.ValidationError;
            base.CopyTo(copyTo);
        }
    }
}
