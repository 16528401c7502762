/*
 * Lets the user edit a note's comment in a multi-line text dialog titled with the note's short
 * name and pre-filled with its current comment. The comment is replaced only when the dialog
 * returns true. The class is exported through System.Composition as an IObjectEditor.
 */
using System.Composition;
using System.Runtime.CompilerServices;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context
{
    using Resources = Cognex.Designer.Sequences.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    [Export(typeof(IObjectEditor))]
    internal class NoteObjectEditor : ObjectEditor<Note>
    {
        #region Overridden methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Open(IApplicationComponent subject, string path = "")
        {
            Note note;
            SimpleTextInputDialog simpleTextInputDialog;
            bool? result;

            // The direct cast throws InvalidCastException if the subject is not a Note.
            note = (Note)subject;
            simpleTextInputDialog = new SimpleTextInputDialog();
            simpleTextInputDialog.AllowMultiLine = true;
            // The title comes from the subject's handle short name.
            simpleTextInputDialog.Title = subject.Handle.ShortName;
            simpleTextInputDialog.SubHeading = Resources.PleaseEnterADescriptionForThisNote;
            // Pre-filling means accepting without typing keeps the existing text.
            simpleTextInputDialog.UserInput = note.Comment;
            result = WindowManager.ShowCenteredDialog(simpleTextInputDialog);
            if (result == true)
            {
                // Only an accepted dialog commits, so false or null discards the edits.
                note.Comment = simpleTextInputDialog.UserInput;
            }
        }
        #endregion
    }
}
