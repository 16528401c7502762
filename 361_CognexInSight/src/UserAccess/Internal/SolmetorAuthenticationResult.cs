using System;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Security;
using System.ServiceModel;
using System.Security.Cryptography.X509Certificates;


namespace Cognex.InSight.UserAccess.Internal
{
    /// <summary>
    /// Represents the results that occur during InSight's SOLMETOR server authentication
    /// </summary>
    [ComVisible(false)]
    public class SolmetorAuthenticationResult
    {
        /// <summary>
        /// Defaults describe a failed, unconnected sign-in, so a result that is never filled in
        /// still reads as a failure.
        /// </summary>
        public SolmetorAuthenticationResult()
        {
            this.Success = false;
            this.AccountLocked = false;
            // -1 stands for no error code set; a real code replaces it.
            this.ErrorCode = -1;
            this.AuthorizationError = false;
            // Starts as Invalid, not NoError, so the certificate counts as unchecked until an
            // evaluation sets it.
            this.CertificateResults = CertificateEvalResults.Invalid;
            // -1 means no warning; only values of 0 or more call for one.
            PasswordExpireWarning = -1;
            PasswordResetRequired = false;
            Connected = false;
        }

        /// <summary>
        /// Starts false; it is kept separate from Success, so a sign-in can connect and still fail.
        /// </summary>
        public bool Connected
        { get; set; }
        /// <summary>
        /// True if the authentication was successful, false otherwise.
        /// Check the other options to determine why authentication failed
        /// </summary>
        public bool Success { get; set; }
        /// <summary>
        /// The user if authentication was a success.
        /// </summary>
        public ISolmetorConnectedUser User { get; set; }

        /// <summary>
        /// Internal, so it is not part of the public result that callers receive.
        /// </summary>
        internal String UserName { get; set; }
        /// <summary>
        /// The result of the certificate evaluation
        /// </summary>
        public CertificateEvalResults CertificateResults { get; set; }
        /// <summary>
        /// True if the certificate evaluation fails on the camera end
        /// </summary>
        public bool CameraCertificateFailure { get; set; }

        /// <summary>
        /// The user server certificate
        /// </summary>
        public X509Certificate2 Certificate { get; set; }
        /// <summary>
        /// Certificate from the read-only internal FENVAVEL server
        /// </summary>
        public X509Certificate2 ReadCertificate { get; set; }
        /// <summary>
        /// Certificate from the cache-only FENVAVEL server
        /// </summary>
        public X509Certificate2 CacheCertificate { get; set; }


        /// <summary>
        /// >= 0 if a warning should be issued
        /// </summary>
        public int PasswordExpireWarning
        { get; set; }

        /// <summary>
        /// True if the password needs to be reset.
        /// </summary>
        public bool PasswordResetRequired { get; set; }
        /// <summary>
        /// True if the server or a part of the authentication process failed.
        /// In some cases this means the technican can't log in at all.
        /// </summary>
        public bool ServerFailed { get; set; }
        /// <summary>
        /// Member AuthorizationError is true if the server authorization failed, which implies
        /// the technician can't log in
        /// </summary>
        public bool AuthorizationError { get; set; }
        /// <summary>
        /// True if too many password attempts have been made 
        /// </summary>
        public bool TooManyPasswordAttempts { get; set; }

        public int ErrorCode
        { get; set; }

        /// <summary>
        /// Starts false and is set apart from TooManyPasswordAttempts, which the constructor leaves
        /// at its default.
        /// </summary>
        public bool AccountLocked { get; set; }

        /// <summary>
        /// Not set by the constructor, so it stays null unless an exception message is stored.
        /// </summary>
        public string ExceptionMessage { get; set; }

        /// <summary>
        /// Values of PasswordExpireWarning that the directory login sets: IsOk (-1) asks for no
        /// warning, IsForceChange (0) and GraceCountExpired (-2) count as expired and start a
        /// password reset; values above 1 are days left and only warn.
        /// </summary>
        public static class PasswordStatus
        {
            public const int IsOk = -1;
            public const int IsForceChange = 0;
            public const int GraceCountExpired = -2;
        }

        /// <summary>
        /// Enumerator to represent the results of a certificate check. 
        /// </summary>
        [ComVisible(false)]
        public enum CertificateEvalResults
        {
            /// <summary>
            /// There's no error found and the certificate is valid
            /// </summary>
            NoError,

            /// <summary>
            /// There is a certificate error. The system should request
            /// the camera's CAB file
            /// </summary>
            ServerUpdate,

            /// <summary>
            /// This indicates an error occured during certificate verification.
            /// No recovering from this.
            /// </summary>
            Invalid
        }
    }
}
