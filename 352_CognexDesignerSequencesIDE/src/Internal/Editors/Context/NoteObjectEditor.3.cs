/*
 * Edits a note's comment through a multi-line text input dialog, exported via MEF as the
 * IObjectEditor for Note.
 */
namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context
{
    using System.Composition;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.Sequences.Internal.Blocks;
    using Cognex.Designer.UI.Utils;
    using Cognex.Designer.Sequences.IDE.Properties;

    /// <summary>
    /// This class defines the editor for the Notes object
    /// </summary>
    [Export(typeof(IObjectEditor))]
    internal class NoteObjectEditor : ObjectEditor<Note>
    {
        #region Methods

        /// <summary>
        /// Opens the specified subject.
        /// </summary>
        public override void Open(Core.IApplicationComponent subject, string path = "")
        {
            // This is a direct cast, so a subject that is not a Note throws InvalidCastException.
            var note = (Note)subject;

            var dialog = new SimpleTextInputDialog();
            dialog.SubHeading = Resources.PleaseEnterADescriptionForThisNote;
            dialog.AllowMultiLine = true;
            // The dialog is titled with the subject's short handle name and pre-filled with the
            // existing comment.
            dialog.Title = subject.Handle.ShortName;
            dialog.UserInput = note.Comment;

            var retVal = WindowManager.ShowCenteredDialog(dialog);

            // Only confirmation replaces the comment; a cancel keeps the old text.
            if (retVal == true)
            {
                note.Comment = dialog.UserInput;
            }
        }

        #endregion
    }
}
