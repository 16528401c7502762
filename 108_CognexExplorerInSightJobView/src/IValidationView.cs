#region Using directives

using System.Collections.Generic;
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Cell;

#endregion Using directives

namespace Cognex.Explorer.InSight.JobView
{
  /// <summary>
  /// Defines the interface between a web editor validation UI class
  /// and a validation web editing logic class.
  /// </summary>
  public interface IValidationView
  {
    /// <summary>
    /// Update the tree view with the cell / fields in the Spreadsheet.
    /// Not a property because we need so much UI updated every time
    /// this gets refreshed.
    /// </summary>
    void SetNodes(List<TreeNode> nodes);

    /// <summary>
    /// Set the assertions that are currently defined and update the UI.
    /// </summary>
    /// <param name="items">The list of assertions.</param>
    /// <param name="selectedIndex">The index of the item to be highlighted in the listview.</param>
    void SetAssertions(List<ListViewItem> items, int selectedIndex);

    /// <summary>
    /// Update the assertion edit control type combobox.
    /// </summary>
    /// <param name="types">Items to set into the combobox.</param>
    void SetAssertionTypes(List<string> types);

    /// <summary>
    /// The assertion type index that is set or retrieved from
    /// the UI.
    /// </summary>
    int AssertionTypeIndex { get; set; }

    /// <summary>
    /// The assertion type drop-down list enabled state.
    /// </summary>
    bool AssertionTypeEnabled { get; set; }

    /// <summary>
    /// Clear the selection in the assertion list box.
    /// </summary>
    void ClearAssertionListSelection();

    /// <summary>
    /// Clear the selection in the assertion tree view.
    /// </summary>
    void ClearTreeViewSelection();

    /// <summary>
    /// Set the assertion edit control displayed.
    /// </summary>
    /// <param name="editCtl">The edit control to display.</param>
    void SetAssertionEditControl(Control editCtl);

    /// <summary>
    /// Update the item in the assertion list box to reflect a condition change.
    /// </summary>
    /// <param name="name">The name of the assertion.</param>
    /// <param name="subItemText">The text describing the assertion condition.</param>
    void UpdateAssertionListItem(string name, string subItemText);

    /// <summary>
    /// The enabled state of the new button.
    /// </summary>
    bool AddAssertionEnabled { get; set; }

    /// <summary>
    /// The enabled state of the delete button.
    /// </summary>
    bool DeleteAssertionEnabled { get; set; }

    /// <summary>
    /// Enter edit mode on an item in the assertion list by index.
    /// </summary>
    /// <param name="index">The index value of the item to place in edit mode.</param>
    void EditAssertionName(int index);

    /// <summary>
    /// The TreeViewNodes setup by the controller and displayed by the view
    /// of the image files added to the results.
    /// </summary>
    void SetImageFiles(List<TreeNode> fileNodes);

    /// <summary>
    /// The path to the images to be added to the results.
    /// </summary>
    string ImageFolderPath { get; set; }

    /// <summary>
    /// The enabled state of the remove image button in the results tab.
    /// </summary>
    bool RemoveImageEnabled { get; set; }

  }
}
