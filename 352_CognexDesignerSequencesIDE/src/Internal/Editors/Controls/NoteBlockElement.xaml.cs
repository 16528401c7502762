/*
 * Shows a Note as a diagram element and keeps its comment text in step with that note. Setting the
 * subject casts it to Note, which swaps subscriptions to the note's CommentChanged event and its
 * handle's NameChanged event. Those events copy the comment into txtComment and the handle's short
 * name into the text box's automation id. Selection thickens the border, and once EnsureTextType
 * has run, double clicks open the note's editor.
 */
using System;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Input;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Sequences.Internal.Blocks;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Controls
{
    /// <summary>
    ///   Interaction logic for NoteBlockElement.xaml
    /// </summary>
    internal partial class NoteBlockElement
    {
        private bool _commentEditable;
        private Note _note;
        private Handle _noteHandle;

        /// <summary>
        /// The element sits 75 left and 10 above its X,Y position, and GetBounds subtracts these
        /// same offsets.
        /// </summary>
        protected override double GetXDisplacement()
        {
            return 75;
        }

        protected override double GetYDisplacement()
        {
            return 10;
        }

        protected override Rect GetBounds()
        {
            // For example, at X=100 and Y=50 the bounds start at (25, 40) and take the element's
            // rendered size.
            return new Rect(X - GetXDisplacement(), Y - GetYDisplacement(), ActualWidth, ActualHeight);
        }

        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();

            // A subject that is not a Note sets Note to null, which detaches the comment handler
            // and clears NoteHandle.
            Note = Subject as Note;
        }

        protected override void OnSelectedChanged()
        {
            base.OnSelectedChanged();

            if (IsSelected)
                border.BorderThickness = new Thickness(2);
            else
                border.BorderThickness = new Thickness(1);
        }

        private Note Note
        {
            get { return _note; }
            set
            {
                // Assigning the same note again returns early, so the handler is never attached
                // twice.
                if (_note == value)
                    return;

                if (_note != null)
                    _note.CommentChanged -= OnNoteCommentChanged;

                _note = value;

                if (_note != null)
                {
                    // Copies the current comment at once, because CommentChanged only reports
                    // later edits.
                    txtComment.Text = _note.Comment;
                    _note.CommentChanged += OnNoteCommentChanged;
                    NoteHandle = _note.Handle;
                }
                else
                    NoteHandle = null;
            }
        }

        private Handle NoteHandle
        {
            get { return _noteHandle; }
            set
            {
                if (_noteHandle == value)
                    return;

                if (_noteHandle != null)
                    _noteHandle.NameChanged -= OnNoteNameChanged;

                _noteHandle = value;

                if (_noteHandle != null)
                    _noteHandle.NameChanged += OnNoteNameChanged;
            }
        }

        private void OnNoteNameChanged(object sender, NameChangedEventArgs e)
        {
            // Reads the name through Note.Handle rather than the sender, so Note must be non-null
            // while this handler is attached.
            AutomationProperties.SetAutomationId(txtComment, Note.Handle.ShortName);
        }

        private void OnNoteCommentChanged(object sender, EventArgs e)
        {
            txtComment.Text = Note.Comment;
        }

        private void OnTextBlockMouseButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The editor opens on a second or later click in quick succession; single
            // clicks do nothing here.
            if (e.ClickCount >= 2)
                DocumentManager.OpenEditor(Note, "");
        }

        private void EnsureTextType()
        {
            // The flag keeps the mouse handler from being attached more than once, which would
            // open the editor once per attachment.
            if (_commentEditable)
                return;

            _commentEditable = true;
            MouseLeftButtonDown += OnTextBlockMouseButtonDown;
        }
    }
}
