/*
 * Explorer node for one Web HMI data-change script, tied to WebHMIDataChangeCategoryScriptNode as
 * its category type, with renaming turned off.
 */
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.Designer.WebHMI.Controls.Scripts;

namespace Cognex.Designer.WebHMI.IDE.ExplorerIntegration
{
    internal class WebHMIDataChangeScriptNode : ScriptNode
    {
        public WebHMIDataChangeScriptNode(WebHMIDataChangeScriptItem script, IDevEnvModeProvider modeProvider, IRegister register) 
            : base(script, typeof(WebHMIDataChangeCategoryScriptNode), modeProvider, register)
        {
        }

        /// <summary>
        /// The script's name is the tag chosen when the category node created it, so both renaming
        /// flags are false.
        /// </summary>
        public override bool CanRename => false;

        public override bool ShowRename => false;
    }
}
