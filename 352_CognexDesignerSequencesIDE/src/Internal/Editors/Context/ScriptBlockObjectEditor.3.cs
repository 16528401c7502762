/*
 * Lets script blocks be opened and reconfigured from the IDE, both as an object editor and as a
 * context-menu entry. Open edits the program script when its definition exists and otherwise falls
 * back to Configure. Configure checks password protection on the block and on its protectable
 * parent, then reconfigures the script and, if that succeeds, goes through Open again. The menu
 * entry is visible under the same conditions as CanOpen and is always enabled.
 */
using System;
using System.Composition;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Sequences.IDE.Package;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.Sequences.IDE.Views;
using Cognex.Designer.IDE.Internal.Actions;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context
{
    using Resources = Cognex.Designer.Sequences.IDE.Properties.Resources; // the namespace Cognex.Designer.Sequences.Resources would hide it
    [
        Export(typeof(IScriptConfigurator)), 
        ExportContextMenuEntry(typeof(Resources), "_ReconfigureScriptIO", CategorySet = "0New", OrderSet = 1),
        Shared,
        Export(typeof(IObjectEditor))
    ]
    internal class ScriptBlockObjectEditor : SingleSubjectMenuItem, IObjectEditor, IScriptConfigurator
    {
        /// <summary>
        /// Returns true only for a script block, only in design mode, and only for an empty path or
        /// the program script id.
        /// </summary>
        public bool CanOpen(IApplicationComponent subject, string path = "")
        {
            if (subject is ScriptBlock &&
                (String.IsNullOrEmpty(path) || path == Constants.PROGRAM_SCRIPTID) &&
                ModeProvider.Mode == DevEnvMode.Design)
                return true;

            return false;
        }

        public void Open(IApplicationComponent subject, string path = "")
        {
            var ss = (ScriptBlock)subject;
            // Without a program script definition there is nothing to edit, so the user is sent to
            // configure the script instead.
            if (ss.GetDefinition(Constants.PROGRAM_SCRIPTID) != null)
                Actions.Scripts.Edit(ss, Constants.PROGRAM_SCRIPTID, -1, -1, -1);
            else
                Configure(ss);
        }

        protected override void InternalExecuteDefault(object subject)
        {
            Configure((ScriptBlock)subject);
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            // A subject that is not an application component becomes null, and CanOpen then
            // returns false because null is not a ScriptBlock.
            return CanOpen(subject as IApplicationComponent);
        }

        protected override bool InternalGetIsEnabled(object subject)
        {
            return true;
        }

        public bool IsReconfigurable(IScriptableObject script)
        {
            return script is ScriptBlock;
        }

        public void Configure(IScriptableObject scriptableObject)
        {
            var sBlock = scriptableObject as ScriptBlock;
            // Any other scriptable object is ignored without a message.
            if (sBlock == null) return;

            var docMgr = Locator.Current.GetInstance<IDocumentManager>();
            string protectedPassw = null;

            // A password is asked for only if the block is protected and not already open in a
            // document. If that prompt fails, nothing changes. The password it returns is passed
            // on to the reconfigure call.
            if (docMgr.CurrentDocuments.All(doc => doc.Subject != sBlock) &&
                sBlock.IsProtected &&
                !ProtectionHelper.TryGetComponentPassword(sBlock, out protectedPassw))
                return;

            var protectableParent = ProtectionHelper.GetProtectableParent(scriptableObject);
            if (protectableParent != null)
            {
                // The parent's password is checked the same way, but it is thrown away and serves
                // only as a gate.
                if (protectableParent.IsProtected &&
                    docMgr.CurrentDocuments.All(doc => doc.Subject != protectableParent) &&
                    !ProtectionHelper.TryGetComponentPassword(protectableParent, out _))
                    return;
            }

            // Open runs only after a successful reconfigure. It then edits the script if its
            // definition exists.
            if (Actions.Scripts.ReconfigureScript(sBlock, Constants.PROGRAM_SCRIPTID, protectedPassw))
                Open(sBlock);
        }

    }
}
