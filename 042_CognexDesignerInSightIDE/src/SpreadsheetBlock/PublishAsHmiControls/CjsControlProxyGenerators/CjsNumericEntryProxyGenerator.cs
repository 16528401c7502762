using Cognex.Designer.WebHMI;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.WebElements;
using Cognex.InSight.Cell;
using System;

namespace Cognex.Designer.InSight.IDE.SpreadsheetBlock.PublishAsHmiControls.CjsControlProxyGenerators
{
    /// <summary>
    /// Builds a numeric entry for a cell that edits numbers of type T. Cells that don't implement
    /// ISolmetorCellEditNumber&lt;T&gt; for this T get no control, and null is returned.
    /// </summary>
    public class CjsNumericEntryProxyGenerator<T> : CjsProxyGeneratorBase, ICjsControlProxyGenerator
    {
        public string BindingPropertyName => "Value";

        public CjsControlBaseProxy GetControl(SolmetorCell cell, WebPage page)
        {
            CjsNumericEntryProxy numericEntry = null;
            ISolmetorCellEditNumber<T> editNumber = cell as ISolmetorCellEditNumber<T>;
            if (null != editNumber)
            {
                numericEntry = this.AddToPageFromTemplate<CjsNumericEntryProxy>(page, cell.Name);
                if (null != numericEntry)
                {
                    // Limits and value are converted to double because the entry only holds
                    // doubles, whatever T the cell uses.
                    numericEntry.Min = Convert.ToDouble(editNumber.MinValue);
                    numericEntry.Max = Convert.ToDouble(editNumber.MaxValue);
                    numericEntry.Value = Convert.ToDouble(editNumber.Value);
                }
            }
            return numericEntry;
        }
    }
}
