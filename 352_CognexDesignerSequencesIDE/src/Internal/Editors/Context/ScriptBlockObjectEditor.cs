/*
 * Acts as the object editor, the script configurator and a context-menu entry for reconfiguring
 * ScriptBlock I/O, all through one shared instance. Open sends a block that has no definition
 * under VBAConstants.SCRIPT_NAME to Configure; otherwise it opens that definition in the script
 * editor. Configure collects passwords for a protected block and its protectable parent, then
 * calls ReconfigureScript. When that call succeeds, it reopens the block through Open.
 */
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Scripting.Internal.Extensions;
using Cognex.Designer.Sequences.IDE.Internal.Windows;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;
using System.Linq;
using System.Composition;
using Cognex.Designer.Core;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context
{
    using Resources = Cognex.Designer.Sequences.IDE.Properties.Resources; // the namespace Cognex.Designer.Sequences.Resources would hide it
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._ReconfigureScriptIO), OrderSet = 1, CategorySet = "0New")]
    [Export(typeof(IObjectEditor))]
    [Export(typeof(IScriptConfigurator))]
    [Shared]
    class ScriptBlockObjectEditor : SingleSubjectMenuItem, IObjectEditor, IScriptConfigurator
    {
        [ImportingConstructor]
        public ScriptBlockObjectEditor(IDevEnvModeProvider modeProvider) : base(modeProvider)
        {

        }

        /// <summary>
        /// Returns true only in Dev mode, for a ScriptBlock, with an empty path or the path "edit".
        /// The menu entry's visibility uses the same test.
        /// </summary>
        public bool CanOpen(IApplicationComponent subject, string path = "")
        {
            return (subject is ScriptBlock)
                   && (string.IsNullOrEmpty(path) || path == "edit")
                   && ModeProvider.Mode == DevEnvMode.Dev;
        }

        public void Open(IApplicationComponent subject, string path = "")
        {
            var script = (ScriptBlock)subject;
            // With no definition under SCRIPT_NAME there is nothing to open in the script editor,
            // so configuration runs instead.
            if (script.GetDefinition(VBAConstants.SCRIPT_NAME) == null)
            {
                Configure(script);
            }
            else
            {
                Cognex.Designer.IDE.Internal.Actions.Scripts.Edit(script, VBAConstants.SCRIPT_NAME, -1, -1, -1);
            }
        }

        protected override void InternalExecuteDefault(object subject)
        {
            Configure((ScriptBlock)subject);
        }

        protected override bool InternalGetIsVisible(object subject)
        {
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
            var block = scriptableObject as ScriptBlock;
            if (block == null)
            {
                return;
            }

            var mgr = Locator.Current.GetInstance<IDocumentManager>();
            string passwd = null;
            // A password is asked for only when the block is protected and no open document has it
            // as its subject. A failed or cancelled prompt aborts Configure; otherwise passwd
            // stays null and is passed on as null.
            if (mgr.CurrentDocuments.All(doc => doc.Subject != block) && block.IsProtected)
            {
                if (!Cognex.Designer.UI.Utils.ProtectionHelper.TryGetComponentPassword(block, out passwd))
                    return;
            }

            var subject = Cognex.Designer.UI.Utils.ProtectionHelper.GetProtectableParent(block);
            // The protectable parent gets the same check, but its password only lets the call
            // continue and is not passed to ReconfigureScript.
            if (subject != null && subject.IsProtected
                && mgr.CurrentDocuments.All(doc => doc.Subject != subject))
            {
                string subjectPassword;
                if (!Cognex.Designer.UI.Utils.ProtectionHelper.TryGetComponentPassword(subject, out subjectPassword))
                    return;
            }

            if (Cognex.Designer.IDE.Internal.Actions.Scripts.ReconfigureScript(block, VBAConstants.SCRIPT_NAME, passwd))
            {
                Open(block);
            }
        }
    }
}
