/*
 * Replaces the grid's copy output with the Parameters cell of the selected rows; each SetData call
 * overwrites the previous one, so the last row enumerated is what gets copied.
 */
using System.Windows.Forms;
using Cognex.Telvaren.Controls;

namespace Cognex.Telvaren.WaferID.UI {
    public class CustomClipboardDataGridView : DataGridView {
        public override DataObject GetClipboardContent() {
            DataObject data = new DataObject();
            foreach (object rowSelected in SelectedRows) {
                data.SetData(DataFormats.UnicodeText, ((DataGridViewRow) rowSelected).Cells["Parameters"].Value);
            }
            return data;
        }
    }
}
