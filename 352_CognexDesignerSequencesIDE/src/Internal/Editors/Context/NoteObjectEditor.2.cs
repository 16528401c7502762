using System.Composition;
using Cognex.Designer.Core;

using System.Windows;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.Internal.Blocks;

using Cognex.Designer.Sequences.IDE.Properties;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context
{
    /// <summary>
    ///     Editor for a Note object.
    /// </summary>
    [Export(typeof(IObjectEditor))]
    internal class NoteObjectEditor : ObjectEditor<Note>
    {
        /// <summary>
        ///     Open an editor for this object.
        /// </summary>
        /// <param name="subject">The user-data object to be edited.</param>
        /// <param name="path">File path - not used.</param>
        public override void Open(IApplicationComponent subject, string path = "")
        {
            // Cast the subject
            Note note = (Note)subject;

            // ShowCenteredDialog the editor dialog window.
            SimpleTextInputDialog window = new SimpleTextInputDialog();
            // The title comes from the handle's short name, so the user can tell which note is
            // being edited.
            window.Title = subject.Handle.ShortName;
            window.SubHeading = Resources.PleaseEnterADescriptionForThisNote;
            window.AllowMultiLine = true;
            // The current comment is preloaded, and it is only written back on a true result, so
            // cancelling keeps it.
            window.UserInput = note.Comment;
            if (WindowManager.ShowCenteredDialog(window) == true)
                note.Comment = window.UserInput;
        }
    }
}
