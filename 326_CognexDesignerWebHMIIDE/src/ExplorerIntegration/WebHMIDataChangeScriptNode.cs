/*
 * Explorer node for a WebHMI data-change script that both disallows and hides renaming, so the
 * name stays equal to the resolved tag the category node uses to find the script.
 */
using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.WebHMI.Controls.Scripts;
using Cognex.Designer.WebHMI.IDE.Properties;

namespace Cognex.Designer.WebHMI.IDE.ExplorerIntegration
{
    internal class WebHMIDataChangeScriptNode : ScriptNode
    {
        public override bool CanRename { get { return false; } }

        public override bool ShowRename { get { return false; } }
    }
}
