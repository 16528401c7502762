using System;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Reflection;
using System.Drawing.Drawing2D;

namespace Cognex.VisionPro.Implementation {
#region class CogGridViewCellHelpers
  static class CogGridViewCellHelpers {
    #region ICogGridViewCell interface implementation
    /// <summary>
    /// Only display and binding settings are copied, not Subject. The clone therefore gets a path
    /// without binding, and its setters cannot refresh an editor while it is outside a grid.
    /// </summary>
    public static void CloneHelper(ICogGridViewCell fromCell, ICogGridViewCell toCell) {
      toCell.Path = fromCell.Path;
      toCell.SubjectInUseMode = fromCell.SubjectInUseMode;
      toCell.Electric = fromCell.Electric;
      toCell.ElectricIconAlignment = fromCell.ElectricIconAlignment;
      toCell.ElectricIconHidden = fromCell.ElectricIconHidden;
      toCell.ElectricIconPadding = fromCell.ElectricIconPadding;
      toCell.ErrorIconAlignment = fromCell.ErrorIconAlignment;
      toCell.ErrorIconPadding = fromCell.ErrorIconPadding;
    }

    public static void InitializeEditingControl(ICogGridViewEditingControl control, ICogGridViewCell cell) {
      // We implement some extra error reporting code in all editing controls.  Let's reset
      // any error text here
      ((DataGridViewCell)cell).ErrorText = "";

      // Let comboboxes and other grid controls know to access this tempory instance.
      control.EditingControlColumnIndex = cell.ColumnIndex;
      // Requires the cell to be in a CogGridView.
      cell.CogGridView.EditingControlProvider.Cell = cell;
    }

    /// <summary>
    /// Everything but the binding assignment to make SetSubject/SetPath cl;ean up more.
    /// </summary>
    public static void SetSubjectInternal(ICogGridViewCell cell, ICogChangedEvent subject, string path, CogDataBinding valueBinding, bool guaranteedThreadSafe) {
      // We explicitly allow setting of the subject even if the path is invalid.
      if ((subject != null) && (path != null) && (path != string.Empty)) {
        // A subject is in use if it uses the Gui or has an acquisition queue in progress.
        if (!(cell.CogGridView.SubjectInUse) || (guaranteedThreadSafe)) {
          valueBinding.BindTo(subject, path);
          // Handing the cell to the provider again refreshes the editor, but only if this cell is
          // the one being edited.
          if (cell.OwnCogGridViewEditingControl(cell.RowIndex, cell.ColumnIndex)) {
            cell.CogGridView.EditingControlProvider.Cell = cell;
          }
        }
        else {
          throw new System.Exception("Currently we do not support changing the subject of a cell directly when subject is in use");
        }
      }
    }

    /// <summary>
    /// Everything but the binding assignment to make SetPath/Setsubject cl;ean up more.
    /// </summary>
    public static void SetPathInternal(ICogGridViewCell cell, ICogChangedEvent subject, string path, CogDataBinding valueBinding, bool guaranteedThreadSafe) {
      if ((subject != null) && (path != null) && (path != string.Empty)) {
        if (!(cell.CogGridView.SubjectInUse) || (guaranteedThreadSafe)) {
          valueBinding.BindTo(subject, path);
          if (cell.OwnCogGridViewEditingControl(cell.RowIndex, cell.ColumnIndex)) {
            cell.CogGridView.EditingControlProvider.Cell = cell;
          }
        }
        else {
          throw new System.Exception("Currently we do not support changing the path of a cell directly when subject is in use");
        }
      }
    }

    /// <summary>
    /// Does nothing unless this cell currently owns the editing control.
    /// </summary>
    public static void RefreshEditingControl(ICogGridViewCell cell) {
      // invalidates the editing control and repaints it.
      if (cell.OwnCogGridViewEditingControl(cell.RowIndex, cell.ColumnIndex)) {
        cell.CogGridView.EditingControlProvider.Cell = cell;
      }
    }
    #endregion
  }
  #endregion class CogGridViewCellHelpers

  #region class CogGridViewColumnHelpers
  class CogGridViewColumnHelpers {
    /// <summary>
    /// Sets a property on a column instance and on any existing
    /// shared rows in the grid.
    /// 
    /// Used by our column and cell display classes to help concentrate
    /// as much shared code as possible.
    /// </summary>
    public static void SetColumnPropInternal(ICogGridViewColumn column, string property, object value) {
      CogGridViewColumnHelpers.ThrowIfNoCellTemplate(column);

      PropertyInfo pi;
      ICogGridViewCell cvc = column.CogGridViewCellTemplate;
      // column.CellTemplate is just a DataGridViewCell...we need this
      // object to be an ICogGridViewCell.CellTemplate to get the defaults.
      pi = cvc.GetType().GetProperty(property);
      // The template is changed before any row. The property name must exist on the template's
      // type.
      pi.SetValue(cvc, value, null);
      if (column.DataGridView != null) {
        CogGridViewColumnHelpers.SetPropOnAllCellsInColumn(column.DataGridView, column.Index, property, value);
      }
    }


    public static void ThrowIfNoCellTemplate(ICogGridViewColumn column) {
      if (column.CogGridViewCellTemplate == null)
        throw new InvalidOperationException("Operation cannot be completed because this CogGridViewColumn does not have a CellTemplate.");
    }

    public static void SetPropOnAllCellsInColumn(DataGridView grid, int columnIndex, string property, object value) {
      PropertyInfo pi;
      DataGridViewRowCollection rows = grid.Rows;
      int n = rows.Count;
      for (int i = 0; i < n; ++i) {
        // SharedRow keeps rows shared. Their cells have a row index of -1, so the setters' editor
        // refresh does nothing, and the column is invalidated once after the loop instead.
        DataGridViewRow dr = rows.SharedRow(i);
        ICogGridViewCell cell = dr.Cells[columnIndex] as ICogGridViewCell;
        if (cell != null) {
          pi = cell.GetType().GetProperty(property);
          pi.SetValue(cell, value, null);
        }
      }
      grid.InvalidateColumn(columnIndex);
    }
  }
  #endregion class CogGridViewColumnHelpers

  #region class CogGridViewEditingControlHelpers
  class CogGridViewEditingControlHelpers {
  }
  #endregion class CogGridViewEditingControlHelpers
}
