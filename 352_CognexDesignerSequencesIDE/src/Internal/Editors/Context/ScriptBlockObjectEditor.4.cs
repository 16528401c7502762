/*
 * Serves as the object editor, the script configurator and an explorer context-menu entry for
 * script blocks. Opening a block that already has a script definition goes straight to editing
 * that definition, while a block without one is configured first. Configuring checks password
 * protection on the block and on its protectable parent, asks for the script to be reconfigured,
 * and calls Open again when that reports success.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;
using System.Composition;
using System.Linq;
using Actions = Cognex.Designer.IDE.Internal.Actions;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context
{
    using Resources = Cognex.Designer.Sequences.IDE.Properties.Resources; // the namespace Cognex.Designer.Sequences.Resources would hide it
    [ExportContextMenuEntry(typeof(Resources), "_ReconfigureScriptIO", OrderSet = 1, CategorySet = "0New")]
    [Export(typeof(IObjectEditor))]
    [Export(typeof(IScriptConfigurator))]
    [Shared]
    class ScriptBlockObjectEditor : SingleSubjectMenuItem, IObjectEditor, IScriptConfigurator
    {
        public bool CanOpen(IApplicationComponent subject, string path = "")
        {
            // Opening is offered only in design mode, and only for the default path or the script
            // definition path.
            return (subject is ScriptBlock &&
                    (string.IsNullOrEmpty(path) || path == SequencesPackage.Names.Scripts.DefinitionPath) &&
                    this.ModeProvider.Mode == Editor.Modes.DevEnvMode.Design);
        }

        /// <summary>
        /// The direct cast throws InvalidCastException for any subject that is not a ScriptBlock.
        /// </summary>
        public void Open(IApplicationComponent subject, string path = "")
        {
            ScriptBlock scriptBlock = (ScriptBlock)subject;
            if (scriptBlock.GetDefinition(SequencesPackage.Names.Scripts.DefinitionPath) != null)
            {
                Actions.Scripts.Edit(scriptBlock, SequencesPackage.Names.Scripts.DefinitionPath, -1, -1, -1);
            }
            else
            {
                Configure(scriptBlock);
            }
        }

        protected override void InternalExecuteDefault(object subject)
        {
            Configure((ScriptBlock)subject);
        }

        /// <summary>
        /// The menu entry shows under the same conditions as opening. The path is left empty, which
        /// passes the path check, so only the subject type and design mode decide; a subject that
        /// is not an IApplicationComponent becomes null and fails.
        /// </summary>
        protected override bool InternalGetIsVisible(object subject)
        {
            return this.CanOpen(subject as IApplicationComponent);
        }

        /// <summary>
        /// Whenever the entry is visible, it is also enabled.
        /// </summary>
        protected override bool InternalGetIsEnabled(object subject)
        {
            return true;
        }

        /// <summary>
        /// Only script blocks are reconfigurable here, which matches the type check at the start of
        /// Configure.
        /// </summary>
        public bool IsReconfigurable(IScriptableObject script)
        {
            return script is ScriptBlock;
        }

        public void Configure(IScriptableObject scriptableObject)
        {
            var scriptBlock = scriptableObject as ScriptBlock;
            if (scriptBlock == null)
            {
                return;
            }

            var documentManager = Locator.Current.GetInstance<IDocumentManager>(null);
            string password = null;
            // A password is requested only when the block is protected and no open document has it
            // as its subject. If no password is obtained, configuration stops. If such a document
            // is open, password stays null.
            if (documentManager.CurrentDocuments.All((doc) => !ReferenceEquals(doc.Subject, scriptBlock)) &&
                scriptBlock.IsProtected &&
                !ProtectionHelper.TryGetComponentPassword(scriptBlock, out password))
            {
                return;
            }

            // The protectable parent, if there is one, is handled the same way: a protected parent
            // that is not open as a document must yield a password before configuration can
            // continue.
            IProtectable protectableParent = ProtectionHelper.GetProtectableParent(scriptBlock);
            if (protectableParent != null &&
                protectableParent.IsProtected &&
                documentManager.CurrentDocuments.All((doc) => !ReferenceEquals(doc.Subject, protectableParent)) &&
                !ProtectionHelper.TryGetComponentPassword(protectableParent, out string parentPassword))
            {
                return;
            }

            // Because Open runs after a successful reconfiguration, the definition is edited if
            // one now exists.
            if (Actions.Scripts.ReconfigureScript(scriptBlock, SequencesPackage.Names.Scripts.DefinitionPath, password))
            {
                this.Open(scriptBlock);
            }
        }
    }
}
