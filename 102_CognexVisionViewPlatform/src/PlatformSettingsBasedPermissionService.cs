/*
 * Keeps one user name and password for the device, persisted as XML in a settings file under the
 * system settings path. The constructor loads that file. If the file is missing or unreadable, the
 * constructor builds defaults from a new CredentialSecurity and writes them out; otherwise it
 * rebuilds the credentials from the stored name and password bytes. Each setter updates the
 * in-memory credentials and the settings object together, then rewrites the whole file. Reads and
 * checks use the in-memory copy under a lock on the instance.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;

using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Platform;
using Cognex.VisionView.Platform.Internal;
using Cognex.VisionView.Platform.Services;

namespace Cognex.VisionView.Platform
{
    /// <summary>
    /// Permissions Service.
    /// </summary>
    public class PlatformSettingsBasedPermissionService : IPermissionsService
    {
        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="environmentService">Environment Service</param>
        public PlatformSettingsBasedPermissionService(IEnvironmentService environmentService)
        {
            _environmentService = environmentService;
            // GetPlatformState leaves _savedSettings null both when the file is absent and when
            // reading fails, so either case takes the default branch and overwrites the file.
            GetPlatformState();
            if (_savedSettings == null)
            {
                _savedSettings = new VisionViewPlatformSettings();
                _managedCredentials = new CredentialSecurity();
                // The default credentials are copied into the settings object so that the first
                // save persists them.
                _savedSettings.UserName = _managedCredentials.UserName;
                _savedSettings.PasswordInternal = _managedCredentials.InternalPassword;
                SavePlatformState();
            }
            else
            {
                string userName = _savedSettings.UserName;
                // The stored password bytes are decoded as UTF-8 before being wrapped in
                // Credentials.
                string password = System.Text.Encoding.UTF8.GetString(_savedSettings.Password, 0, _savedSettings.Password.Length);

                _managedCredentials = new CredentialSecurity(new Credentials(userName, password));
            }
        }

        #endregion

        #region IPermissionsService Members

        /// <summary>
        /// Get User Name
        /// </summary>
        /// <returns></returns>
        public string GetUser()
        {
            lock (this)
            {
                return _managedCredentials.UserName;
            }
        }

        /// <summary>
        /// Set User Name
        /// </summary>
        /// <param name="name">User name</param>
        public void SetUser(string name)
        {
            lock (this)
            {
                // The name goes through CredentialSecurity first and the value read back is what
                // gets saved, so the file holds whatever the UserName setter kept.
                _managedCredentials.UserName = name;
                _savedSettings.UserName = _managedCredentials.UserName;
                SavePlatformState();
            }
        }

        /// <summary>
        /// Verify if password is correct.
        /// <remarks>
        /// Only users in the SystemAdmin role have a password.
        /// </remarks>
        /// </summary>
        /// <param name="password">Password to verify</param>
        /// <returns>True if the password was verified; otherwise, false.</returns>
        public bool VerifyPassword(string password)
        {
            lock (this)
            {
                // An empty or null stored password accepts any input, matching the remark that
                // only some users have a password; otherwise the comparison is exact and
                // case-sensitive.
                return (string.IsNullOrEmpty(_managedCredentials.InternalPassword) || password == _managedCredentials.InternalPassword);
            }
        }

        /// <summary>
        /// Set password.
        /// </summary>
        /// <param name="password">Password to set</param>
        public void SetPassword(string password)
        {
            lock (this)
            {
                // The in-memory change stays in effect even if the save below fails, because
                // SavePlatformState only logs its errors.
                _managedCredentials.InternalPassword = password;
                _savedSettings.PasswordInternal = _managedCredentials.InternalPassword;
                SavePlatformState();
            }
        }

        /// <summary>
        /// Verify username/password
        /// </summary>
        /// <param name="user">User name</param>
        /// <param name="password">Password</param>
        /// <returns>True if username/password is verified; otherwise, false.</returns>
        public bool VerifyCredentials(string user, string password)
        {
            return VerifyCredentialsInternal(user, password);
        }

        #endregion

        #region Internal

        /// <summary>
        /// Load and save both join this name to GetSystemSettingsPath, so they always address the
        /// same file.
        /// </summary>
        const string PlatformSettingFile = "PlatformSettings.vvs";
        readonly IEnvironmentService _environmentService;
        VisionViewPlatformSettings _savedSettings;

        // Management app does not have access to user level
        // properties. These need to be stored in this module.
        readonly CredentialSecurity _managedCredentials;

        void GetPlatformState()
        {
            try
            {
                string fileName = Path.Combine(_environmentService.GetSystemSettingsPath(), PlatformSettingFile);
                if (!File.Exists(fileName))
                {
                    return;
                }
                APIUtils.EnsureFileIsWritable(fileName);
                using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    XmlSerializer s_Control = new XmlSerializer(typeof(VisionViewPlatformSettings));

                    // A file that does not match VisionViewPlatformSettings throws here and ends
                    // in the catch, which discards any partial result.
                    _savedSettings = (VisionViewPlatformSettings)s_Control.Deserialize(fileStream);
                }
            }
            catch (Exception exc)
            {
                _savedSettings = null;
                TelvarenTrace.LogCriticalException("SavePlatformState", exc);
            }
        }

        void SavePlatformState()
        {
            try
            {
                string fileName = Path.Combine(_environmentService.GetSystemSettingsPath(), PlatformSettingFile);
                APIUtils.EnsureFileIsWritable(fileName);
                // FileMode.Create truncates an existing file, so each save replaces the whole
                // document rather than appending.
                using (FileStream fileStream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                {
                    XmlSerializer s_Control = new XmlSerializer(typeof(VisionViewPlatformSettings));

                    s_Control.Serialize(fileStream, _savedSettings);
                }
            }
            catch (Exception exc)
            {
                // Errors are logged and swallowed; callers get no signal that the file was not
                // written.
                TelvarenTrace.LogCriticalException("SavePlatformState", exc);
            }
        }

        /// <summary>
        /// Unlike VerifyPassword, this has no shortcut for an empty stored password: the user name
        /// and password must both equal the stored values exactly.
        /// </summary>
        bool VerifyCredentialsInternal(string user, string pass)
        {
            lock (this)
            {
                return (user == _managedCredentials.UserName && pass == _managedCredentials.InternalPassword);
            }
        }

        #endregion
    }
}
