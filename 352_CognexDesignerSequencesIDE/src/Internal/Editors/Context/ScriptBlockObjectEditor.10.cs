/*
 * Opens and reconfigures script blocks in a sequence. One shared instance is exported as an object
 * editor, as a script configurator and as the "Reconfigure Script I/O" context menu entry. Open
 * sends a block that already has a definition for the sequence script filter to the script editor.
 * A block with no such definition goes to Configure instead. Configure runs the script
 * reconfiguration and, if it succeeds, calls Open again.
 */
using System;
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.IDE.Internal.Actions;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Sequences.Internal.Blocks;
using SequenceResource = Cognex.Designer.Sequences.IDE.Properties.Resources;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context
{
    [Export(typeof(IScriptConfigurator))]
    [Export(typeof(IObjectEditor))]
    [Shared]
    [ExportContextMenuEntry(HeaderSet = "_Reconfigure Script I/O", OrderSet = 1, CategorySet = "0New")]
    internal class ScriptBlockObjectEditor : SingleSubjectMenuItem, IObjectEditor, IScriptConfigurator
    {
        #region Public Methods

        /// <summary>
        /// All three conditions must hold: the subject is a ScriptBlock, the path is empty or
        /// equals the sequence script filter, and the environment is in Design mode.
        /// </summary>
        public bool CanOpen(IApplicationComponent subject, string path = "")
        {
            return
                subject as ScriptBlock != null &&
                (
                    string.IsNullOrEmpty(path) ||
                    string.Equals(path, SequenceResource.ScriptSequenceFilter)
                ) &&
                ModeProvider.Mode == Editor.Modes.DevEnvMode.Design;
        }

        /// <summary>
        /// The cast assumes the subject already passed CanOpen.
        /// </summary>
        public void Open(IApplicationComponent subject, string path = "")
        {
            var script = (ScriptBlock)subject;
            if (script.GetDefinition(SequenceResource.ScriptSequenceFilter) != null)
            {
                Scripts.Edit(script, SequenceResource.ScriptSequenceFilter, -1, -1, -1);
            }
            else
            {
                // With no definition for the filter, the block is set up first. A successful setup
                // comes back here through Configure.
                Configure(script);
            }
        }

        protected override void InternalExecuteDefault(object subject)
        {
            Configure((ScriptBlock)subject);
        }

        /// <summary>
        /// The menu entry is visible only when CanOpen passes with an empty path. Outside Design
        /// mode or for non-script subjects it is hidden, so it needs no separate enabled check.
        /// </summary>
        protected override bool InternalGetIsVisible(object subject)
        {
            return CanOpen(subject as IApplicationComponent, string.Empty);
        }

        protected override bool InternalGetIsEnabled(object subject)
        {
            return true;
        }

        public bool IsReconfigurable(IScriptableObject script)
        {
            return script is ScriptBlock;
        }

        /// <summary>
        /// Subjects that are not ScriptBlocks return without any action.
        /// </summary>
        public void Configure(IScriptableObject scriptableObject)
        {
            var blk = scriptableObject as ScriptBlock;
            if (blk == null) return;

            // The block is opened only when reconfiguration reports success. A false result leaves
            // it unopened.
            if (Scripts.ReconfigureScript(blk, SequenceResource.ScriptSequenceFilter))
            {
                Open(blk);
            }
        }

        #endregion Public Methods
    }
}
