/*
 * Explorer node for a user script whose open-properties action reopens the script's definition
 * through the reconfigure action. When the script is protected and not open in any document, it
 * asks for the password first.
 */
namespace ScriptNodes
{
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.UI.Utils;
    using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.IDE.Internal;
    using Cognex.Designer.Scripting.Internal.Model;
    using System.Linq;

    internal class UserScriptNode : ScriptNode
    {
        private readonly IDocumentManager documentManager;

        // the constructor UserScriptExplorer.UserScriptCategoryNode.CreateNode calls; the category is the parent type
        public UserScriptNode(UserScriptItem script, IDevEnvModeProvider modeProvider, Cognex.Designer.Core.Internal.IRegister register, IDocumentManager documentManager)
            : base(script, typeof(UserScriptExplorer.UserScriptCategoryNode), modeProvider, register)
        {
            this.documentManager = documentManager;
        }

        protected override void ExecuteOpenProperties()
        {
            var us = (UserScriptItem)this.Subject;
            string password = null;

            // An open document for this script skips the prompt, and null is passed as the
            // password.
            if (us.IsProtected && this.documentManager.CurrentDocuments.All(doc => doc.Subject != us))
            {
                if (ProtectionHelper.TryGetComponentPassword(us, out password) == false)
                {
                    // A failed or cancelled prompt ends the action without reconfiguring.
                    return;
                }
            }

            Cognex.Designer.IDE.Internal.Actions.Scripts.ReconfigureScript(us, ScriptItem.ScriptPointName, password); // a script item's one script point
        }
    }
}
