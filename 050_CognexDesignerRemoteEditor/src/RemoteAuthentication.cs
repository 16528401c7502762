/*
 * Authenticates the user against the default remote connection at startup and remembers the
 * credentials that last worked. Login first tries stored candidates without showing errors, then
 * loops on a login dialog until the server accepts or the user cancels. LoginAs only offers the
 * dialog. Every attempt goes through OfflineLogin, which turns the server's integer status into
 * success or an error message and, on success, updates LastUserName, LastPassword and the
 * credential storage. Auto-login persistence is handed to AutoLoginPersistence.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Remote.Editor.Properties;
using Cognex.Designer.Utils;
using Cognex.Diagnostics.Logging;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.IDE.Controls;

namespace Cognex.Designer.Remote.Editor
{
    using Resources = Cognex.Designer.Remote.Editor.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
	/// <summary>
	/// Exported as one shared MEF instance, so every importer sees the same LastUserName and
	/// LastPassword.
	/// </summary>
	[Export(typeof (IRemoteAuthentication)), Shared]
	public class RemoteAuthentication : IRemoteAuthentication
	{
		private readonly IRemoteConnectionService connectionService;
		private readonly IUserCredentialStorage userCredentialStorage;
		private readonly ILogger logger;
		public event EventHandler<NameChangedEventArgs> LastUserNameChanged;
		private string lastUserName;
		public string LastUserName
		{
			get
			{
				return this.lastUserName;
			}
			set
			{
				// The event fires on every assignment, even when the new value equals the old one.
				string lastUserName = this.lastUserName;
				this.lastUserName = value;
				this.OnUserNameChanged(lastUserName, this.lastUserName);
			}
		}
		private string lastPassword;
		public string LastPassword
		{
			get
			{
				return this.lastPassword;
			}
			set
			{
				this.lastPassword = value;
			}
		}

		[ImportingConstructor]
		public RemoteAuthentication(IRemoteConnectionService connectionService, IStartupInfo info, IUserCredentialStorage userCredentials)
		{
			this.logger = LogManager.GetLogger(typeof(RemoteAuthentication));
			this.connectionService = connectionService;
			this.userCredentialStorage = userCredentials;

			// Startup arguments win only when both UserName and Password are present; otherwise
			// both values come from the credential storage.
			if (info.Exists("UserName") && info.Exists("Password"))
			{
				this.LastUserName = info.Get("UserName");
				this.LastPassword = info.Get("Password");
			}
			else
			{
				NetworkCredential cred = userCredentials.Load();
				this.LastUserName = cred.UserName;
				this.LastPassword = cred.Password;
			}
		}

		public void SaveAutoLoginInfo(string username, string password)
		{
			AutoLoginPersistence.SaveAutoLoginInfo(username, password);
		}

		public void DeleteAutoLoginInfo()
		{
			AutoLoginPersistence.DeleteAutoLoginInfo();
		}

		public void LoadAutoLoginInfo(out string username, out string password)
		{
			AutoLoginPersistence.LoadAutoLoginInfo(out username, out password);
		}

		/// <summary>
		/// Lets the user sign in again from a dialog pre-filled with LastUserName and an empty
		/// password. Each rejected attempt shows an error and reopens the dialog, and cancelling
		/// leaves the current login untouched. Any exception, including the abort for a missing
		/// connection, is only logged.
		/// </summary>
		public void LoginAs()
		{
			string password = string.Empty;

			try
			{
				var b = this.connectionService.GetDefaultConnection();
				
				if ((b == null))
				{
					throw new AbortStartupException(Cognex.Designer.Core.Properties.Resources.CouldNotConnect, true);
				}

				string username = this.LastUserName;
				while (ShowLoginDialog(ref username, ref password))
				{
					if (this.OfflineLogin(b, username, password))
					{
						break;
					}
				}
			}
			catch (Exception ex)
			{
				this.logger.Error(ex.Message);
			}
		}

		/// <summary>
		/// Startup login: fails with AbortStartupException when there is no connection, otherwise
		/// tries the candidates silently and then falls back to the dialog.
		/// </summary>
		public void Login()
        {
			try
			{
				IRemoteConnection b = this.connectionService.GetDefaultConnection();

				if (b == null)
				{
					throw new AbortStartupException(Cognex.Designer.Core.Properties.Resources.CouldNotConnect, true);
				}

				var c = this.userCredentialStorage.Load();

				string currentUsername;
				string currentPassword;

				LoadAutoLoginInfo(out currentUsername, out currentPassword);

				// Candidates are tried in this order: auto-login info, then the credential
				// storage, then the fixed Admin entry. The first two are skipped when their user
				// name is null or empty, so with only a stored user the list holds two entries.
				var credentials = new List<StoredCredential>();

				if (!string.IsNullOrEmpty(currentUsername))
				{
					credentials.Add(new StoredCredential(currentUsername, currentPassword));
				}

				if (!string.IsNullOrEmpty(c.UserName))
				{
					credentials.Add(new StoredCredential(c.UserName, c.Password));
				}

				credentials.Add(new StoredCredential("Admin", ""));

				foreach (var item in credentials)
				{
					// Passing true suppresses the error boxes, so failing silent attempts do not
					// interrupt startup.
					if (OfflineLogin(b, item.UserName, item.Password, true))
					{
						return;
					}
				}

				// The Admin entry is always added, so Last() has an element and the dialog starts
				// pre-filled with it.
				var username = credentials.Last().UserName;
				var password = credentials.Last().Password;

				while (true)
				{
					if (!ShowLoginDialog(ref username, ref password))
					{
						// Cancelling the dialog aborts startup instead of returning without a
						// login.
						throw new UserAbortStartupException();
					}

					if (this.OfflineLogin(b, username, password))
					{
						// If the user signed in, use that username and password as the default
						// for the next time.
						return;
					}
				}
			}
			catch (AbortStartupException)
			{
				// Abort exceptions pass through unchanged so their message and flag reach the
				// caller.
				throw;
			}
			catch (System.Exception)
			{
				// Any other failure becomes a generic could-not-authenticate abort.
				throw new AbortStartupException(Cognex.Designer.Core.Properties.Resources.CouldNotAuthenticateUnknown, true);
			}
		}

		protected virtual void OnUserNameChanged(string oldUserName, string newUserName)
		{
			var eventHandler = this.LastUserNameChanged;
			eventHandler?.Invoke(this, new NameChangedEventArgs(oldUserName, newUserName));
		}

		/// <summary>
		/// Returns true only when the dialog result is true; on cancel, username and password keep
		/// their incoming values.
		/// </summary>
		public static bool ShowLoginDialog(ref string username, ref string password)
		{
			LoginDialog dlg = new LoginDialog();
			dlg.Username = username;
			dlg.Password = password;
			if (WindowManager.ShowCenteredDialog(dlg) == true)
			{
				username = dlg.Username;
				password = dlg.Password;
			}
			else
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Status 0 means success, a positive value means the account lacks the access level, and a
		/// negative value (including -1 when the call fails) means bad credentials.
		/// </summary>
		private bool OfflineLogin(IRemoteConnection connection, string username, string password, bool preserveSettings = false)
		{
			int num = this.Login(connection, username, password);

			if (num != 0)
			{
				if (num > 0)
				{
					if (!preserveSettings)
					{
						MessageBoxHelper.ShowError(Resources.InsufficientUserAccessLevel, Resources.Login);
					}
				}
				else
				{
					if (!preserveSettings)
					{
						// Incorrect username or password
						MessageBoxHelper.ShowError(Resources.InvalidUserNameOrPassword, Resources.Login);
					}
				}

				return false;
			}

			// Otherwise the default username and password are the last ones successfully used.
			this.LastUserName = username;
			this.LastPassword = password;

			var networkCredential = new NetworkCredential()
			{
				UserName = username
			};

			networkCredential.Password = password;
			this.userCredentialStorage.Save(networkCredential);
			return true;
		}

		/// <summary>
		/// Sends the user name and password Base64-encoded to the remote "LoginAs" call, blocks on
		/// the task's Result and converts the reply to an int. If posting, waiting or converting
		/// throws, the error is logged and -1 is returned, which OfflineLogin reports as invalid
		/// credentials.
		/// </summary>
		private int Login(IRemoteConnection connection, string username, string password)
		{
			int status = -1;

			try
			{
				status = System.Convert.ToInt32(((Task<object>)connection.Post("LoginAs", new object[]
				{
					StringUtil.ToBase64String(username),
					StringUtil.ToBase64String(password)
				})).Result);

			}
			catch (Exception ex)
			{
				this.logger.Error(ex.ToString());
			}

			return status;
		}

		/// <summary>
		/// Immutable user name and password pair, used only to order the login candidates in Login.
		/// </summary>
		private class StoredCredential
		{
			private readonly string userName;
			private readonly string password;

			public string UserName
			{
				get
				{
					return this.userName;
				}
			}

			public string Password
			{
				get
				{
					return this.password;
				}
			}

			public StoredCredential(string userName, string password)
			{
				this.userName = userName;
				this.password = password;
			}
		}

	}
}
