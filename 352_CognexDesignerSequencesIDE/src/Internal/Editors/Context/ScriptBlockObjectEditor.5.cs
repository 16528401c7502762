using Cognex.Designer.Core.Project;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;
using System.Composition;
using System.Linq;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context
{
    using Resources = Cognex.Designer.Sequences.IDE.Properties.Resources; // the namespace Cognex.Designer.Sequences.Resources would hide it
    [ExportContextMenuEntry(typeof(Resources), "_ReconfigureScriptIO", OrderSet = 1,
        CategorySet = "0New")]
    [Export(typeof(IObjectEditor))]
    [Export(typeof(IScriptConfigurator))]
    [Shared]
    internal class ScriptBlockObjectEditor : SingleSubjectMenuItem, IObjectEditor, IScriptConfigurator
    {
        #region Methods

        public bool CanOpen(Core.IApplicationComponent subject, string path = "")
        {
            if (subject is ScriptBlock &&
                (string.IsNullOrEmpty(path) || path == ScriptBlock.ScriptPropertyName))
            {
                // Script blocks open only in Developing mode; any other mode hides the menu entry
                // and refuses to open.
                return ModeProvider.Mode == DevEnvMode.Developing;
            }
            return false;
        }

        /// <summary>
        /// Opens the document for subject.
        /// </summary>
        /// <param name="subject">The subject identifies the document which will be opened.</param>
        public void Open(Core.IApplicationComponent subject, string path = "")
        {
            ScriptBlock script = (ScriptBlock)subject;

            // A block with no script definition yet goes through configuration first, which opens
            // the editor itself on success.
            if (script.GetDefinition(ScriptBlock.ScriptPropertyName) == null)
            {
                // if there isn't a script then create one
                Configure(script);
                return;
            }

            Actions.Scripts.Edit(script, ScriptBlock.ScriptPropertyName);
        }
        #endregion

        #region IMenuItem implementation
        protected override void InternalExecuteDefault(object subject)
        {
            // The menu entry always reconfigures, even when a script already exists, unlike Open.
            Configure((ScriptBlock)subject);
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            // Visibility follows CanOpen, so the entry shows only for script blocks while
            // developing.
            return CanOpen(subject as Core.IApplicationComponent);
        }

        protected override bool InternalGetIsEnabled(object subject)
        {
            return true;
        }
        #endregion

        #region IScriptConfigurator implementation

        /// <summary>
        /// This method determines if the script can be reconfigured.
        /// </summary>
        /// <param name="script">The script to check.</param>
        /// <returns>True if the script can be reconfigured, False otherwise.</returns>
        public bool IsReconfigurable(IScriptableObject script)
        {
            return script is ScriptBlock;
        }

        /// <summary>
        /// This method handles the Configuration of the script.
        /// </summary>
        /// <param name="scriptableObject">The script and its inputs/outputs to configure.</param>
        public void Configure(IScriptableObject scriptableObject)
        {
            ScriptBlock scriptBlock = scriptableObject as ScriptBlock;
            if (null == scriptBlock)
            {
                return;
            }
            IDocumentManager documentManager = Locator.Current.GetInstance<IDocumentManager>();
            string componentPassword = null;

            //If the block is not open, make sure it is unlocked.
            //If its password was not supplied, return.
            if (documentManager.CurrentDocuments.All(doc => (doc.Subject != scriptBlock)) &&
                scriptBlock.IsProtected &&
                !ProtectionHelper.TryGetComponentPassword(scriptBlock, out componentPassword))
            {
                return;
            }

            // The enclosing protectable item must be unlocked too, or reconfiguring is abandoned.
            IProtectable protectableParent = ProtectionHelper.GetProtectableParent(scriptableObject);

            //Make sure the sequence is unlocked.
            //If lock password was not supplied, return.
            string parentPassword;
            // The parent's password is only checked here; unlike the block's password, it is not
            // passed on to the reconfigure call.
            if (protectableParent != null && protectableParent.IsProtected &&
                documentManager.CurrentDocuments.All(doc => (doc.Subject != protectableParent)) &&
                !ProtectionHelper.TryGetComponentPassword(protectableParent, out parentPassword))
            {
                return;
            }

            //Reconfigure editor
            if (Actions.Scripts.ReconfigureScript(scriptBlock, ScriptBlock.ScriptPropertyName, componentPassword))
            {
                //Open the editor
                Open(scriptBlock);
            }
        }

        #endregion
    }
}
