/*
 * Context menu entry that reconfigures a user script. A protected script is first unprotected with
 * a password obtained through ProtectionHelper, then reconfigured, then protected again with the
 * same plain content. Nothing happens if no password is obtained.
 */
using System.Composition;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.IDE.Internal.Actions;
using Cognex.Designer.Scripting.IDE.Properties;
using Cognex.Designer.Scripting.IDE.Extensions;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.Designer.UI.Utils;
using System;

namespace Cognex.Designer.Scripting.IDE.Explorer.Internal.MenuItems {
    [Shared]
    [ExportContextMenuEntry(typeof(Resources), "ReconfigureScript", CategorySet = "2Reconfigure", OrderSet = 1.0)]
    public class ReconfigureUserScriptMenuItem : SingleSubjectMenuItem {
        protected override void InternalExecuteDefault(Object subject) {
            UserScriptItem scriptItem = (UserScriptItem)subject;
            string plainContent = null;

            // When the password lookup fails, the method returns before reconfiguring, and the
            // script stays protected.
            if (scriptItem.IsProtected) {
                if (ProtectionHelper.TryGetComponentPassword(scriptItem, out plainContent)) {
                    scriptItem.Unprotect(plainContent);
                }
                else {
                    return;
                }
            }

            Scripts.ReconfigureScript(scriptItem, ScriptAndFunctions.SaveReconfigureScriptMenuItem);

            // plainContent is set only in the protected branch, so a script that started
            // unprotected is not protected here.
            if (plainContent != null) {
                scriptItem.ProtectAndKeepPlainTextContent(plainContent);
            }
        }

        protected override Boolean InternalGetIsVisible( Object subject )
        {
            return subject is UserScriptItem;
        }

        /// <summary>
        /// Enabled only in Design mode. Visibility above depends only on the subject's type.
        /// </summary>
        protected override Boolean InternalGetIsEnabled( Object subject )
        {
            return this.ModeProvider.Mode == DevEnvMode.Design;
        }
    }
}
