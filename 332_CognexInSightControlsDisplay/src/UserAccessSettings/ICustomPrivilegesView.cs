/*
 * Declares the view contract for a list of custom privileges: setting or appending items, reading
 * and removing the selection, enabling edit and remove controls, and showing a Windows Forms
 * dialog modally.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Display.UserAccessSettings
{
    public interface ICustomPrivilegesView
    {
        bool IsLocal { get; }

        IEnumerable<DisplayableCustomPrivilege> Privileges { get; set; }

        void AddPrivilege(DisplayableCustomPrivilege privilege);

        int SelectionCount { get; }

        bool EditEnabled { get; set; }

        bool RemoveEnabled { get; set; }

        void RemoveSelectedPrivileges();

        void UpdateSelected(DisplayableCustomPrivilege privilege);

        IEnumerable<DisplayableCustomPrivilege> SelectedPrivileges { get; }

        DialogResult ShowModalDialog(Form dialog);

    }
}
