using System.Windows.Forms;

namespace Cognex.VisionPro.Implementation {
  /// <summary>
  /// The editing control associated with the CogGridViewComboBoxCell.
  /// </summary>
  public class CogGridViewComboBoxEditingControl :
    DataGridViewComboBoxEditingControl,
    IDataGridViewEditingControl,
    ICogGridViewEditingControl {
    #region                                                     
    /// <summary>
    /// Set from the cell when editing begins, and compared with the cell's column to decide which
    /// cell owns this editor.
    /// </summary>
    private int mColumnIndex;

    /// <summary>
    /// Do not call this directly.
    /// </summary>
    public int EditingControlColumnIndex {
      get { return mColumnIndex; }
      set { mColumnIndex = value; }
    }

    /// <summary>
    /// The default implementation eats escape characters and this 
    /// restores this functionality.
    /// </summary>
    public override bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey) {
      // Modifier bits are masked off, so Escape with Shift, Ctrl or Alt is claimed too. Every
      // other key goes to the base.
      Keys keyCode = keyData & Keys.KeyCode;
      // Let the CogGridView handle the escape key.
      if (keyCode == Keys.Escape) {
        return true;
      }
      return base.EditingControlWantsInputKey(keyData, dataGridViewWantsInputKey);
    }
    #endregion
  }
}
