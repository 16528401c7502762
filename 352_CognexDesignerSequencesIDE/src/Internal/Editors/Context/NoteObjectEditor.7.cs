/*
 * Edits a Note's comment in a multi-line text dialog that is titled with the note's short name and
 * prefilled with the current comment.
 */
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context
{
    [Export(typeof (IObjectEditor))]
    internal class NoteObjectEditor : ObjectEditor<Note>
    {
        public override void Open(IApplicationComponent subject, string path = "")
        {
            Note note = (Note) subject;
            SimpleTextInputDialog dialog = new SimpleTextInputDialog();
            dialog.AllowMultiLine = true;
            dialog.Title = subject.Handle.ShortName;
            dialog.SubHeading = Resources.PleaseEnterADescriptionForThisNote;
            dialog.UserInput = note.Comment;
            // Only a dialog result equal to true writes the text back; any other result leaves the
            // comment unchanged.
            if (WindowManager.ShowCenteredDialog(dialog) == true)
            {
                note.Comment = dialog.UserInput;
            }
        }
    }
}
