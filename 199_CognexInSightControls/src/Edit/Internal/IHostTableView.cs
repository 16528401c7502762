/*
 * Host table view contract. A presenter fills Items, listens for Add, Edit, Remove, Accept and
 * SelectionChanged, and sets the enabled state of each button. SelectedCount and SelectedItems let
 * it check what the user picked.
 */
using System;
using System.Collections.Generic;

namespace Cognex.InSight.Controls.Edit.Internal
{
  public interface IHostTableView
  {
    bool FavorHostTableOverDns { get; set; }

    bool ShowFavorHostTableOverDns { get; set; }

    bool AddEnabled { get; set; }

    bool EditEnabled { get; set; }

    bool DeleteEnabled { get; set; }

    int SelectedCount { get; }

    System.Collections.Generic.IList<HostTableItem> Items { get; set; }

    System.Collections.Generic.IEnumerable<HostTableItem> SelectedItems { get; }

    bool IsIconEditable { get; set; }

    event EventHandler Add;

    event EventHandler Edit;

    event EventHandler Remove;

    event EventHandler Accept;

    event EventHandler SelectionChanged;

    /// <summary>
    /// Receives both the entry currently shown and the entry that should take its place.
    /// </summary>
    void Update(HostTableItem current, HostTableItem desired);
  }
}
