/*
 * Keeps one user name and password for the platform in an XML settings file under the system
 * settings path, and writes every change back to that file. The constructor loads the file first.
 * If nothing loads, it builds default credentials from CredentialSecurity and saves them;
 * otherwise it rebuilds the credentials from the stored user name and password bytes. Getters,
 * setters and checks lock on the instance and work through _managedCredentials. Setters copy each
 * change into _savedSettings before saving. Load and save errors are logged and swallowed, not
 * thrown.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Platform;
using Cognex.VisionView.Platform.Services;

namespace Cognex.VisionView.Platform
{
	/// <summary>
	/// Stores the VV user name and password in "PlatformSettings.vvs".
	/// </summary>

	public class PlatformSettingsBasedPermissionService : IPermissionsService
	{
		private const string PlatformSettingFile = "PlatformSettings.vvs";

		private readonly IEnvironmentService _environmentService;

		private VisionViewPlatformSettings _savedSettings;

		private readonly CredentialSecurity _managedCredentials;

		public PlatformSettingsBasedPermissionService(IEnvironmentService environmentService)
		{
			_environmentService = environmentService;
			// GetPlatformState leaves _savedSettings null when the file is missing or cannot be
			// read. That null selects the default branch below.
			GetPlatformState();

			if (_savedSettings == null)
			{
				_savedSettings = new VisionViewPlatformSettings();
				_managedCredentials = new CredentialSecurity(); // use the default
				_savedSettings.UserName = _managedCredentials.UserName;
				_savedSettings.PasswordInternal = _managedCredentials.InternalPassword;
				SavePlatformState();
			}
			else
			{
				string userName = _savedSettings.UserName;
				// Decodes the whole stored Password byte array as UTF-8 text.
				string ps = System.Text.Encoding.UTF8.GetString(_savedSettings.Password, 0, _savedSettings.Password.Length);
				_managedCredentials = new CredentialSecurity(new Credentials(userName, ps));
			}
		}

		public string GetUser()
		{
			lock (this)
			{
				return _managedCredentials.UserName;
			}
		}

		public void SetUser(string name)
		{
			lock (this)
			{
				_managedCredentials.UserName = name;
				_savedSettings.UserName = _managedCredentials.UserName;
				// The save runs inside the lock, so writes from two setters cannot overlap.
				SavePlatformState();
			}
		}

		public bool VerifyPassword(string password)
		{
			lock (this)
			{
				// A null or empty stored password accepts any input, so a device with no password
				// set passes this check for every string.
				return String.IsNullOrEmpty(_managedCredentials.InternalPassword) ||
						password == _managedCredentials.InternalPassword;
			}
		}

		public void SetPassword(string password)
		{
			lock (this)
			{
				_managedCredentials.InternalPassword = password;
				_savedSettings.PasswordInternal = _managedCredentials.InternalPassword;
				SavePlatformState();
			}
		}

		public bool VerifyCredentials(string user, string password)
		{
			return VerifyCredentialsInternal(user, password);
		}


		private void GetPlatformState()
		{
			try
			{
				// Open the file containing the persisted settings.
				string settingsFilePath = Path.Combine(_environmentService.GetSystemSettingsPath(), PlatformSettingFile);
				if (!File.Exists(settingsFilePath))
				{
					return;
				}
				APIUtils.EnsureFileIsWritable(settingsFilePath);
				using (FileStream fs = new FileStream(settingsFilePath, FileMode.Open, FileAccess.Read))
				{
					XmlSerializer serializer =
						new XmlSerializer(typeof(VisionViewPlatformSettings));
					// Describe the object to deserialize.
					_savedSettings = (VisionViewPlatformSettings)serializer.Deserialize(fs);
				}
			}
			catch (Exception ex)
			{
				// Clears any partly read state, so the constructor treats an unreadable file the
				// same as a missing one and writes fresh defaults.
				_savedSettings = null;
				TelvarenTrace.LogCriticalException("SavePlatformState", ex);
			}
		}

		private void SavePlatformState()
		{
			try
			{
				string settingsFilePath = Path.Combine(_environmentService.GetSystemSettingsPath(), PlatformSettingFile);
				APIUtils.EnsureFileIsWritable(settingsFilePath);

				// FileMode.Create truncates an existing file, so the whole settings object is
				// rewritten on each save.
				using (FileStream fs = new FileStream(settingsFilePath, FileMode.Create, FileAccess.Write))
				{
					XmlSerializer serializer =
						new XmlSerializer(typeof(VisionViewPlatformSettings));
					serializer.Serialize(fs, _savedSettings);
				}
			}
			catch (Exception ex)
			{
				TelvarenTrace.LogCriticalException("SavePlatformState", ex);
			}
		}

		private bool VerifyCredentialsInternal(string user, string pass)
		{
			lock (this)
			{
				// Both values must match exactly, case included. Unlike VerifyPassword, an empty
				// stored password does not accept any input here.
				return user == _managedCredentials.UserName &&
						pass == _managedCredentials.InternalPassword;
			}
		}
	}
}
