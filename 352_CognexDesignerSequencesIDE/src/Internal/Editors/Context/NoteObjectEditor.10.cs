/*
 * Lets the user edit a note's comment in a multi-line text dialog. The dialog is titled with the
 * note's short handle name, and the comment changes only when the dialog is confirmed.
 */
using System.Composition;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context
{
    [Export(typeof(IObjectEditor))]
    internal class NoteObjectEditor : ObjectEditor<Note>
    {
        public override void Open(Cognex.Designer.Core.IApplicationComponent subject, string path = "")
        {
            var note = (Note)subject;
            var win = new SimpleTextInputDialog
            {
                AllowMultiLine = true,
                SubHeading = Properties.Resources.PleaseEnterADescriptionForThisNote
            };

            // The dialog is pre-filled with the existing comment, so the user edits the current
            // text rather than starting from blank.
            win.UserInput = note.Comment;
            win.Title = win.Title = subject.Handle.ShortName;
            var result = WindowManager.ShowCenteredDialog(win);
            // Any result other than true, including cancel, keeps the old comment.
            if (result == true)
            {
                note.Comment = win.UserInput;
            }
        }
    }
}
