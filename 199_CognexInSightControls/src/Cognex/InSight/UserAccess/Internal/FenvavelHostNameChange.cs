namespace Cognex.InSight.UserAccess.Internal
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    using Cognex.Explorer;
    using Controls.Internal;
    using Controls.UserAccess;
    using Controls.Resources;
    using Sensor;

    /// <summary>
    /// Helper class that encapsulates authorizing and persisting CVC hostname change.
    /// </summary>
    public class FenvavelHostNameChange
    {
        #region Member Variables
        /// <summary>
        /// Set on each AuthorizeChange call and read by CompleteChange, so CompleteChange persists
        /// whatever name was last authorized.
        /// </summary>
        private string mNewName;
        private readonly string mOriginalName;
        private readonly string mPhysicalId;
        /// <summary>
        /// True only after a FENVAVEL-mode authorization passed every directory check; CompleteChange
        /// does nothing while this is false.
        /// </summary>
        private bool mFenvavelChangeNameRequired;
        private ISolmetorFenvavelDeviceDirectoryController mDevicesCtrl;
        private InSightProxy mExistingInSight;
        private readonly Form mParentView;
        private readonly string mUserName;
        private readonly string mPassword;
        private readonly bool mFenvavelMode;
        private readonly Uri mServer;
        /// <summary>
        /// Once set, later AuthorizeChange calls skip both the confirmation prompt and the login
        /// and reuse mDevicesCtrl from the first successful login.
        /// </summary>
        private bool mHasAuthority;
        #endregion
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="FenvavelHostNameChange"/> class.
        /// </summary>
        /// <param name="parentView">The parent view.</param>
        /// <param name="userName">Name of the user.</param>
        /// <param name="password">The password.</param>
        /// <param name="device">A SOLMETOR device to change the name of</param>
        /// <param name="settings">The SOLMETOR device's advanced settings</param>
        public FenvavelHostNameChange(Form parentView, string userName, string password, SolmetorSensor device, SolmetorAdvancedCapabilities settings)
        {
            mParentView = parentView;
            mUserName = userName;
            mPassword = password;
            mFenvavelMode = settings.FenvavelMode;
            mPhysicalId = device.GetFenvavelPhysicalId();
            mServer = settings.FenvavelServer;
            mOriginalName = device.HostName;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FenvavelHostNameChange"/> class.
        /// </summary>
        /// <param name="parentView">The parent view.</param>
        /// <param name="userName">Name of the user.</param>
        /// <param name="password">The password.</param>
        /// <param name="device">A SOLMETOR device to change the name of</param>
        public FenvavelHostNameChange(Form parentView, string userName, string password, ISolmetorDevice device)
        {
            mParentView = parentView;
            mUserName = userName;
            mPassword = password;
            mOriginalName = device.Name;

            // When the device has no FENVAVEL status or is not configured for FENVAVEL, mFenvavelMode stays
            // false, mPhysicalId and mServer stay null, and every rename is authorized without
            // contacting the server.
            ISolmetorFenvavelDeviceStatus cvcStatus = device.GetFenvavelStatus(false);
            if ((cvcStatus != null) && cvcStatus.ConfiguredForFenvavel)
            {
                mFenvavelMode = cvcStatus.ConfiguredForFenvavel;
                mPhysicalId = device.GetFenvavelPhysicalId();
                mServer = cvcStatus.FenvavelServer;
            }
        }

        #endregion Constructors

        /// <summary>
        /// Called to encapsulate the authorioty to change a CVC device's hostname.
        /// </summary>
        /// <param name="newName">The name.</param>
        /// <returns><c>true</c> if the change is authorized; <c>false</c> otherwise</returns>
        public bool AuthorizeChange(string newName)
        {
            mNewName = newName;
            mFenvavelChangeNameRequired = false;
            // The comparison is ordinal and case-sensitive, so a case-only rename still goes
            // through the directory checks, where the name match is case-insensitive.
            if (mNewName == mOriginalName)
            {
                // return true since name isn't really changed and no authority is required or needed to persist anything
                mFenvavelChangeNameRequired = false;
                return true;
            }

            if (mFenvavelMode)
            {
                // The short-circuit means the warning dialog is shown only until the first
                // successful login.
                if (mHasAuthority || (SolmetorMessageBox.Show(
                    mParentView,
                    EditControls.FenvavelNameChangeAuthorize,
                    EditControls.Confirm,
                    SolmetorMessageBoxButtons.YesNo,
                    SolmetorMessageBoxIcons.Warning) == SolmetorDialogResult.Yes))
                {
                    List<InSightProxy> sensors;
                    try
                    {
                        // mDevicesCtrl is assigned only on this path, so it is non-null whenever
                        // mHasAuthority is true.
                        if (!mHasAuthority)
                        {
                            var ctrl = SolmetorUserAccessFactory.GetController(mServer);
                            // A failed or cancelled login returns false without setting
                            // mHasAuthority, so the next attempt prompts again.
                            if (!CognexNetworkServerLoginProvider.AttemptToLogin(
                                mUserName,
                                mPassword,
                                ctrl,
                                "NETWORKSERVER.MANAGE", mParentView, false))
                            {
                                return false;
                            }

                            mDevicesCtrl = ctrl.GetDeviceDirectoryController();
                            mHasAuthority = true;
                        }

                        // The directory list is fetched again on every call, so duplicate-name
                        // checks see names saved by earlier changes.
                        sensors = mDevicesCtrl.GetInSights();
                    }
                    catch
                    {
                        // Any exception from the factory, the login or the directory query is
                        // reported as the server not being found.
                        SolmetorMessageBox.Show(EditControls.CognexNetworkServerNotFound, EditControls.Error, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
                        return false;
                    }

                    // find our entry in the directory server using our physical id
                    mExistingInSight = sensors.Find(d => string.Compare(d.PhysicalID, mPhysicalId, true) == 0);

                    // if our sensor wasn't found, then we haven't been authorized to access it
                    if (mExistingInSight == null)
                    {
                        // Physical IDs are compared case-insensitively; a device the logged-in
                        // user cannot see in the directory cannot be renamed.
                        SolmetorMessageBox.Show(
                            EditControls.FenvavelNameChangeNoNameAvailable,
                            EditControls.Error,
                            SolmetorMessageBoxButtons.OK,
                            SolmetorMessageBoxIcons.Error);
                        return false;
                    }

                    // see if the new name already exists in the directory service
                    if (sensors.Exists(d => string.Compare(d.Name, mNewName, true) == 0))
                    {
                        // if the new name exists on a different sensor, we reject the change
                        if (sensors.Exists(d => string.Compare(d.Name, mNewName, true) == 0 && string.Compare(d.PhysicalID, mPhysicalId, true) != 0))
                        {
                            // A name held only by this same sensor passes, so re-applying the
                            // sensor's directory name is allowed; any other sensor holding it, in
                            // any letter case, rejects the change.
                            SolmetorMessageBox.Show(
                                EditControls.FenvavelNameUsedByDifferentSensor,
                                EditControls.Error,
                                SolmetorMessageBoxButtons.OK,
                                SolmetorMessageBoxIcons.Error);
                            return false;
                        }
                    }

                    // mark that we need to update the name
                    mFenvavelChangeNameRequired = true;
                }
                else
                {
                    // Declining the confirmation leaves mFenvavelChangeNameRequired false.
                    return false;
                }
            }

            // Outside FENVAVEL mode every new name is accepted and nothing is sent to the server.
            return true;
        }

        /// <summary>
        /// Called to complete the FENVAVEL name change.
        /// </summary>
        /// <exception cref="System.ArgumentNullException">mNewName</exception>
        public void CompleteChange()
        {
            if (mFenvavelChangeNameRequired)
            {
                // An empty or null name is rejected only here, after authorization has already
                // passed.
                if (string.IsNullOrEmpty(mNewName))
                {
                    throw new ArgumentNullException();
                }

                try
                {
                    // The name is changed on the cached directory entry before the update call, so
                    // if the call fails the local entry still holds the new name.
                    mExistingInSight.Name = mNewName;
                    mDevicesCtrl.AddUpdateInSight(new List<InSightProxy>() { mExistingInSight });
                }
                catch (System.ServiceModel.EndpointNotFoundException)
                {
                    // Only an unreachable endpoint is reported here; other service faults
                    // propagate to the caller.
                    SolmetorMessageBox.Show(
                        EditControls.CognexNetworkServerNotFound,
                        EditControls.Error,
                        SolmetorMessageBoxButtons.OK,
                        SolmetorMessageBoxIcons.Error);
                }
            }
        }
    }
}
