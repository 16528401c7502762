/*
 * Turns a list box cell into a selection box control on a web page, named by the cell's symbolic
 * tag. Its table lists each choice with its index, and its selected index starts at the cell's
 * value. Any other cell type, or a failed add to the page, gives null.
 */
using Cognex.Designer.WebHMI;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.WebElements;
using Cognex.InSight.Cell;
using System.Collections.Generic;

namespace Cognex.Designer.InSight.IDE.SpreadsheetBlock.PublishAsHmiControls.CjsControlProxyGenerators
{
    public class CjsSelectionBoxProxyGenerator : CjsProxyGeneratorBase, ICjsControlProxyGenerator
    {
        public string BindingPropertyName => "SelectedIndex";

        public CjsControlBaseProxy GetControl(SolmetorCell cell, WebPage page)
        {
            CjsSelectionBoxProxy selectionBox = null;
            SolmetorCellListBox listBox = cell as SolmetorCellListBox;
            if (listBox != null)
            {
                selectionBox = AddToPageFromTemplate<CjsSelectionBoxProxy>(page, cell.SymbolicTag);
                if (selectionBox != null)
                {
                    var table = new[] { "Name", "Value" };
                    var rows = new List<string[]>();
                    // Each selection gets one row pairing the item text with its index as text;
                    // items "Red" and "Blue" give rows ("Red", "0") and ("Blue", "1").
                    for (int i = 0; i < listBox.NumSelections; i++)
                        rows.Add(new[] { (string)listBox.Items[i], i.ToString() });
                    selectionBox.Content = new global::Cognex.Designer.Database.TableData(table, rows.ToArray());
                    selectionBox.SelectedIndex = listBox.Value;
                }
            }
            return selectionBox;
        }
    }
}
