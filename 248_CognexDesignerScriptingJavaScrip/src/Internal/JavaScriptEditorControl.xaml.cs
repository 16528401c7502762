/*
 * Code-behind for a WPF user control around the Editor control, exposing the script either as one
 * string or as an array of lines and raising PropertyChanged when either is set. Focus requests
 * and GotoLine jumps that arrive while the editor is hidden are stored in two fields. The
 * IsVisibleChanged handler replays them once the editor is visible. CreateParser builds a
 * JavaScript parser whose completion engine comes from the service locator.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion;
using Cognex.ServiceLocator;
using QWhale.Editor.Wpf;
using QWhale.Syntax;

namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal
{
    // This is a code behind file definition for a the JavaScriptEditorControl that is created in the XAML
    public sealed partial class JavaScriptEditorControl : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Pending focus request, set by OnGotFocus while the editor is hidden and cleared once
        /// focus is applied.
        /// </summary>
        private bool _gotFocus;
        /// <summary>
        /// Pending zero-based caret position still to be scrolled into view; null means nothing is
        /// pending.
        /// </summary>
        private System.Drawing.Point? _gotoPosition;

        public string Code
        {
            get => Editor.Text;
            set
            {
                Editor.Text = value;
                this.RaiseProperty();
            }
        }

        public string[] ScriptLines
        {
            get => Editor.Strings;
            set
            {
                // A null assignment becomes a single empty line, so the editor always gets at
                // least one line.
                if (value != null)
                    Editor.Strings = value;
                else
                    Editor.Strings = new[] { "" };
                this.RaiseProperty();
            }
        }

        /// <summary>
        /// True when any line is non-empty; a line of only spaces counts as text.
        /// </summary>
        public bool HasText => Editor.Lines.Where(l => !string.IsNullOrEmpty(l)).Any();

        public event PropertyChangedEventHandler PropertyChanged;

        public void MarkSaved()
        {
            Editor.Lines.AfterSave();
        }

        public void GotoLine(int lineNumber, int columnStart, int columnEnd)
        {
            if (lineNumber <= 0)
                return;

            // Converts one-based input to zero-based: GotoLine(3, 5, 9) gives Point(4, 2), and
            // GotoLine(3, 0, 9) falls back to column 0.
            --lineNumber;
            --columnStart;

            System.Drawing.Point position;
            if (columnStart >= 0)
                position = new System.Drawing.Point(columnStart, lineNumber);
            else
                position = new System.Drawing.Point(0, lineNumber);

            // The caret moves at once even if the editor is hidden; only scrolling into view is
            // deferred.
            this.Editor.Position = position;

            if (this.Editor.IsVisible)
                this.Editor.MakeVisible(position);
            else
                _gotoPosition = position;
        }

        /// <summary>
        /// CallerMemberName supplies the calling property's name, so the Code setter raises "Code".
        /// </summary>
        private void RaiseProperty([CallerMemberName] string propertyName = null)
        {
            // Copies the handler so a concurrent unsubscribe cannot null it between the check and
            // the call.
            var changed = PropertyChanged;
            if (changed == null)
                return;

            changed(this, new PropertyChangedEventArgs(propertyName));
        }

        private ExtendedJavaScriptParserWithCodeCompletion CreateParser()
        {
            return new ExtendedJavaScriptParserWithCodeCompletion
            {
                Options = (SyntaxOptions)3117,
                CodeCompletionEngine = Locator.Current.GetInstance<IJavaScriptCompletionEngine>()
            };
        }

        protected override void OnGotFocus(RoutedEventArgs e)
        {
            base.OnGotFocus(e);

            if (Editor.IsVisible)
            {
                Editor.Focus();
                return;
            }

            // Not visible so we can't focus it. Set a bool to focus it when it becomes visible!
            _gotFocus = true;
        }

        private void OnEditorContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // The context menu is opening
            // If the click was outside the selection move the caret
            var newPos = Editor.ScreenToText(e.CursorLeft, e.CursorTop);
            if (!Editor.Selection.IsPosInSelection(newPos))
                Editor.Position = newPos;
        }

        private void Editor_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Queued on the application dispatcher, so the focus and scroll run after this handler
            // returns.
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                // If there was a pending focus the set it
                if (_gotFocus && Editor.IsVisible)
                {
                    // Clear state...
                    _gotFocus = false;
                    Editor.Focus();
                }

                if (!this._gotoPosition.HasValue)
                    return;

                this.Editor.MakeVisible(this._gotoPosition.Value);
                // Cleared so the stored jump is applied only once.
                this._gotoPosition = new System.Drawing.Point?();
            }));
        }
    }
}
