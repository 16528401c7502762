/*
 * Adds a context-menu command that reconfigures a user script. Protected scripts are unprotected
 * with a password obtained from ProtectionHelper before the reconfigure call, then protected again
 * with that same password. The entry appears only for UserScriptItem subjects and is enabled only
 * in design mode.
 */
using System.Composition;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.IDE.Internal.Actions;
using Cognex.Designer.Scripting.IDE.Properties;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.Designer.UI.Utils;

// ReSharper disable once CheckNamespace
namespace Cognex.Designer.Scripting.IDE.Explorer.Internal.MenuItems
{
    [ExportContextMenuEntry(typeof (Resources), "ReconfigureScript",
        CategorySet = "2Reconfigure",
        OrderSet = 1d)]
    [Shared]
    public class ReconfigureUserScriptMenuItem : SingleSubjectMenuItem
    {
        protected override void InternalExecuteDefault(object subject)
        {
            var userScript = (UserScriptItem) subject;
            // pw stays null for unprotected scripts, so the check after reconfiguring re-protects
            // only scripts that were unprotected here.
            string pw = null;

            if (userScript.IsProtected)
            {
                // When no password is obtained, the method returns before unprotecting or
                // reconfiguring, so the script is left as it was.
                if (!ProtectionHelper.TryGetComponentPassword(userScript, out pw))
                    return;

                userScript.Unprotect(pw);
            }

            Scripts.ReconfigureScript(userScript, Cognex.Designer.Editor.Resources.OK);

            if (pw != null)
                userScript.ProtectAndKeepPlainTextContent(pw);
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            return subject is UserScriptItem;
        }

        protected override bool InternalGetIsEnabled(object subject)
        {
            return ModeProvider.Mode == DevEnvMode.Design;
        }
    }
}
