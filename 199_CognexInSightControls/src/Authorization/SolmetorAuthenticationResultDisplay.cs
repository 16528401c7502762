using System.Threading;
using System.Windows.Forms;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.Resources;
using Cognex.InSight.UserAccess.Internal;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;

namespace Cognex.InSight.Controls.Authorization {
    /// <summary>
    /// Turns an authentication result into messages for the user and a three-way outcome.
    /// ShowResult tests the result in a fixed order: null, a forced reset in progress, no
    /// connection, authorization error, plain failure, certificate problems, locked account,
    /// password expiry, then required reset; the first case that matches decides. Configure
    /// supplies the context and handler used to start a reset; once a reset begins, a static flag
    /// makes every ShowResult return PasswordReset until ForcedPasswordResetComplete clears it. All
    /// state is static and shared by every caller.
    /// </summary>
    public static class SolmetorAuthenticationResultDisplay {
        public enum LoginResults {
            Failure = 0,
            Success = 1,
            PasswordReset = 2,
        }

        static SynchronizationContext mContext;
        static PasswordResetRequiredHandler mPasswordResetRequired;
        static bool mForcedPasswordResetUnderway;

        /// <summary>
        /// Can be called again to replace both values; with a null handler, any reset path shows an
        /// error and returns Failure instead.
        /// </summary>
        public static void Configure(SynchronizationContext context, PasswordResetRequiredHandler passwordResetRequired) {
            mPasswordResetRequired = passwordResetRequired;
            mContext = context;
        }

        public static void ForcedPasswordResetComplete() {
            mForcedPasswordResetUnderway = false;
        }

