/*
 * Opens the reconfigure action for a user script node, asking for the password first when the
 * script is protected and no open document already shows it.
 */
namespace ScriptExplorerNodes {
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;
    using Cognex.Designer.UI.Utils;
    using System;
    using System.Linq;


    internal class UserScriptNode : Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal.ScriptNode {

        private readonly IDocumentManager documentManager;

        protected override void ExecuteOpenProperties() {
            // A direct cast, so a subject of any other type throws here.
            Cognex.Designer.Scripting.Internal.Model.UserScriptItem scriptItem = (Cognex.Designer.Scripting.Internal.Model.UserScriptItem)(base.Subject);
            String password = null;
            // A password is requested only for a protected script that no open document uses as
            // its subject; a failed request ends the method, while an open document leaves the
            // password null.
            if (scriptItem.IsProtected
                && System.Linq.Enumerable.All<Cognex.Designer.IDE.Documents.DocumentEditor>(this.documentManager.CurrentDocuments, doc => !object.ReferenceEquals(doc.Subject, scriptItem))
                && !Cognex.Designer.UI.Utils.ProtectionHelper.TryGetComponentPassword(((Cognex.Designer.Core.Project.IProtectable)(scriptItem)), out password)) {
                return;
            }
            Cognex.Designer.IDE.Internal.Actions.Scripts.ReconfigureScript(scriptItem, global::Resources.StringTable.zCdnVlyvLD(3172), password);
        }
    }
}
