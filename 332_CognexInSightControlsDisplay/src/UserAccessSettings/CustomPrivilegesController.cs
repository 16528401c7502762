/*
 * Holds the presentation logic for editing custom privileges: DisplayableCustomPrivilege pairs a
 * privilege with its assigned flag and display text, and CustomPrivilegesController moves data
 * between Settings and an ICustomPrivilegesView. Load treats a user-defined privilege as assigned
 * when some results cell tag parses as a user-defined privilege tag with a matching UID. Save
 * writes the view's list back only after a Load has run. Add, Edit and Remove work through dialogs
 * shown by the view and change only the view's rows, which Settings receives on the next Save.
 */
using System;
using System.Linq;
using Cognex.InSight.Internal;
using Cognex.InSight.UserAccess.Internal;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.Display.Resources;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Display.UserAccessSettings
{
    public class DisplayableCustomPrivilege
    {
        private readonly SolmetorPrivilege mPrivilege;
        private readonly string mText;

        public SolmetorPrivilege Privilege { get { return mPrivilege; } }
        public string Text { get { return mText; } }
        public bool IsAssigned { get; private set; }

        public DisplayableCustomPrivilege(SolmetorPrivilege privilege, bool isAssigned)
        {
            IsAssigned = isAssigned;
            mPrivilege = privilege;
            // Fixes the display text as name followed by UID in parentheses; for example, name
            // Operator and UID P1 give Operator (P1).
            mText = string.Format("{0} ({1})", privilege.GetBestLocalizedName(), privilege.UID);
        }
    }

    public class CustomPrivilegesController
    {
        private readonly ICustomPrivilegesView mView;
        /// <summary>
        /// Stops Save from overwriting Settings with an empty list when nothing was loaded.
        /// </summary>
        private bool mLoaded;

        public CustomPrivilegesController(ICustomPrivilegesView view)
        {
            mView = view;
        }

    internal UserAccessSettings Settings { get; set; }

        private ISolmetorUserAccessController UserAccessController { get { return Settings.UserAccessController; } }

        public void Load()
        {
            var privilegeTags = Settings.InSight.Results.CellTags
                .Cast<SolmetorCellTag>()
                .Select(t => SolmetorUserDefinedPrivilegeTag.FromTag(t))
                .Where(t => t != null)
                .ToArray();
            // Matches by UID using CustomPrivilegeIDComparison. Tags that FromTag cannot parse
            // were already dropped as null above.
            System.Func<SolmetorPrivilege, bool> isAssigned = p => privilegeTags.Any(a => CustomPrivilegeIDComparison.Equals(a.UID, p.UID));
            mView.Privileges = Settings.UserDefinedPrivileges.Select(p => new DisplayableCustomPrivilege(p, isAssigned(p))).ToList();
            mLoaded = true;
        }

        public void Save()
        {
            if (mLoaded)
            {
                // Writes every row, including rows hidden by the filter, and drops the assigned
                // flags.
                Settings.OverwriteUserDefinedPrivileges(mView.Privileges.Select(p => p.Privilege).ToList());    
            }
        }

        public void SelectedPrivilegeChanged()
        {
            var count = mView.SelectionCount;
            mView.EditEnabled = count == 1;
            // All returns true for an empty selection, which is why Remove also needs count > 0.
            // Remove is therefore enabled only when every selected privilege is unassigned.
            var additional = mView.SelectedPrivileges.All(p => !p.IsAssigned);
            mView.RemoveEnabled = count > 0 && additional;
        }

        private bool PrivilegeExist(String id)
        {
            // Checks the view's current rows, so duplicates of privileges added but not yet saved
            // are caught too.
            return mView.Privileges.Any(p => CustomPrivilegeIDComparison.Equals(p.Privilege.UID, id));
        }

        public void AddPrivilege()
        {
            using (AddEditCustomPrivilegeDialog dialog = new AddEditCustomPrivilegeDialog())
            {
                dialog.Text = String.Format("{0}{1}", InSightDisplay.AddCustomPrivilegeTitle, 
                    mView.IsLocal ? " " + InSightDisplay.LocalCustomPrivileges : String.Empty);

                // Only a new privilege lets the user enter a UID, and it starts unassigned.
                dialog.ShowUID = true;
                dialog.PrivilegeExists = PrivilegeExist;

                if (mView.ShowModalDialog(dialog) == DialogResult.OK)
                {
                    mView.AddPrivilege(new DisplayableCustomPrivilege(dialog.CreatePrivilege(true), false)); 
                }
            }
        }

        public void EditPrivilege(SolmetorPrivilege privilege, bool isAssigned)
        {
            var name = privilege.GetBestLocalizedName();
            using (AddEditCustomPrivilegeDialog dialog = new AddEditCustomPrivilegeDialog())
            {
                dialog.Text = String.Format("{0}{1}", String.Format(InSightDisplay.EditCustomPrivilegeTitle, name),
                    mView.IsLocal ? " " + InSightDisplay.LocalCustomPrivileges : String.Empty);

                // Fills the dialog from the existing privilege and hides the UID field, so the
                // edited privilege keeps its identity and assigned flag.
                dialog.LoadFrom(privilege);
                dialog.ShowUID = false;
                dialog.PrivilegeExists = PrivilegeExist;

                if (mView.ShowModalDialog(dialog) == DialogResult.OK)
                {
                    mView.UpdateSelected(new DisplayableCustomPrivilege(dialog.CreatePrivilege(false), isAssigned)); 
                }
            }
        }

        public void RemovePrivileges()
        {
            String singleConfirmMessage = InSightDisplay.ConfirmSinglePrivilegeRemoveMessage;
            String multiConfirmMessage = InSightDisplay.ConfirmMultiplePrivilegeRemoveMessage;

            SolmetorDialogResult ret = SolmetorMessageBox.Show(
                mView.SelectionCount == 1 ? singleConfirmMessage : multiConfirmMessage,
                InSightDisplay.ConfirmPrivilegeRemoveCaption, 
                SolmetorMessageBoxButtons.YesNo, SolmetorMessageBoxIcons.Question);

            // Only an explicit No cancels; any other result goes on to remove the selected rows.
            if (ret == SolmetorDialogResult.No)
            {
                return;
            }

            mView.RemoveSelectedPrivileges();
        }
    }
}