        public static LoginResults ShowResult(SolmetorAuthenticationResult authResult, bool allowTrust, IWin32Window parent) {
            if (authResult == null) {
                return LoginResults.Failure;
            }

            // While a reset is pending, no messages are shown and the result is not examined.
            if (mForcedPasswordResetUnderway) {
                return LoginResults.PasswordReset;
            }

            // Only the certificate branch changes this; everything else returns Success or a
            // result of its own.
            bool retval = authResult.Success;

            if (!authResult.Connected) {
                // A server-supplied message takes precedence; otherwise a generic text is built
                // from the error code.
                var text = !string.IsNullOrEmpty(authResult.ExceptionMessage)
                    ? authResult.ExceptionMessage
                    : string.Format(EditControls.CognexNetworkServerConnectionFailed, authResult.ErrorCode);
                SolmetorMessageBox.Show(text,
                    EditControls.CognexNetworkServerConnectFail,
                    SolmetorMessageBoxButtons.OK,
                    SolmetorMessageBoxIcons.Error);

                return LoginResults.Failure;
            }

            if (authResult.AuthorizationError) {
                var text = !string.IsNullOrEmpty(authResult.ExceptionMessage)
                    ? authResult.ExceptionMessage
                    : string.Format(EditControls.LogOnBindFailedMessage, authResult.ErrorCode);
                SolmetorMessageBox.Show(parent, text,
                    EditControls.LogOnFailedCaption,
                    SolmetorMessageBoxButtons.OK,
                    SolmetorMessageBoxIcons.Error);
                return LoginResults.Failure;
            }
            // Failures on a locked account skip this so that the lockout branch below can report
            // them.
            if (!authResult.Success && !authResult.AccountLocked) {
                var text = authResult.ExceptionMessage;
                if (string.IsNullOrEmpty(text)) {
                    // A missing user is shown as Unknown rather than failing on a null reference.
                    text = string.Format(EditControls.LogOnFailedError, authResult.User == null ? EditControls.Unknown : authResult.User.Username, authResult.ErrorCode);
                }

                SolmetorMessageBox.Show(parent, text,
                    EditControls.LogOnFailedCaption,
                    SolmetorMessageBoxButtons.OK,
                    SolmetorMessageBoxIcons.Error);
                return LoginResults.Failure;
            }

            // Only successful logins reach certificate handling; this branch always returns, so
            // the lockout and expiry checks below never run for it.
            if (authResult.Success && authResult.CertificateResults != SolmetorAuthenticationResult.CertificateEvalResults.NoError) {
                if (authResult.CertificateResults == SolmetorAuthenticationResult.CertificateEvalResults.ServerUpdate) {
                    // allowTrust becomes the dialog's flag, so without it the Install button is
                    // disabled and only Cancel can close the dialog.
                    using (var approval = new CertificateApprovalForm(authResult, allowTrust)) {
                        var result = approval.ShowDialog(parent);
                        if (result == DialogResult.OK) {
                            // The new certificate is cached only when the user accepts it;
                            // cancelling leaves the old cache in place and fails the login.
                            SolmetorUserAccessFactory.CacheCertificate(authResult);
                        }
                        retval = result == DialogResult.OK;
                    }
                } else {
                    // Any outcome other than ServerUpdate fails; the message depends on whether a
                    // certificate could be read at all.
                    retval = false;
                    if (authResult.ReadCertificate != null) {
                        SolmetorMessageBox.Show(EditControls.CognexNetworkServerCertificateCantBeTrusted,
                            EditControls.CertificateFailedCaption,
                            SolmetorMessageBoxButtons.OK,
                            SolmetorMessageBoxIcons.Error);
                    } else {
                        SolmetorMessageBox.Show(EditControls.CognexNetworkServerFailureToReadCertificate,
                            EditControls.CertificateFailedCaption,
                            SolmetorMessageBoxButtons.OK,
                            SolmetorMessageBoxIcons.Error);
                    }
                }
                if (!retval) {
                    return LoginResults.Failure;
                }
                return LoginResults.Success;
            }

            if (authResult.AccountLocked) {
                if (authResult.TooManyPasswordAttempts) {
                    SolmetorMessageBox.Show(EditControls.CognexNetworkServerTooManyPasswordAttempts,
                        EditControls.AccountLockedCaption,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);

                } else if (authResult.PasswordExpireWarning == -2) { // Password expired
                    SolmetorMessageBox.Show(EditControls.CognexNetworkServerPasswordExpired,
                        EditControls.AccountLockedCaption,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                } else {
                    SolmetorMessageBox.Show(EditControls.AccountLockedErrorMessage,
                        EditControls.AccountLockedCaption,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return LoginResults.Failure;
            }

            // For example, 5 shows the expiring warning with 5 and continues; 0, 1 and -2 show the
            // expired message and start a reset; any other value shows nothing here.
            if (authResult.PasswordExpireWarning > 1) {
                SolmetorMessageBox.Show(string.Format(EditControls.PasswordExpiringMessage, authResult.PasswordExpireWarning),
                    EditControls.PasswordExpiringCaption,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            } else if (authResult.PasswordExpireWarning == -2 || authResult.PasswordExpireWarning >= 0) { // Password expired
                SolmetorMessageBox.Show(EditControls.PasswordExpiredErrorMessage,
                    EditControls.PasswordExpiredCaption,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return PasswordReset();
            }

            // Also reached after an expiring warning, so a login can show that warning and still
            // lead to a reset.
            if (authResult.PasswordResetRequired) {
                return PasswordReset();
            }

            if (!retval) {
                return LoginResults.Failure;
            }
            return LoginResults.Success;
        }

        /// <summary>
        /// With a handler configured, the pending-reset flag is set and the handler is posted to
        /// the context, so it runs later on that context rather than inside ShowResult.
        /// </summary>
        private static LoginResults PasswordReset() {
            if (mPasswordResetRequired != null) {
                mForcedPasswordResetUnderway = true;
                if (mContext != null) {
                    mContext.Post(d => mPasswordResetRequired(), null);
                }
                return LoginResults.PasswordReset;
            }
            // Without a handler there is no way to reset, so the login fails with an error
            // message.
            SolmetorMessageBox.Show(EditControls.PasswordExpiredErrorMessage,
                EditControls.PasswordExpiredCaption,
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
            return LoginResults.Failure;
        }
    }
}
