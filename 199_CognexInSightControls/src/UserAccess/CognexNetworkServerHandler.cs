using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Windows.Forms;
using Cognex.Explorer;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Internal;
using Cognex.InSight.UserAccess.Internal;

namespace Cognex.InSight.Controls.UserAccess
{
    /// <summary>
    /// Class used to synchronize user custom privileges between a job file and a FENVAVEL server.
    /// </summary>
    public static class CustomPrivilegesSyncController
    {
        /// <summary>
        /// Private.
        /// </summary>
        static FuncEqualityComparer<SolmetorUserDefinedPrivilegeTag> equalityComparer = new FuncEqualityComparer<SolmetorUserDefinedPrivilegeTag>((a, b) => CustomPrivilegeIDComparison.Equals(a.UID, b.UID), a => (a.UID??"").ToLower().GetHashCode() );

        /// <summary>
        /// Synchronize job tag to fenvavel -- this call does not validate that the current user has permissions to initialize custom privileges.
        /// </summary>
        /// <param name="userAccessController">User access interface -- should already be connected to FENVAVEL.</param>
        /// <param name="ispClient">Job file access interface.</param>
        public static void SyncJobTagToFenvavel(ISolmetorUserAccessController userAccessController, SolmetorIspClient ispClient)
        {
            // Does nothing unless the user is already connected and may modify the server; no
            // login is attempted here.
            if (userAccessController.Connected && userAccessController.ConnectedUserCanModifyCognexNetworkServer)
            {

                var privilegeProvider = new SolmetorUserDefinedPrivilegeProvider(ispClient);
                ISolmetorFenvavelPrivilegeDirectoryController privilegeController = userAccessController.GetPrivilegeDirectoryController();
                SolmetorUserDefinedPrivilegeInfo privilegeInformation = SolmetorUserDefinedPrivilegeInfo.Read(privilegeProvider);

                if (privilegeController.InitializeFenvavelPrivilegesRequired(privilegeInformation.CustomPrivileges))
                {
                    // The login step is bypassed because the connection and permission were
                    // verified above.
                    InitializeFenvavelPrivileges(privilegeController, privilegeInformation, privilegeProvider, overwrite=>true);
                }
            }
        }

        /// <summary>
        /// Syncs the job tag privileges with the privileges stored in FENVAVEL, will allow user to perform a merge or overwrite to FENVAVEL if neccesary based on user preference.
        /// </summary>
        /// <param name="explorer">Access to the explorer object -- its credentials are used for the FENVAVEL login.</param>
        /// <param name="ispClient">Interface to the job file interface.</param>
        /// <param name="parentForm">Optional form that is used to display dialogs that result from the synchronization operation (i.e. login).</param>
        /// <returns>Returns information about the synchronization of job privileges with FENVAVEL.</returns>
		public static CustomPrivilegesSyncInfo SyncJobTagToFenvavel(ISolmetorExplorer explorer, SolmetorIspClient ispClient, Form parentForm)
        {
			return SyncJobTagToFenvavel(explorer.Username, explorer.Password, ispClient, parentForm, false);
		}

