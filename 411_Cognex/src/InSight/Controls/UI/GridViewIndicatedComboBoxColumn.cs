/*
 * Defines a grid combo-box column whose every constructor forces the DropDownList style, so cells
 * only pick listed values. InitializeEditor copies the column's DropDownSizingMode onto the
 * dropdown editor's element. Data rows get GridIndicatedComboBoxCellElement cells.
 */
using System;

using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI
{
  /// <summary>GridViewComboBoxColumn with support for showing editor indication.</summary>
  public class GridViewIndicatedComboBoxColumn : GridViewComboBoxColumn
  {
    public GridViewIndicatedComboBoxColumn()
    {
      DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
    }

    public GridViewIndicatedComboBoxColumn(string fieldName)
      : base(fieldName)
    {
      DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
    }

    public GridViewIndicatedComboBoxColumn(string uniqueName, string fieldName)
      : base(uniqueName, fieldName)
    {
      DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
    }

    /// <summary>The SizingMode of the dropdown list box</summary>
    public SizingMode DropDownSizingMode
    {
      get;
      set;
    }

    /// <summary>Initializes the editor</summary>
    public override void InitializeEditor(IInputEditor editor)
    {
      // Base setup runs first so the sizing mode set below is not overwritten by it.
      base.InitializeEditor(editor);

      var richBox = editor as RadDropDownListEditor;
      // Editors of any other type get only the base initialization.
      if (richBox == null)
      {
        return;
      }

      var richBoxElement = richBox.EditorElement as RadDropDownListElement;
      if (richBoxElement == null)
      {
        return;
      }

      richBoxElement.DropDownSizingMode = DropDownSizingMode;
    }

    /// <summary>Gets the cell element type.</summary>
    public override Type GetCellType(GridViewRowInfo row)
    {
      // Header, filter and other non-data rows keep the base cell type.
      return row is GridViewDataRowInfo ? typeof(GridIndicatedComboBoxCellElement) : base.GetCellType(row);
    }
  }
}
