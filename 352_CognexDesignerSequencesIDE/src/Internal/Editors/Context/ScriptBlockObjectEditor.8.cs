using System;
using System.Composition;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.IDE.Internal.Actions;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context
{
    using Resources = Cognex.Designer.Sequences.IDE.Properties.Resources; // the namespace Cognex.Designer.Sequences.Resources would hide it
    /// <summary>
    /// Command for reconfiguring a script
    /// </summary>
    [Shared]
    [ExportContextMenuEntry(typeof(Resources), "_ReconfigureScriptIO", null, OrderSet = 1, CategorySet = "0New")]
    [Export(typeof(IScriptConfigurator))]
    [Export(typeof(IObjectEditor))]
    internal class ScriptBlockObjectEditor : SingleSubjectMenuItem, IObjectEditor, IScriptConfigurator
    {
        #region IObjectEditor Members

        /// <summary>
        /// Determines if the editor can edit the specified object
        /// </summary>
        /// <param name="subject">The object to edit</param>
        /// <param name="path">The object's path</param>
        /// <returns>A boolean value indicating whether the editor can edit the object</returns>
        public bool CanOpen(IApplicationComponent subject, string path = "")
        {
            // Only the I/O definition path or an empty path is accepted, so callers passing any
            // other sub-path fall through to false.
            if ((path == Resources.BlockInputOutput ||
                string.IsNullOrEmpty(path)) && 
                subject is ScriptBlock)
            {
                // Script blocks open only in design mode; in any other mode the editor reports it
                // cannot open them.
                return ModeProvider.Mode == Editor.Modes.DevEnvMode.Design;
            }

            return false;
        }

        /// <summary>
        /// Opens the script for editing
        /// </summary>
        /// <param name="subject">The object to edit</param>
        /// <param name="path">The object's path</param>
        public void Open(IApplicationComponent subject, string path = "")
        {
            // Callers are expected to have checked CanOpen first; any subject that is not a
            // ScriptBlock makes this cast throw.
            ScriptBlock block = (ScriptBlock)subject;

            // A block without an I/O definition has nothing to edit yet, so it goes through
            // configuration first.
            if (block.GetDefinition(Resources.BlockInputOutput) != null)
            {
                Scripts.Edit(block, Resources.BlockInputOutput, -1, -1, -1);
            }
            else
            {
                Configure(block);
            }
        }

        #endregion

        #region Overrides

        //For node context menu action
        protected override void InternalExecuteDefault(object subject)
        {
            this.Configure((ScriptBlock)subject);
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            // Visibility follows the same rules as CanOpen, so the menu item hides outside design
            // mode.
            return this.CanOpen(subject as IApplicationComponent, String.Empty);
        }

        protected override bool InternalGetIsEnabled(object subject)
        {
            return true;
        }

        #endregion

        #region IScriptConfigurator Members

        /// <summary>
        /// Checks to see if the script object can be reconfigured
        /// </summary>
        /// <param name="script">The script object</param>
        /// <returns>True if the script object is a script block</returns>
        public bool IsReconfigurable(IScriptableObject script)
        {
            return script is ScriptBlock;
        }

        /// <summary>
        /// Configures a scriptable object
        /// </summary>
        /// <param name="scriptableObject">The scriptable object</param>
        //For UI element action editors
        public void Configure(IScriptableObject scriptableObject)
        {
            // Objects that are not script blocks are ignored silently, matching IsReconfigurable.
            ScriptBlock block = scriptableObject as ScriptBlock;

            if (block == null)
            {
                return;
            }

            string password = null;

            if (block.IsProtected)
            {
                // Cancelling the password prompt aborts the whole reconfiguration with nothing
                // changed.
                if (!ProtectionHelper.TryGetComponentPassword(block, out password))
                {
                    return;
                }
            }

            IProtectable protectableParent;
            protectableParent = ProtectionHelper.GetProtectableParent(block);

            //A protected parent that is not open in an editor has to be unlocked as well
            if (protectableParent != null && protectableParent.IsProtected)
            {
                // An editor already open on the parent is taken to mean it was unlocked, so no
                // second prompt appears.
                bool parentEditorClosed =
                    ServiceLocator.Locator.Current.GetInstance<IDocumentManager>().CurrentDocuments.
                    All(doc => doc.Subject != protectableParent);

                if (parentEditorClosed)
                {
                    string parentPassword;
                    // The parent password only gates entry; it is never used to unprotect the
                    // parent.
                    if (!ProtectionHelper.TryGetComponentPassword(protectableParent, out parentPassword))
                    {
                        return;
                    }
                }
            }

            // Unprotecting happens only after every prompt has succeeded, so an abort never leaves
            // the block unlocked.
            if (password != null)
            {
                block.Unprotect(password);
            }

            bool reconfigureScript = Scripts.ReconfigureScript(block, Resources.BlockInputOutput);

            if (reconfigureScript)
            {
                // Open finds the new I/O definition and goes straight to editing, without calling
                // Configure again.
                Open(block, String.Empty);
            }

            // Protection is restored with the same password whether or not reconfiguration
            // succeeded.
            if (password != null)
            {
                block.ProtectAndKeepPlainTextContent(password);
            }
        }
        #endregion
    }
}
