/*
 * Edits a SolmetorUserCollection taken from the network settings and keeps an IUserListView in
 * step with it. Setting Subject passes that collection to the view and resets the view's
 * selection. OnAdd, OnEdit and OnDelete change the collection in place, store on the view which
 * user to reselect, and call RefreshListBox. Each of these, and each selection change, ends in
 * SetButtonEnabledStates. That method reads the view's UserList, so Subject must be set with
 * non-null settings first, and OnAdd also needs Display to open its dialog.
 */
using System;
using Cognex.Telvaren;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Explorer.Resources;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Works on a SolmetorUserCollection that belongs to the network settings. Add, edit and delete
    /// change that collection in place, then ask the view to redraw.
    /// </summary>
    public class UserListController
    {
        private SolmetorNetworkSettings mNetworkSettings = null;
        private readonly IUserListView mView = null;
        private SolmetorInSight mInSight = null;
        private bool mProtectedUserOnlineOfflineSupported = false;
        private bool mOnlineJobSaveSupported = false;
        private SolmetorInSightDisplay mDisplay = null;

        public UserListController(IUserListView iControl)
        {
            mView = iControl;
        }

        public SolmetorNetworkSettings Subject
        {
            get => mNetworkSettings;
            set
            {
                // A null value is stored, but the view keeps its previous list and buttons.
                mNetworkSettings = value;
                if (mNetworkSettings != null)
                {
                    mView.ShowSelectedItem = false;
                    mView.SelectedItemIndex = 0;
                    mView.SelectedUserName = "";
                    mView.UserList = mNetworkSettings.UserList;
                    mView.RefreshListBox();
                    SetButtonEnabledStates(0, "");
                }
            }
        }

        public SolmetorInSight InSight
        {
            get => mInSight;
            set => mInSight = value;
        }

        public SolmetorInSightDisplay Display
        {
            get => mDisplay;
            set => mDisplay = value;
        }

        public bool ProtectedUserOnlineOfflineSupported
        {
            get => mProtectedUserOnlineOfflineSupported;
            set => mProtectedUserOnlineOfflineSupported = value;
        }

        public bool OnlineJobSaveSupported
        {
            get => mOnlineJobSaveSupported;
            set => mOnlineJobSaveSupported = value;
        }

        #region Controller Methods

        public void OnOK()
        {
        }

        public void OnAdd()
        {
            // Edit a new user with default properties.
            AddEditUserDialog pUserDialog = new AddEditUserDialog();
            // The dialog edits this new user object in place. It is added to the collection only
            // when the dialog returns OK.
            SolmetorUser pCopyUser = new SolmetorUser("default", string.Empty,
                SolmetorInSightSecurityAccess.Locked, false, false, true, false);
            pUserDialog.ProtectedUserOnlineOfflineSupported = ProtectedUserOnlineOfflineSupported;
            pUserDialog.OnlineJobSaveSupported = OnlineJobSaveSupported;
            pUserDialog.InSight = mInSight;
            pUserDialog.UserList = mView.UserList;
            pUserDialog.AddMode = true;
            pUserDialog.Subject = pCopyUser;
            this.Display.OpenDialog(pUserDialog, true, true);
            if (pUserDialog.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                // Save the edited user as a new user.
                mView.UserList.Add(pCopyUser);
                mView.ShowSelectedItem = true;
                // The last index is stored for the user that was just added. The row itself is
                // found again by SelectedUserName during RefreshListBox.
                mView.SelectedItemIndex = mView.UserList.Count - 1;
                mView.SelectedUserName = pCopyUser.Name;
                mView.RefreshListBox();
            }
            // Runs whether or not the dialog was accepted, using the view's current selection.
            SetButtonEnabledStates(mView.SelectedUserCount, mView.SelectedUserName);
        }

        public void OnEdit(string selectedUserName)
        {
            using (AddEditUserDialog pUserDialog = new AddEditUserDialog())
            {
                pUserDialog.InSight = mInSight;

                // Both the user and its index are looked up by name before the dialog opens. An
                // unknown name skips editing and only recomputes the buttons.
                SolmetorUser pEditableUser = mView.UserList[selectedUserName];
                int index = mView.UserList.IndexOf(selectedUserName);
                if (pEditableUser != null)
                {
                    pUserDialog.ProtectedUserOnlineOfflineSupported = ProtectedUserOnlineOfflineSupported;
                    pUserDialog.OnlineJobSaveSupported = OnlineJobSaveSupported;
                    pUserDialog.Subject = pEditableUser;
                    pUserDialog.UserList = mView.UserList;
                    pUserDialog.AddMode = false;
                    pUserDialog.ShowDialog();
                    if (pUserDialog.DialogResult == System.Windows.Forms.DialogResult.OK)
                    {
                        // Save the edited user.
                        mView.UserList.RemoveAt(index);

                        bool valid = true;
                        try
                        {
                            // If Add throws ArgumentNullException or ArgumentException, valid
                            // stays false and the view is neither reselected nor refreshed.
                            mView.UserList.Add(pUserDialog.Subject);
                        }
                        catch
                        (ArgumentNullException)
                        {
                            valid = false;
                        }
                        catch (ArgumentException)
                        {
                            valid = false;
                        }

                        pEditableUser = mView.UserList[pUserDialog.Subject.Name];

                        if (valid)
                        {
                            mView.ShowSelectedItem = true;
                            mView.SelectedItemIndex = mView.UserList.IndexOf(pUserDialog.Subject);
                            mView.SelectedUserName = pEditableUser.Name;
                            mView.RefreshListBox();
                        }
                    }
                }
                SetButtonEnabledStates(mView.SelectedUserCount, mView.SelectedUserName);
            }
        }

        public void OnDelete(string[] selectedUserNames)
        {
            if (selectedUserNames.Length > 0)
            {
                // The confirmation text is plural when more than one user is selected, and
                // singular otherwise.
                string deleteUserMsg = selectedUserNames.Length > 1
                    ? InSightDisplay.ConfirmUsersDeleteMessage
                    : Resource.ConfirmUserDeleteMessage;

                if (SolmetorMessageBox.Show(deleteUserMsg,
                        Resource.GeneralStringConfirmDelete, SolmetorMessageBoxButtons.YesNo, SolmetorMessageBoxIcons.Question) ==
                    SolmetorDialogResult.Yes)
                {
                    foreach (string selectedUserName in selectedUserNames)
                    {
                        SolmetorUser pEditableUser = mView.UserList[selectedUserName];
                        // The index is looked up again for each name because earlier removals move
                        // the users that follow. For example, after removing index 1, the user
                        // that was at index 3 is now at index 2.
                        int index = mView.UserList.IndexOf(selectedUserName);

                        if (pEditableUser != null)
                        {
                            // Remove the edited user.
                            mView.UserList.RemoveAt(index);
                        }
                    }
                    // The name is cleared so that RefreshListBox does not try to reselect a user
                    // that was just removed.
                    mView.SelectedUserName = "";
                    mView.RefreshListBox();
                }
            }

            SetButtonEnabledStates(mView.SelectedUserCount, mView.SelectedUserName);
        }

        private void SetButtonEnabledStates(int selectedItemsCount, string userName)
        {
            // Set button enabled states.
            mView.EditEnabled = selectedItemsCount == 1;
            if (selectedItemsCount > 0)
            {
                mView.DeleteEnabled = !mView.IsAdminSelected;
            }
            else
            {
                mView.DeleteEnabled = false;
            }

            // Add needs a connected InSight that is not offline and room in the list. For example,
            // with a MaxUserListLength of 10 and 10 users, Add is disabled until one user is
            // deleted.
            mView.AddEnabled = mInSight != null
                               && mInSight.State != SolmetorInSightState.Offline
                               && mView.UserList.Count <
                               mInSight.Sensor.MaxUserListLength;
        }

        public void OnSelectedIndexChanged(int selectedItemsCount, string userName)
        {
            SetButtonEnabledStates(selectedItemsCount, userName);

            // If something is selected, show it when focus is returned to the tab page.
            if (selectedItemsCount > 0)
            {
                // Stores the current row's name, so later refreshes of the view reselect that
                // user.
                mView.SelectedUserName = userName;
                mView.ShowSelectedItem = true;
            }
        }

        #endregion Controller Methods
    }
}
