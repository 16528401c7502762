/*
 * Menu action exported for composition that calls Edit.Delete when executed. It sets no path,
 * caption or position of its own. Visibility and the Program-mode, sequence-editor condition come
 * entirely from SequenceAction.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.Sequences.IDE.Internal.Controls;
using Cognex.Designer.Sequences.IDE.Internal.Editors;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.Sequences.Internal;
using Cognex.Diagnostics.Logging;
using System.Composition;

namespace Cognex.Designer.Sequences.IDE.Internal.Actions.SequenceEdit
{
    [Export(typeof(IMenuAction))]
    internal class DeleteAction : SequenceAction
    {      
        [ImportingConstructor]
        public DeleteAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
            : base(modeProvider, documentManager)
        {
        }

        protected override void OnExecute(object obj)
        {
            // Receives no target from obj; Edit.Delete is called without arguments.
            Edit.Delete();
        }
    }
}
