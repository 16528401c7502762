/*
 * Customizes the base text editor for the JavaScript IDE by removing its source from the bookmark
 * manager at construction. During a drag, it ignores caret moves to positions beyond the existing
 * text, and it skips caret updates while the control is not connected to a presentation source.
 * The go-to-line and search dialogs are created on first access and tinted with the application's
 * control brush when one is available. Drops that offer both move and copy are reduced to a move.
 */
using QWhale.Editor.Wpf;
using QWhale.Syntax;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal
{
    public class JsTextEditor : TextEditor
    {
        private IGotoLineDialog gotoLineDialog;
        private ISearchDialog searchDialog;

        public JsTextEditor()
        {
            BookMarkManager.Unregister(this.Source);
        }

        public override void MoveCaretOnDrag(System.Windows.DragEventArgs e)
        {
            // Converts the drag point to text coordinates, where X is the column and Y is the line
            // index.
            var point = ScreenToText(e.GetPosition(this));
            if (this.IsValidCaretPos(point.X, point.Y) == false)
            {
                return;
            }

            base.MoveCaretOnDrag(e);
        }

        /// <summary>
        /// Splits the whole text on Environment.NewLine on each call. A column equal to the line
        /// length counts as valid because it is the end of the line: with lines "ab" and "c", (2,0)
        /// passes, (3,0) fails, and (0,2) fails because there is no third line.
        /// </summary>
        private bool IsValidCaretPos(int x, int y)
        {
            string[] lines = this.Text.Split(new string[]
            {
                Environment.NewLine
            }, StringSplitOptions.None);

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

        public override void UpdateCaret()
        {
            // FromVisual returns null when the editor is not attached to a visible window, so the
            // base caret update is skipped in that state.
            if (System.Windows.PresentationSource.FromVisual(this) == null)
            {
                return;
            }

            base.UpdateCaret();
        }

        public override IGotoLineDialog GotoLineDialog
        {
            get
            {
                if (this.gotoLineDialog == null)
                {
                    var dialog = new GotoLineDialog();

                    // If there is no current Application, or the resource is not a
                    // SolidColorBrush, the dialog keeps its default background.
                    var backgroundColor = System.Windows.Application.Current?.Resources[SystemColors.ControlBrushKey] as SolidColorBrush;
                    if (backgroundColor != null)
                    {
                        dialog.Background = backgroundColor;
                    }

                    this.gotoLineDialog = dialog;
                }

                return this.gotoLineDialog;
            }

            set
            {
                // Assigning the same instance again is ignored, so the change notification fires
                // only on a real change.
                if (this.gotoLineDialog == value)
                {
                    return;
                }

                this.gotoLineDialog = value;
                this.OnGotoLineDialogChanged();
            }
        }

        /// <summary>
        /// Places the application's brush in the window's own resources under the system
        /// ControlBrushKey, so elements that use that key inside the window resolve to the
        /// application's color.
        /// </summary>
        internal class ColoredSearchDialog : SearchDialog
        {
            protected override SearchDialogWindow CreateSearchDialogWindow()
            {
                var window = new SearchDialogWindow();

                var backgroundColor = System.Windows.Application.Current?.Resources[SystemColors.ControlBrushKey] as SolidColorBrush;
                if (backgroundColor != null)
                {
                    window.Resources[SystemColors.ControlBrushKey] = backgroundColor;
                }

                return window;
            }
        }

        public override ISearchDialog SearchDialog
        {
            get
            {
                if (this.searchDialog == null)
                {
                    this.searchDialog = new ColoredSearchDialog();
                }

                // Copies the editor's current search options into the dialog on every read,
                // including reads after a dialog was assigned through the setter.
                this.searchDialog.SearchSettings.SearchOptions = this.SearchOptions;

                return this.searchDialog;
            }

            set
            {
                if (this.searchDialog == value)
                {
                    return;
                }

                this.searchDialog = value;
                this.OnSearchDialogChanged();
            }
        }

        protected override void OnPreviewDrop(System.Windows.DragEventArgs e)
        {
            // When the source allows both effects, only Move is kept, so the dragged text is moved
            // rather than duplicated.
            if (e.Effects.HasFlag(DragDropEffects.Move) && e.Effects.HasFlag(DragDropEffects.Copy))
            {
                e.Effects = DragDropEffects.Move;
            }

            base.OnPreviewDrop(e);
        }
    }
}
