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

        protected override void ExecuteOpenProperties()
        {
            var us = (UserScriptItem)this.Subject;
            string password = null;

            // A password is asked for only when the script is protected and no open document has
            // it as subject. For an open script, or one that is not protected, the password stays
            // null.
            if (us.IsProtected && this.documentManager.CurrentDocuments.All(doc => doc.Subject != us))
            {
                // If no password is obtained, the properties are not opened at all.
                if (ProtectionHelper.TryGetComponentPassword(us, out password) == false)
                {
                    return;
                }
            }

            Actions.Scripts.ReconfigureScript(us, Scripting_IDE.Scripts_Script, password);
        }
    }
}
