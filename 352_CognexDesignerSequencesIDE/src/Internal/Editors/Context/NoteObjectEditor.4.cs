/*
 * Lets the user edit a Note's comment in a multi-line text dialog that is titled with the note's
 * short name and filled in with the current comment; the comment is replaced only when the dialog
 * returns true.
 */
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.UI.Utils;
using System.Composition;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.Sequences.IDE.Properties;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context
{
    [Export(typeof(IObjectEditor))]
    internal class NoteObjectEditor : ObjectEditor<Note>
    {
        public override void Open(IApplicationComponent subject, string path = "")
        {
            Note note = (Note)subject;

            SimpleTextInputDialog dialog = new SimpleTextInputDialog();
            dialog.AllowMultiLine = true;

            dialog.Title = subject.Handle.ShortName;
            dialog.SubHeading = Resources.PleaseEnterADescriptionForThisNote;
            dialog.UserInput = note.Comment;

            bool? result = WindowManager.ShowCenteredDialog(dialog);

            // Cancelling or closing the dialog keeps the existing comment.
            if (result == true)
            {
                note.Comment = dialog.UserInput;
            }
        }
    }
}
