/*
 * Connects an IImageBufferView to a sensor's image-buffer system configuration, which it reads and
 * writes by sending GetSystemConfig and SetSystemConfig commands through the internal EV message
 * handler. Each config value is fetched on first use and then cached. Assigning InSight refreshes
 * the view. Edits reported through NumberOfImageBuffersChanged only update the cached startup
 * count, and nothing reaches the sensor until ApplyChanges is called.
 */
using System;
using System.Globalization;

using Cognex.InSight.UserAccess;

namespace Cognex.InSight.Controls.Display.Internal {

    class ImageBufferController {
        private readonly IImageBufferView mView;
        /// <summary>
        /// Set while UpdateControls writes to the view, so that change notifications raised by
        /// those writes are not taken for user edits.
        /// </summary>
        private bool mUpdatingControls;
        private bool mModified;
        /// <summary>
        /// These caches use int.MaxValue to mean "not yet read", so each value is queried once and
        /// then reused.
        /// </summary>
        private int mMinImageBuffers = int.MaxValue;
        private int mMaxImageBuffers = int.MaxValue;
        private int mDefaultImageBuffers = int.MaxValue;
        private int mCurrentImageBuffers = int.MaxValue;
        private int mStartupImageBuffers = int.MaxValue;

        private Cognex.InSight.SolmetorInSight mInSight;

        public ImageBufferController(IImageBufferView view) {
            mView = view;
        }

        public Cognex.InSight.SolmetorInSight InSight {
            get {
                return mInSight;
            }
            set {
                mInSight = value;
                UpdateControls();
            }
        }

        public bool Modified {
            get {
                return mModified;
            }
        }

        public void ApplyChanges() {
            if (InSight == null) {
                return;
            }
            var count = StartupImageBuffers;
            // For example, with a default of 4 and a chosen count of 4, this sends
            // SetSystemConfig("StartupImageBuffers", 0, 1). The StartupImageBuffers getter maps a
            // stored 0 back to the default. Exceptions from reading the config are not caught
            // here.
            if (count == DefaultImageBuffers) {
                count = 0; // this is what we are trying the reset to default... 
            }
            SetSystemConfigValue("StartupImageBuffers", count);
        }

        private int GetSystemConfigValue(string name) {
            string cmd = string.Format("GetSystemConfig(\"{0}\")", name);
            var response = InSight.GetInternalIsp().EvMessageHandler.SendEvCommandAndGetResponse(cmd);
            // A null or empty reply throws ApplicationException, and a non-numeric reply makes
            // int.Parse throw; UpdateControls catches both.
            if (!string.IsNullOrEmpty(response)) {
                return int.Parse(response);
            } else {
                throw new ApplicationException();
            }
        }

        private void SetSystemConfigValue(string name, int value) {
            // The invariant culture keeps the number in the command text independent of the
            // machine's locale.
            string cmd = string.Format("SetSystemConfig(\"{0}\", {1}, 1)", name, value.ToString(CultureInfo.InvariantCulture));
            InSight.GetInternalIsp().EvMessageHandler.SendEvCommand(cmd);
        }

        private int MinImageBuffers {
            get {
                if (mMinImageBuffers == int.MaxValue) {
                    mMinImageBuffers = GetSystemConfigValue("MinImageBuffers");
                }
                return mMinImageBuffers;
            }
        }

        private int MaxImageBuffers {
            get {
                if (mMaxImageBuffers == int.MaxValue) {
                    mMaxImageBuffers = GetSystemConfigValue("MaxImageBuffers");
                }
                return mMaxImageBuffers;
            }
        }

        private int DefaultImageBuffers {
            get {
                if (mDefaultImageBuffers == int.MaxValue) {
                    mDefaultImageBuffers = GetSystemConfigValue("DefaultImageBuffers");
                }
                return mDefaultImageBuffers;
            }
        }

        private int CurrentImageBuffers {
            get {
                if (mCurrentImageBuffers == int.MaxValue) {
                    mCurrentImageBuffers = GetSystemConfigValue("CurrentImageBuffers");
                }
                return mCurrentImageBuffers;
            }
        }

        private int StartupImageBuffers {
            get {
                if (mStartupImageBuffers == int.MaxValue) {
                    mStartupImageBuffers = GetSystemConfigValue("StartupImageBuffers");
                    if (mStartupImageBuffers == 0) {
                        mStartupImageBuffers = DefaultImageBuffers;
                    }
                }
                return mStartupImageBuffers;
            }
            set {
                mStartupImageBuffers = value;
            }
        }

        private void UpdateControls() {
            try {
                mUpdatingControls = true;
                if (InSight == null) {
                    mView.ImageBufferEnabled = false;
                    mView.OkEnabled = false;
                } else {
                    // The permission is read before the config values, any of which may throw; the
                    // fallback branch turns editing off regardless of the permission.
                    var userCanModify = InSight.ConnectedUser.HasModifyPermission("IS.CFG");
                    try {
                        mView.ImageBufferEnabled = userCanModify;
                        mView.ImageBufferCount = StartupImageBuffers;
                        mView.MinimumImageBufferCount = MinImageBuffers;
                        mView.MaximumImageBufferCount = MaxImageBuffers;
                        // OK is offered only when the user may modify and either an edit has been
                        // made or the startup count differs from CurrentImageBuffers.
                        mView.OkEnabled = userCanModify && (mModified || StartupImageBuffers != CurrentImageBuffers);
                    } catch (Exception) {
                        // old VS doesn't implement the system config values... 
                        mView.ImageBufferCount = 3;
                        mView.ImageBufferEnabled = false;
                        mView.OkEnabled = false;
                    }
                }
            } finally {
                mUpdatingControls = false;
            }
        }

        /// <summary>
        /// Outside an update, the value replaces the cached startup count and marks the controller
        /// modified. The view is then refreshed so that OK can become enabled.
        /// </summary>
        internal void NumberOfImageBuffersChanged(int value) {
            if (mUpdatingControls) {
                return;
            }
            // don't try writing it now, cache it until the user hits OK...
            StartupImageBuffers = value;
            mModified = true;
            UpdateControls();
        }
    }
}
