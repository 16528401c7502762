using System.Composition;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.IDE.Documents;
using System.Windows;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Editor.Commons;
using Cognex.Designer.Core;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context
{
    [Export(typeof(IObjectEditor))]
    #region Class NoteObjectEditor : ObjectEditor<Note>

    internal class NoteObjectEditor : ObjectEditor<Note>
    {
        /// <summary>
        /// Opens the document for subject.
        /// </summary>
        /// <param name="subject">The subject identifies the document which will be opened.</param>
        /// <param name="path">Application component path</param>
        public override void Open(IApplicationComponent subject, string path = "")
        {
            // A direct cast, so a subject that is not a Note throws here rather than being
            // skipped.
            Note note = (Note)subject;
            SimpleTextInputDialog textinput = new SimpleTextInputDialog();

            // set strings to personalize TextInputDialog.
            textinput.AllowMultiLine = true;

            // The dialog is titled with the note's short name; the heading text comes from
            // resources.
            textinput.Title = subject.Handle.ShortName;
            textinput.SubHeading = Sequences.IDE.Properties.Resources.PleaseEnterADescriptionForThisNote;

            //prefill with info already entered
            textinput.UserInput = note.Comment;

            bool? result = WindowManager.ShowCenteredDialog(textinput);

            if (result == true)
            {
                // The comment is replaced only on OK; a cancelled dialog keeps the previous text,
                // even if it was edited.
                note.Comment = textinput.UserInput;
            }
            
        }
        #endregion
    }
    
}
