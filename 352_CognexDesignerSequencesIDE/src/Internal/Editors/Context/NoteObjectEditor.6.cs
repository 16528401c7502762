/*
 * Edits a note's comment through a multi-line text dialog titled with the note's short name and
 * prefilled with its current comment. The entered text is stored only when the dialog is accepted.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.UI.Utils;
using System.Composition;
using System.Windows;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context
{
  [Export(typeof (IObjectEditor))]
  internal class NoteObjectEditor : ObjectEditor<Note>
  {
    [ImportingConstructor]
    public NoteObjectEditor(IDevEnvModeProvider modeProvider)
      : base(modeProvider, false)
    {
    }

    public override void Open(IApplicationComponent subject, string path = "")
    {
      Note note = (Note) subject;
      SimpleTextInputDialog simpleTextInputDialog = new SimpleTextInputDialog();
      // Multi-line input lets a comment span several lines. Because the input starts as the
      // existing comment, accepting without typing writes back the same text.
      simpleTextInputDialog.AllowMultiLine = true;
      simpleTextInputDialog.SubHeading = Resources.PleaseEnterADescriptionForThisNote;
      simpleTextInputDialog.UserInput = note.Comment;
      simpleTextInputDialog.Title = note.Handle.ShortName;
      bool? nullable = WindowManager.ShowCenteredDialog((Window) simpleTextInputDialog);
      bool flag = true;
      if (!(nullable.GetValueOrDefault() == flag & nullable.HasValue))
        return;
      note.Comment = simpleTextInputDialog.UserInput;
    }
  }
}
