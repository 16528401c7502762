/*
 * Edits a note block's comment in a multi-line text dialog. The dialog is titled with the
 * component's short name and prefilled with the current comment, and the typed text is saved back
 * only when the dialog returns true.
 */
using System.Composition;
using System.Windows;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Sequences.IDE.Properties;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context
{
    [Export(typeof (Cognex.Designer.IDE.Documents.IObjectEditor))]
    internal class NoteObjectEditor : Cognex.Designer.IDE.Documents.ObjectEditor<Sequences.Internal.Blocks.Note>
    {
        public override void Open(Cognex.Designer.Core.IApplicationComponent subject, string path = "")
        {
            // This direct cast throws InvalidCastException when the subject is not a Note, rather
            // than yielding null.
            var note = (Sequences.Internal.Blocks.Note) subject;
            var noteTextDialog = new SimpleTextInputDialog {Title = subject.Handle.ShortName, 
                SubHeading = Resources.PleaseEnterADescriptionForThisNote, 
                UserInput = note.Comment, 
                AllowMultiLine = true};

            bool? result = WindowManager.ShowCenteredDialog(noteTextDialog);
            
            if (result==true)
            {
                note.Comment = noteTextDialog.UserInput;
            }
        }
    }
}
