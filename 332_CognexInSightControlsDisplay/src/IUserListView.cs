/*
 * View for a user list. The presenter sets the user collection, the enablement of add, edit and
 * delete, and the selection. It reads the selection count and admin state, and calls
 * RefreshListBox to redraw.
 */
using Cognex.InSight.Sensor;

namespace Cognex.InSight.Controls.Display
{
    public interface IUserListView
    {

        SolmetorUserCollection UserList { get; set; }

        bool AddEnabled { set; }

        bool EditEnabled { set; }

        bool DeleteEnabled { set; }

        bool ShowSelectedItem { get; set; }

        int SelectedItemIndex { get; set; }

        string SelectedUserName { get; set; }

        bool IsAdminSelected { get;}

        int SelectedUserCount { get; }

        void RefreshListBox();
    }
}
