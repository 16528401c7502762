/*
 * Wraps an editor control so its text can be read and set as one string or as lines, and raises
 * PropertyChanged when either is set. Focus and go-to-line requests that arrive while the editor
 * is hidden are stored in two fields. The visibility-changed handler later replays them through
 * the dispatcher. A parser with a code-completion engine from the service locator is built on
 * request.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion;
using Cognex.ServiceLocator;
using QWhale.Syntax;
using Point = System.Drawing.Point;

namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal
{
    /// <summary>
    /// Interaction logic for JavaScriptEditorControl.xaml
    /// </summary>
    public sealed partial class JavaScriptEditorControl : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Set when focus arrives while the editor is hidden; the visibility handler clears it once
        /// it can focus the editor.
        /// </summary>
        private bool _wasFocusRequested;
        /// <summary>
        /// Pending scroll target as a zero-based (column, line) point, held until the editor
        /// becomes visible.
        /// </summary>
        private Point? _gotoPoint;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Code
        {
            get => Editor.Text;
            set
            {
                Editor.Text = value;
                OnPropertyChanged();
            }
        }

        public string[] ScriptLines
        {
            get => Editor.Strings;
            set
            {
                // A null value becomes a single empty line, so the editor always gets at least one
                // string.
                Editor.Strings = value ?? new[] { "" };
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// A line holding only spaces still counts as text.
        /// </summary>
        public bool HasText => Editor.Lines.Any(l => !string.IsNullOrEmpty(l));

        public void MarkSaved()
        {
            Editor.Lines.AfterSave();
        }

        public void GotoLine(int lineNumber, int columnStart, int columnEnd)
        {
            if (lineNumber <= 0)
            {
                return;
            }
            lineNumber--;
            columnStart--;
            var gotoPoint = columnStart < 0
                ? new Point(0, lineNumber)
                : new Point(columnStart, lineNumber);
            // The caret moves even while the editor is hidden; only scrolling is deferred.
            Editor.Position = gotoPoint;
            if (Editor.IsVisible)
            {
                Editor.MakeVisible(gotoPoint);
            }
            else
            {
                // Replaces any earlier pending target, so only the latest request is scrolled to.
                _gotoPoint = gotoPoint;
            }
        }

        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Copying to a local keeps the null check and the call on the same delegate if a
            // handler unsubscribes in between.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private ExtendedJavaScriptParserWithCodeCompletion CreateParser()
        {
            var parser = new ExtendedJavaScriptParserWithCodeCompletion
            {
                Options = (SyntaxOptions)3117,
                CodeCompletionEngine = Locator.Current.GetInstance<IJavaScriptCompletionEngine>(),
            };

            return parser;
        }

        protected override void OnGotFocus(RoutedEventArgs e)
        {
            base.OnGotFocus(e);
            if (!Editor.IsVisible)
            {
                // A hidden editor cannot take focus, so the request is kept for the visibility
                // handler.
                _wasFocusRequested = true;
                return;
            }
            Editor.Focus();
        }

        private void OnEditorContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            var point = Editor.ScreenToText(e.CursorLeft, e.CursorTop);
            // A right-click inside the selection keeps it, so menu commands act on the selected
            // text.
            if (!Editor.Selection.IsPosInSelection(point))
            {
                Editor.Position = point;
            }
        }

        private void Editor_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Posting to the dispatcher defers the replay until the visibility change has been
            // processed.
            Application.Current.Dispatcher.BeginInvoke((Action)(() =>
            {
                if (_wasFocusRequested && Editor.IsVisible)
                {
                    _wasFocusRequested = false;
                    Editor.Focus();
                }

                if (_gotoPoint != null)
                {
                    Editor.MakeVisible(_gotoPoint.Value);
                    _gotoPoint = null;
                }
            }));
        }
    }
}
