/*
 * Turns a string edit cell into a text box control on a web page, named by the cell's symbolic
 * tag, and carries over the cell's character limit and current text; any other cell type, or a
 * failed add to the page, gives null.
 */
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.WebElements;
using Cognex.InSight.Cell;

namespace Cognex.Designer.InSight.IDE.SpreadsheetBlock.PublishAsHmiControls.CjsControlProxyGenerators
{
    public class CjsTextBoxProxyGenerator : CjsProxyGeneratorBase, ICjsControlProxyGenerator
    {
        public string BindingPropertyName => "Text";

        public CjsControlBaseProxy GetControl(SolmetorCell cell, Cognex.Designer.WebHMI.Controls.WebPage page)
        {
            CjsTextBoxProxy textBox = null;
            SolmetorCellEditString editString = cell as SolmetorCellEditString;
            if (editString != null)
            {
                textBox = AddToPageFromTemplate<CjsTextBoxProxy>(page, cell.SymbolicTag);
                if (textBox != null)
                {
                    // MaxLength takes the cell's character limit unchanged.
                    textBox.MaxLength = editString.MaxChars;
                    // The cell's text is read through the SolmetorCell base type.
                    textBox.Text = ((SolmetorCell)editString).Text;
                }
            }
            return textBox;
        }
    }
}
