/*
 * Declares a data-change script item whose override of the low-priority tag value handler is empty
 * and does not call the base handler.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Scripting.Internal.Model;

namespace Cognex.Designer.WebHMI.Controls.Scripts
{
    [TypeName("WebHMIDataChangeScriptItem")]
    public class WebHMIDataChangeScriptItem : DataChangeScriptItem
    {
        protected override void OnTagProxyLowPriorityValueChanged(object sender, ValueChangedEventArgs e)
        {
        }
    }
}
