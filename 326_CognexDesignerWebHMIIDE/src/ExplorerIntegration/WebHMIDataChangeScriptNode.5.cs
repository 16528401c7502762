/*
 * Explorer node for one WebHMI data-change script that both forbids and hides renaming, so the
 * name the category node gave it from the chosen tag stays fixed.
 */
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.WebHMI.Controls.Scripts;
using Res = Cognex.Designer.WebHMI.IDE.Properties.Resources;

namespace Cognex.Designer.WebHMI.IDE.ExplorerIntegration
{
    internal class WebHMIDataChangeScriptNode : ScriptNode
    {
        /// <inheritdoc />
        public override bool CanRename => false;

        /// <inheritdoc />
        public override bool ShowRename => false;
    }
}
