/*
 * Declares a WebHMI data-change script item that inherits all its behavior from
 * DataChangeScriptItem and adds no members.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Scripting.Internal.Model;

namespace Cognex.Designer.WebHMI.Controls.Scripts
{
    /// <summary>
    /// The TypeName string matches the class name exactly.
    /// </summary>
    [TypeName("WebHMIDataChangeScriptItem")]
    public class WebHMIDataChangeScriptItem : Cognex.Designer.Scripting.Internal.Model.DataChangeScriptItem
    {
    }
}
