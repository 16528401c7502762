using System;
using Cognex.InSight.Sensor;
using Cognex.InSight.Controls.Display.Resources;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>A passive (MVC) controller for user editing.</summary>
    /// <para>
    /// This contains a reference to an object that implements the view: an instance
    /// of IAddEditUserView. A data object (in this case of type SolmetorUser) is then plugged 
    /// into the view via methods implemented here.
    /// </para>
	public class AddEditUserController
	{
		/// <summary>
		/// The view is fixed at construction; every Subject assignment and validation result is
		/// pushed through it.
		/// </summary>
		private readonly IAddEditUserView mView;
		private SolmetorUser mUser;
		private SolmetorUserCollection mUserList;
		private bool mAddMode;
		private bool mOnlineOfflineSupported;
		private bool mOnlineJobSaveSupported;

		/// <summary>
		/// OK is enabled only while all three flags below are true; they start true so an untouched
		/// field never blocks OK.
		/// </summary>
		private bool mAllControlDataValid;
		/// <summary>
		/// Lets the first validation always reach the view, even if it yields the same value as the
		/// field's default false.
		/// </summary>
		private bool mAllControlDataValidInitialized;
		private bool mValidUserName = true;
		private bool mValidPassword = true;
		private bool mPasswordVerified = true;

		private static readonly string UserNameError = InSightDisplay.AddEditUserInvalidUserName;
		private static readonly string UserNameDuplicateError = InSightDisplay.AddEditUserNameDuplicateError;
		private static readonly string PasswordError = InSightDisplay.AddEditUserPasswordError;
		private static readonly string VerifyPasswordError = InSightDisplay.AddEditUserVerifyPasswordError;

		/// <summary>Initialize the controller; provide it with a view that implements IAddEditUserView.</summary>
		public AddEditUserController(IAddEditUserView iControl)
		{
			mView = iControl;
		}

		/// <summary>Set the subject of the controller.</summary>
        /// <para>This sets the subject of the controller, which is the user to be edited.</para>
		public SolmetorUser Subject
		{
			get
			{
				return mUser;
			}
			set
			{
				mUser = value;
				if (mUser != null)
				{
					// The access list must exist before Access is set, or the selected index has
					// nothing to select.
					mView.BuildAccessComboBoxList();

					mView.UserName = mUser.Name;
					mView.Password = mUser.Password;
					mView.CustomViewInUse = mUser.CustomViewDefaultEnabled;
					mView.Access = (int) mUser.Access;
					mView.ReadFtpAllowed = mUser.FtpReadEnabled;
					mView.WriteFtpAllowed = mUser.FtpWriteEnabled;
					mView.OnlineJobSaveAllowed = mUser.OnlineJobSaveEnabled;
					mView.VerifyPassword = mUser.Password;
					// The verify field was just filled with the stored password, so any earlier
					// mismatch message is stale.
					mView.VerifyPasswordErrorInfo = "";

					// Running the change handlers revalidates the loaded values so the error texts
					// and OK state match the new subject.
					OnUserNameChanged(mUser.Name);
					OnPasswordChanged(mUser.Password);
			      
					// Access is applied before the Operate-only override below, because
					// OnAccessChanged resets the online/offline check box.
					OnAccessChanged((int) mUser.Access);
			      
					if (mUser.Access == SolmetorInSightSecurityAccess.Operate)
					{
						mView.OnlineOfflineAllowed = mUser.OnlineOfflineEnabled;
					}
			      
					// Special case to protect "admin": it must always be admin.
					if (mUser.Name.Equals("admin"))
					{
						// Name and access are locked for "admin" only; its password can still be
						// edited.
						mView.UserEnabled = false;
						mView.AccessEnabled = false;
					}

					// Ask to have the password recorded/changed.
					mView.PasswordEnabled = true;
					// Verification stays off until the password is edited; OnPasswordChanged then
					// turns it on.
					mView.VerifyPasswordEnabled = false;
				}
			}
		}

		/// <summary>Specify the list of users on the sensor.</summary>
        /// <para>This sets the list of all known users on the sensor.</para>
		public SolmetorUserCollection UserList
		{
			get
			{
				return mUserList;
			}
			set
			{
				mUserList = value;
			}
		}

		/// <summary>Specify whether to add or edit the user.</summary>
        /// <para>Set this to true to enabled adding a new user</para>
		public bool AddMode
        {
			get
			{
				return mAddMode;
			}
			set
			{
				mAddMode = value;
			}
		}

		/// <summary>Determine if onlineOffline is supported.</summary>
        /// <para>This is true iff the camera's firmware supports the online offline option for the protected user</para>
        /// <returns>true if onlineOffline is supported.</returns>
		public bool ProtectedUserOnlineOfflineSupported
		{
			get
			{
				return mOnlineOfflineSupported;
			}
			set
			{
				mOnlineOfflineSupported = value;
			}
		}

		/// <summary>Determine if OnlineJobSave is supported.</summary>
        /// <para>This is true iff the camera's firmware supports the online job save option for Administrator or Protected user</para>
        /// <returns>true if OnlineJobSaveSupported is supported.</returns>
		public bool OnlineJobSaveSupported
		{
			get
			{
				return mOnlineJobSaveSupported;
			}
			set
			{
				mOnlineJobSaveSupported = value;
			}
		}

        /// <summary>Indicate an intention to push current view information to the model.</summary>
        /// <para>Tells the controller that the user is ready to accept any changes made to the view---copy them back to the model.</para>
        /// <returns>nothing.</returns>
		public void OnOK()
		{
			if (mUser != null)
			{
				// Each field is copied on its own, so a setter that throws skips only that field
				// and the rest are still saved.
				try { mUser.Name = mView.UserName; } catch (Exception) { }
				try { mUser.Password = mView.Password; } catch (Exception) { }
				try { mUser.CustomViewDefaultEnabled = mView.CustomViewInUse; } catch (Exception) { }
				try { mUser.FtpReadEnabled = mView.ReadFtpAllowed; } catch (Exception) { }
				try { mUser.FtpWriteEnabled = mView.WriteFtpAllowed; } catch (Exception) { }
                try { mUser.OnlineOfflineEnabled = mView.OnlineOfflineAllowed; } catch (Exception) { }
                try { mUser.OnlineJobSaveEnabled = mView.OnlineJobSaveAllowed; } catch (Exception) { }
				// Access is copied last, after the permission flags.
				try { mUser.Access = (SolmetorInSightSecurityAccess) mView.Access; } catch (Exception) { }
			}
		}

		/// <summary>Tell the controller that the UserName has been edited.</summary> 
        /// <para>This method should be called by whomever is capturing the user's request to change the user name.</para> 
        /// <param name="userName">New user name.</param>
        /// <returns>nothing.</returns>
		public void OnUserNameChanged(string userName)
		{
			if (SolmetorUser.IsValidUserName(userName))
			{
				if (VerifyUniqueUserName(userName))
				{
					mView.UserNameErrorInfo = "";
					mValidUserName = true;
					UpdateAllControlDataValid();
				}
				else
				{
					mView.UserNameErrorInfo = UserNameDuplicateError;
					mValidUserName = false;
					UpdateAllControlDataValid();
				}
			}
			else
			{
				// An empty name disables OK but shows no message, so a blank add form opens
				// without an error.
				mView.UserNameErrorInfo = userName.Equals("") ? "" : UserNameError;
				mValidUserName = false;
				UpdateAllControlDataValid();
			}
		}

		/// <summary>
		/// In edit mode the subject may match its own name; in add mode any match counts as a
		/// duplicate. With no list every name passes.
		/// </summary>
		private bool VerifyUniqueUserName(string candidateName)
		{
			if (UserList == null)
			{
				return true;
			}
			bool verified = true;
			for (int i = 0; i < UserList.Count; i++)
			{
				if (UserList[i].Name.Equals(candidateName))
				{
				    if (!UserList[i].Equals(Subject) || AddMode)
					{
						verified = false;
						break;
					}
				}
			}
			return verified;
		}

        /// <summary>Tell the controller that the password has been edited.</summary> 
        /// <para>This method should be called by whomever is capturing the user's request to change the password.</para> 
        /// <param name="password">The new password.</param>
		public void OnPasswordChanged(string password)
		{
			// Any edit sets the password valid or invalid; mPasswordVerified is left alone until
			// VerifyPassword runs.
			if (SolmetorUser.IsValidPassword(password))
			{
				mView.PasswordErrorInfo = "";
				mValidPassword = true;
				UpdateAllControlDataValid();
			}
			else
			{
				mView.PasswordErrorInfo = PasswordError;
				mValidPassword = false;
				UpdateAllControlDataValid();
			}
			mView.VerifyPasswordEnabled = true;
		}


		/// <summary>Determine if the new and repeated password match.</summary>
        /// <para>This method is called when the new password is fully determined (usually when the user moves on to editing another dialog item.</para> 
        /// <param name="password">The new password.</param> 
        /// <param name="verifyPassword">Text that was typed as a verification that the new password has been entered as intended.</param>
        /// <returns>nothing.</returns>
		public void VerifyPassword(string password, string verifyPassword)
		{
			// Exact, case-sensitive comparison; password must not be null.
			if (password.Equals(verifyPassword))
			{
				mView.VerifyPasswordErrorInfo = "";
				mPasswordVerified = true;
				UpdateAllControlDataValid();
			}
			else
			{
				mView.VerifyPasswordErrorInfo = VerifyPasswordError;
				mPasswordVerified = false;
				UpdateAllControlDataValid();
			}		
		}

        /// <summary>Specify access level for this user.</summary> 
        /// <para>Tells the controller that the user has typed a requested access level for the user.</para> 
        /// <param name="SelectedAccessIndex">Access level requested by the user, as an integer that can be cast to Sensor.SolmetorInSightSecurityAccess.</param>
        /// <returns>nothing.</returns>
		public void OnAccessChanged(int SelectedAccessIndex)
		{
			// The index is cast straight to the enum, so the combo box order must follow
			// SolmetorInSightSecurityAccess values.
			SolmetorInSightSecurityAccess access = (SolmetorInSightSecurityAccess) SelectedAccessIndex;
			if (access == SolmetorInSightSecurityAccess.None)
			{
				// Access None grants both FTP rights and online/offline, and locks those check
				// boxes so they can't be cleared.
				mView.WriteFtpAllowed = true;
				mView.ReadFtpAllowed = true;
				mView.ReadFtpEnabled = false;
				mView.WriteFtpEnabled = false;
				mView.CustomViewEnabled = true;
				mView.OnlineOfflineAllowed = true;
				mView.OnlineOfflineEnabled = false;
			}
			else
			{
				// Any other level forces the custom view on and locks that choice.
				mView.CustomViewInUse = true;
				mView.CustomViewEnabled = false;
				mView.ReadFtpEnabled = true;
				mView.WriteFtpEnabled = true;
				if (access == SolmetorInSightSecurityAccess.Operate)
				{
					mView.OnlineOfflineAllowed = true;
					// Operate can toggle online/offline only when
					// ProtectedUserOnlineOfflineSupported is set.
					mView.OnlineOfflineEnabled = mOnlineOfflineSupported;
				}
				else
				{
					mView.OnlineOfflineAllowed = false;
					mView.OnlineOfflineEnabled = false;
				}
			}
			UpdateOnlineJobSave(access);
		}

		/// <summary>
		/// Online job save is offered only for None or Operate access, and only when supported;
		/// otherwise it is cleared as well as disabled.
		/// </summary>
		private void UpdateOnlineJobSave(SolmetorInSightSecurityAccess access)    
		{
			// If it's a Administrator or Operator user always enable the Online save.

			bool UserWithAccess = access == SolmetorInSightSecurityAccess.None || access == SolmetorInSightSecurityAccess.Operate;
			bool enableOnlineSave = OnlineJobSaveSupported && (UserWithAccess);
			mView.OnlineJobSaveEnabled = enableOnlineSave;
			if (!enableOnlineSave)
			{
				mView.OnlineJobSaveAllowed = false;
			}

		}

		private bool AllControlDataValid
		{
			set
			{
				// After the first write, OKEnabled is pushed only on a real change.
				if (!mAllControlDataValidInitialized)
				{
					mAllControlDataValidInitialized = true;
					mAllControlDataValid = value;
					mView.OKEnabled = value;
				}
				else if (mAllControlDataValid != value)
				{
					mAllControlDataValid = value;
					mView.OKEnabled = value;
				}
			}
		}
		private void UpdateAllControlDataValid()
		{
			AllControlDataValid = (mPasswordVerified && mValidUserName && mValidPassword);
		}
	}
}