        /// <summary>
        /// Syncs the job tag privileges with the privileges stored in FENVAVEL, will allow user to perform a merge or overwrite to FENVAVEL if neccesary based on user preference.
        /// </summary>
        /// <param name="username">FENVAVEL username to login to FENVAVEL server.</param>
        /// <param name="password">FENVAVEL password to login to FENVAVEL server.</param>
        /// <param name="ispClient">Interface to the job file interface.</param>
        /// <param name="parentForm">Optional form that is used to display dialogs that result from the synchronization operation (i.e. login).</param>
        /// <param name="initialUserMustHaveFENVAVELAll">Determines if the synchronization operation requires the inital user have FENVAVEL ALL in order to perform the sync operation.</param>
        /// <returns>Returns information about the synchronization of job privileges with FENVAVEL.</returns>
        public static CustomPrivilegesSyncInfo SyncJobTagToFenvavel(string username, string password, SolmetorIspClient ispClient, Form parentForm, bool initialUserMustHaveFENVAVELAll = false)
        {
            var syncInfo = new CustomPrivilegesSyncInfo();
            var privilegeProvider = new SolmetorUserDefinedPrivilegeProvider(ispClient);
            SolmetorUserDefinedPrivilegeInfo privilegeInformation = SolmetorUserDefinedPrivilegeInfo.Read(privilegeProvider);

            List<SolmetorPrivilege> privileges = new List<SolmetorPrivilege>();
            // If something goes wrong with FENVAVEL login, privilege information will not be read -- will just use job privileges.
            List<SolmetorPrivilege> fenvavelPrivileges = new List<SolmetorPrivilege>();
            try
            {
                // If the server is not configured, is unreachable, or local user mode is on, the
                // job's own privileges are cached without contacting the server.
                var cdsinfo = SolmetorUserAccessFactory.CurrentFenvavelInformation(true);
                if (cdsinfo.IsNetworkServerConfigured && !SolmetorUserAccessFactory.LocalUserMode && cdsinfo.IsLdapServerUp && cdsinfo.IsControlServiceUp)
                {
                    var userAccessController = SolmetorUserAccessFactory.GetController(null);
                    bool retry = true;
                    System.Func<bool, bool> login = overwrite => CognexNetworkServerLoginProvider.AttemptToLogin(username, password, userAccessController, parentForm, overwrite);
                    // When an initial permission is required, the login happens once up front, and
                    // the later overwrite step skips its own reprompt.
                    if (initialUserMustHaveFENVAVELAll)
                    {
                        // Without the initial login, retry stays true, so the privilege controller
                        // path is always taken.
                        retry = login.Invoke(true);
                        login = overwrite => true;
                    }
                    if (retry)
                    {
                        ISolmetorFenvavelPrivilegeDirectoryController privilegeController = userAccessController.GetPrivilegeDirectoryController();
                        syncInfo.PrivilegeController = privilegeController;
                        if (privilegeController.InitializeFenvavelPrivilegesRequired(privilegeInformation.CustomPrivileges))
                        {
                            InitializeFenvavelPrivileges(privilegeController, privilegeInformation, privilegeProvider, login);
                            fenvavelPrivileges = privilegeController.GetAllUserDefinedPrivileges().Select(p => p.GetData()).ToList();
                        }
                        else
                        {
                            fenvavelPrivileges = privilegeController.GetAllUserDefinedPrivileges().Select(p => p.GetData()).ToList();
                        }
                    }
                    else
                    {
                        // This branch reads privileges using the current access instead of the
                        // privilege controller, after the required login failed.
                        using (var userAccess = SolmetorUserAccessFactory.GetAccess(null, false))
                        {
                            fenvavelPrivileges = userAccess.GetAllUserDefinedPrivileges().Select(p => p.GetData()).ToList();
                        }
                    }
                }
                else if (cdsinfo.IsNetworkServerConfigured)
                {
                    if (!cdsinfo.IsLdapServerUp || !cdsinfo.IsControlServiceUp)
                    {
                        if (privilegeInformation.CustomPrivileges.Count > 0)
                            SolmetorMessageBox.Show(string.Format(Resources.EditControls.CognexNetworkServerUnableToSynchronizePrivileges, Resources.EditControls.CognexNetworkServerUnableToSynchronizePrivilegesNotFound), Resources.EditControls.CognexNetworkServerUnableToSynchronizePrivilegesCaption,
                                SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
                    }
                }

                // We're going to add custom privileges from the job to FENVAVEL, and add privileges from FENVAVEL to the job if they aren't there.
                // We do this because we're going to Cache the custom privileges in CustomPrivilegesCache, that way we can easily check for privileges that no 
                // longer exist in FENVAVEL or have changed names -- by caching all custom privileges we prevent losing job tags when we save the job.
                privileges.AddRange(privilegeInformation.CustomPrivileges);
                // Server privileges that are not already in the job are appended after the job's
                // own privileges, which keeps job tags first. Except also removes duplicates using
                // SolmetorPrivilege's own equality.
                privileges.AddRange(fenvavelPrivileges.Except(privileges));
            }
            catch (SolmetorFenvavelLoginException exception)
            {
                SolmetorMessageBox.Show(exception.AuthenticationResult.ExceptionMessage, Resources.EditControls.Error, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
            }
            // The cache is always replaced, even after a login exception; in that case it receives
            // only what was merged before the failure, which may be nothing.
            CustomPrivilegesCache.Privileges = privileges;
            syncInfo.PrivilegeInfo = privilegeInformation;
            syncInfo.PrivilegeProvider = privilegeProvider;
            return syncInfo;
        }

        /// <summary>
        /// Private.
        /// </summary>
        private static void InitializeFenvavelPrivileges(ISolmetorFenvavelPrivilegeDirectoryController privilegeController, SolmetorUserDefinedPrivilegeInfo info, SolmetorUserDefinedPrivilegeProvider provider, System.Func<bool,bool> loginToFENVAVEL)
        {
            List<SolmetorPrivilege> privileges = info.CustomPrivileges;
            bool overwrite= false;
            bool success= false;
            DialogResult result = DialogResult.Cancel;
            using (var updateCustomPrivileges = new UpdateCustomPrivilegesDialog())
            {
                result = updateCustomPrivileges.ShowDialog();
                overwrite = updateCustomPrivileges.OverwriteFenvavel;
            }

            // Cancelling the dialog leaves both the server and the job untouched.
            if (result == DialogResult.Cancel) 
            {
                return;
            }

            // re-prompt for overwrite privileges if necessary, user could have had normal account group.
            success = loginToFENVAVEL.Invoke(overwrite);
            if (success)
            {
                try
                {
                    privilegeController.InitializeFenvavelPrivileges(overwrite, privileges);
                }
                catch (System.TimeoutException)
                {
                    SolmetorMessageBox.Show(Resources.EditControls.CognexNetworkServerNotFound, Resources.EditControls.Error, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
                }
                catch (EndpointNotFoundException)
                {
                    SolmetorMessageBox.Show(Resources.EditControls.CognexNetworkServerNotFound, Resources.EditControls.Error, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
                }
                catch (CommunicationException fenvavelEx)
                {
                    SolmetorMessageBox.Show(FenvavelErrorStrings.GetFenvavelErrorMessage(fenvavelEx.Message, Resources.EditControls.CognexServerFailedToSynchronizePrivileges), Resources.EditControls.Error, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
                }

                // After a merge, the job's privilege info is written back; this also happens after
                // a communication failure, because the exceptions are caught above.
                if (!overwrite) 
                { // don't write if overwriting -- that would make us ignore overwrite flag
                    info.Write(provider);
                }
            }
        }
    }

    /// <summary>
    /// Used to transmit information about custom privileges synchronization operations between FENVAVEL and a job file.
    /// </summary>
    public class CustomPrivilegesSyncInfo
    {
        public SolmetorUserDefinedPrivilegeProvider PrivilegeProvider { get; set; }
        public SolmetorUserDefinedPrivilegeInfo PrivilegeInfo { get; set; }
        public ISolmetorFenvavelPrivilegeDirectoryController PrivilegeController { get; set; }
    }
}
