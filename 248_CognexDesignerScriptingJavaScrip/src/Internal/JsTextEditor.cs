/*
 * Extends the WPF text editor to drop its source from the bookmark manager on creation, ignore
 * drag positions that lie beyond the text, skip caret updates while detached from a presentation
 * source, and turn drops that offer both move and copy into moves.
 */
using System;
using System.Windows;
using System.Windows.Threading;

namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal
{
    using System.Drawing;

    using QWhale.Editor.Wpf;

    /// <summary>
    /// Text editor for editing JavaScript files.
    /// </summary>
    public class JsTextEditor : TextEditor
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="JsTextEditor"/> class.
        /// </summary>
        public JsTextEditor()
        {
            TextEditor textEditor = this;
            BookMarkManager.Unregister(textEditor.Source);
        }

        /// <inheritdoc />
        public override void MoveCaretOnDrag(DragEventArgs e)
        {
            // Converts the drag position to a text column and line, so drags over positions past
            // the text leave the caret where it is.
            Point pt = this.ScreenToText(e.GetPosition(this));
            if (!this.IsValidPoint(pt.X, pt.Y))
            {
                return;
            }

            base.MoveCaretOnDrag(e);
        }

        /// <inheritdoc />
        public override void UpdateCaret()
        {
            if (PresentationSource.FromVisual(this) == null)
            {
                return;
            }

            base.UpdateCaret();
        }

        /// <summary>
        /// Splits the text on Environment.NewLine, and a column equal to the line length counts as
        /// valid. For lines "ab" and "cd", (2,0) passes while (3,0) and (0,2) fail.
        /// </summary>
        private bool IsValidPoint(int x, int y)
        {
            var lines = this.Text.Split(new[] { Environment.NewLine }, StringSplitOptions.None);

            if (lines.Length <= y)
            {
                return false;
            }

            if (lines[y].Length < x)
            {
                return false;
            }

            return true;
        }

        /// <inheritdoc />
        protected override void OnPreviewDrop(DragEventArgs e)
        {
            if (e.Effects.HasFlag(DragDropEffects.Move))
            {
                if (e.Effects.HasFlag(DragDropEffects.Copy))
                {
                    e.Effects = DragDropEffects.Move;
                }
            }

            base.OnPreviewDrop(e);
        }
    }
}
