/*
 * Acts as both the object editor and the reconfigure context menu entry for script blocks, and as
 * their script configurator. Open edits the StringIOScript definition, or reconfigures first when
 * none exists. A reconfiguration that reports success calls Open again.
 */
using System.Composition;
using Cognex.Designer.Communications.Internal;
using Cognex.Designer.Core;
using Cognex.Designer.Database;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.IDE.Internal.Actions;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.Sequences.IDE.Properties;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context
{
    using Resources = Cognex.Designer.Sequences.IDE.Properties.Resources;
    [Shared]
    [ExportContextMenuEntry(typeof(Resources), "_ReconfigureScriptIO", null, OrderSet = 1d, CategorySet = "0New")]
    [Export(typeof (IObjectEditor))]
    [Export(typeof(IScriptConfigurator))]
    internal partial class ScriptBlockObjectEditor : SingleSubjectMenuItem, IObjectEditor, IScriptConfigurator
    {
        public bool CanOpen(IApplicationComponent subject, string path = "")
        {
            // The path must be empty or exactly StringIOScript, and the mode must be Dev. Outside
            // Dev mode both opening and the menu entry are unavailable, because visibility reuses
            // this check.
            return subject is ScriptBlock && (string.IsNullOrEmpty(path) || path == StringIOScript) && ModeProvider.Mode == DevEnvMode.Dev;
        }

        public void Open(IApplicationComponent subject, string path = "")
        {
            var scriptBlock = (ScriptBlock)subject;    

            // When no StringIOScript definition exists, Configure runs instead of the editor.
            // Configure calls Open back only after ReconfigureScript returns true.
            if ((scriptBlock.GetDefinition(StringIOScript)) == null)
            {
                Configure(scriptBlock);
            }
            else
            {
                Scripts.Edit(scriptBlock, StringIOScript);
            }
        }

        protected override void InternalExecuteDefault(object subject)
        {
            // Unlike Open, the menu's default action always reconfigures, even when a definition
            // already exists.
            Configure((ScriptBlock) subject);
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

            // Any other object gives null from the as cast and is ignored, and a false result from
            // ReconfigureScript opens nothing.
            if (block != null && Scripts.ReconfigureScript(block, StringIOScript))
            {
                Open(block);
            }
        }
    }
}
