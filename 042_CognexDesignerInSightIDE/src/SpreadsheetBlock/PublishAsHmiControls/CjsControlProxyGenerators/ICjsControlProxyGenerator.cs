/*
 * Declares generators that build a web HMI control proxy for one spreadsheet cell.
 */
using Cognex.Designer.WebHMI.Controls;
using Cognex.InSight.Cell;

namespace Cognex.Designer.InSight.IDE.SpreadsheetBlock.PublishAsHmiControls.CjsControlProxyGenerators
{
    public interface ICjsControlProxyGenerator
    {
        string BindingPropertyName { get; }
        /// <summary>
        /// Builds the proxy for the given cell on the given web page.
        /// </summary>
        CjsControlBaseProxy GetControl(SolmetorCell cell, WebPage page);
    }
}
