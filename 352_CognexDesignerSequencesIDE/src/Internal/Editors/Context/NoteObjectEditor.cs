/*
 * Lets the user edit a Note's Comment in a multi-line SimpleTextInputDialog. The dialog is titled
 * with the subject's handle short name and prefilled with the current comment, and the text is
 * written back only on a true result.
 */
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.UI.Utils;
using System.Composition;
using Cognex.Designer.Core;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context
{
    [Export(typeof(IObjectEditor))]
    class NoteObjectEditor : ObjectEditor<Note>
    {
        [ImportingConstructor]
        public NoteObjectEditor(IDevEnvModeProvider modeProvider) : base(modeProvider, false)
        {
        }

        public override void Open(IApplicationComponent subject, string path = "")
        {
            Note note = (Note)subject;
            
            SimpleTextInputDialog dlg = new SimpleTextInputDialog();
            dlg.AllowMultiLine = true;

            dlg.Title = subject.Handle.ShortName;
            dlg.SubHeading = Resources.PleaseEnterADescriptionForThisNote;
            // Because of the prefill, confirming without any edits writes the same text back.
            dlg.UserInput = note.Comment;

            var result = WindowManager.ShowCenteredDialog(dlg);
            // A false or null result leaves the comment unchanged.
            if (result != true)
                return;
            note.Comment = dlg.UserInput;
        }
    }
}
