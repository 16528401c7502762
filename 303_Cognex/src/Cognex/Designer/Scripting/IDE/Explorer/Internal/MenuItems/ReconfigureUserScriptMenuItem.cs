/*
 * Adds a context-menu command that reopens a user script's definition. It is shown only for user
 * script items and enabled only in Program mode. On execution it hands the script to the shared
 * reconfigure action. A protected script that no open document has as its subject first needs its
 * password; if the password prompt fails or is cancelled, the command stops.
 */
namespace Cognex.Designer.Scripting.IDE.Explorer.Internal.MenuItems
{
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE.Explorer.ContextMenu;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.UI.Utils;
    using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
    using Cognex.Designer.IDE.Internal;
    using Cognex.Designer.Scripting.Internal.Model;
    using Cognex.Designer.IDE;
    using Cognex.Designer.Scripting.IDE.Properties;
    using System.Linq;
    using System.Composition;

    [ExportContextMenuEntry(typeof(Resources), "ReconfigureScript", null, OrderSet = 1, CategorySet = "2Reconfigure")]
    [Shared]
    public class ReconfigureUserScriptMenuItem : SingleSubjectMenuItem
    {
        private readonly IDocumentManager documentManager;

        [ImportingConstructor]
        public ReconfigureUserScriptMenuItem(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
            : base(modeProvider)
        {
            this.documentManager = documentManager;
        }

        protected override void InternalExecuteDefault(object subject)
        {
            // InternalGetIsVisible shows this entry only for UserScriptItem subjects, and this
            // cast relies on that filter.
            var script = (UserScriptItem)subject;
            string password = null;

            // The password is asked only when the script is protected and not already the subject
            // of an open document; otherwise null goes on as the password.
            if (script.IsProtected && this.documentManager.CurrentDocuments.All(doc => doc.Subject != script))
            {
                if (ProtectionHelper.TryGetComponentPassword(script, out password) == false)
                {
                    // A failed or cancelled prompt leaves the script unchanged and skips
                    // reconfiguration.
                    return;
                }
            }

            Cognex.Designer.IDE.Internal.Actions.Scripts.ReconfigureScript(script, ScriptItem.ScriptPointName, password); // a script item's one script point
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            return subject is UserScriptItem;
        }

        protected override bool InternalGetIsEnabled(object subject)
        {
            return this.ModeProvider.Mode == DevEnvMode.Program; // 036's DevEnvMode names the design mode Program
        }
    }
}
