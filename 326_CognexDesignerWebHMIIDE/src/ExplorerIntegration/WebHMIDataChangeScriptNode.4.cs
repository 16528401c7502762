namespace Cognex.Designer.WebHMI.IDE.ExplorerIntegration
{
    using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;

    /// <summary>
    /// Node for the item in the tree for the Web HMI data change script.
    /// </summary>
    internal class WebHMIDataChangeScriptNode : ScriptNode
    {
        /// <summary>
        /// The script's name is the tag it watches, so renaming from the tree is turned off.
        /// </summary>
        public override bool CanRename => false;

        public override bool ShowRename => false;
    }
}
