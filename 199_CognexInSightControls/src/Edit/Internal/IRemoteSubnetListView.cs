/*
 * Index-addressed list of remote subnet entries with add, edit and delete buttons. ConfirmDelete
 * returns the user's answer as a bool, so a presenter can make RemoveAt depend on it.
 */
using Cognex.InSight.Sensor;

namespace Cognex.InSight.Controls.Edit.Internal
{
  public interface IRemoteSubnetListView
  {
    int SelectedItemCount { get; }

    int SelectedIndex { get; }

    SolmetorRemoteSubnetEntry this[int index] { get; set; }

    bool AddEnabled { get; set; }

    bool EditEnabled { get; set; }

    bool DeleteEnabled { get; set; }

    void Add(SolmetorRemoteSubnetEntry entry);

    bool ConfirmDelete();

    void RemoveAt(int index);
  }
}
