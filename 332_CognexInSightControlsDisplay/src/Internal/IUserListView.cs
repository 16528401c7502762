/*
 * Lets a caller bind a user collection to a list view, select users by index or name, and toggle
 * the add, edit and delete buttons.
 */
using System.Windows.Forms;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.Controls.Display.Internal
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
        ListView.SelectedListViewItemCollection SelectedItems { get; }
        void RefreshListBox();
    }
}
