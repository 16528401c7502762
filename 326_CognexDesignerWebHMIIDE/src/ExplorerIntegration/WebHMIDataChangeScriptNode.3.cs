/*
 * Keeps the WebHMI data-changed script from being renamed in the Explorer: CanRename and
 * ShowRename both return false, and all other behavior comes from ScriptNode.
 */
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;

using Cognex.Designer.IDE.Internal;

namespace Cognex.Designer.WebHMI.IDE.ExplorerIntegration
{
    /// <summary>
    /// A ScriptNode subclass that represents the WebHMI Data Changed Script.
    /// </summary>
    internal class WebHMIDataChangeScriptNode : ScriptNode
    {
        public override bool CanRename
        {
            get
            {
                return false;
            }
        }

        public override bool ShowRename
        {
            get
            {
                return false;
            }
        }
    }
}
