/*
 * Shows a float cell in a label as text formatted to a fixed number of decimal places.
 */
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.WebElements;
using Cognex.InSight.Cell;

namespace Cognex.Designer.InSight.IDE.SpreadsheetBlock.PublishAsHmiControls.CjsControlProxyWrappers
{
    public class CjsLabelProxyWrapperFromFloat : CjsLabelProxyWrapper
    {
        private readonly int m_decimalPlaces;

        protected override void CreateBinding(string tagName, CjsControlBaseProxy control, string propertyName)
        {
            // For tag "Cell1" with two places, the bound expression is
            // "Cell1.FormatNumberDecimal(2)".
            AddBinding($"{tagName}.FormatNumberDecimal({m_decimalPlaces})", control, propertyName);
        }
    }
}
