/*
 * Serves as the object editor, the script configurator and the Reconfigure Script IO context menu
 * entry for ScriptBlock subjects. Opening edits the block's Expression script when a definition
 * for it exists, and reconfigures the block otherwise. Configuring collects any needed passwords
 * and temporarily unprotects the block. It then runs the reconfiguration, opens the block again
 * when that reports success, and finally restores protection.
 */
using System.Composition;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context
{
    using Resources = Cognex.Designer.Sequences.IDE.Properties.Resources; // the namespace Cognex.Designer.Sequences.Resources would hide it
    [Export(typeof (IObjectEditor))]
    [Export(typeof (IScriptConfigurator))]
    [Shared]
    [ExportContextMenuEntry(typeof (Resources), "_ReconfigureScriptIO", CategorySet = "0New", OrderSet = 1.0)]
    internal class ScriptBlockObjectEditor : SingleSubjectMenuItem, IObjectEditor, IScriptConfigurator
    {
        public bool CanOpen(IApplicationComponent subject, string path = "")
        {
            // Only ScriptBlocks in Edit mode qualify, and only for a null, empty or Expression
            // path.
            if (subject is ScriptBlock &&
                (string.IsNullOrEmpty(path) || path == Resources.Expression) &&
                ModeProvider.Mode == DevEnvMode.Edit)
            {
                return true;
            }
            return false;
        }

        public void Open(IApplicationComponent subject, string path = "")
        {
            ScriptBlock scriptBlock = (ScriptBlock) subject;
            bool flag = scriptBlock.GetDefinition(Resources.Expression) != null;
            if (flag)
            {
                Actions.Scripts.Edit(scriptBlock, Resources.Expression, -1, -1, -1);
            }
            else
            {
                Configure(scriptBlock);
            }
        }

        /// <summary>
        /// The direct cast throws for any subject that is not a ScriptBlock.
        /// </summary>
        protected override void InternalExecuteDefault(object subject)
        {
            Configure((ScriptBlock) subject);
        }

        /// <summary>
        /// A subject that is not an IApplicationComponent becomes null, which fails the ScriptBlock
        /// test in CanOpen.
        /// </summary>
        protected override bool InternalGetIsVisible(object subject)
        {
            return this.CanOpen(subject as IApplicationComponent, "");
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
            ScriptBlock scriptBlock = scriptableObject as ScriptBlock;
            if (scriptBlock == null)
            {
                return;
            }
            string password = (string) null;
            // A protected block aborts unless its password is obtained; an unprotected block keeps
            // password null, which later skips both the unprotect and the re-protect steps.
            if (scriptBlock.IsProtected && !ProtectionHelper.TryGetComponentPassword((IProtectable) scriptBlock, out password))
            {
                return;
            }
            IProtectable protectableParent = (IProtectable) ProtectionHelper.GetProtectableParent((IApplicationComponent) scriptableObject);
            if (protectableParent != null && protectableParent.IsProtected)
            {
                string parentPassword;
                // The parent password is asked for only when the protected parent is not the
                // subject of any open document; failing to get it aborts, and the value itself is
                // not used afterwards.
                if (Locator.Current.GetInstance<IDocumentManager>().CurrentDocuments.All(doc => (object) doc.Subject != protectableParent) &&
                    !ProtectionHelper.TryGetComponentPassword(protectableParent, out parentPassword))
                {
                    return;
                }
            }
            if (password != null)
            {
                scriptBlock.Unprotect(password);
            }
            if (Actions.Scripts.ReconfigureScript(scriptBlock, Resources.Expression))
            {
                Open(scriptBlock, "");
            }
            // Protection is restored whether or not reconfiguration succeeded, keeping the
            // plain-text content.
            if (password == null)
                return;
            scriptBlock.ProtectAndKeepPlainTextContent(password);
        }
    }
}
