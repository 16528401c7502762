/*
 * Provides one shared find/replace window for an AvalonEdit text editor. Show either creates the
 * single static instance or reactivates it, then fills the search box from the editor selection.
 * Each action builds a Regex from the search text and the option checkboxes through BuildRegEx.
 * Find, Replace and Replace All then run that Regex over the editor text. The checkbox states are
 * saved to static fields when the window unloads and restored by the constructor, so they carry
 * over between openings. In Program mode the window closes when the runtime starts or the editor
 * unloads, and it removes those handlers while closing.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Editor;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.Scripting.CSharp.IDE.Properties;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Document;
using System;
using System.Linq;
using System.Media;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Media.Animation;

namespace Cognex.Designer.Scripting.CSharp.IDE.Editor
{
    public partial class FindReplaceDialog
    {
        private readonly TextEditor _editor;
        private readonly IDevEnvModeProvider _modeProvider;
        private readonly IRuntime _runtime;

        /// <summary>
        /// The runtime and mode provider come from the service locator when not passed. The
        /// constructor restores the options saved by the last window that unloaded.
        /// </summary>
        public FindReplaceDialog(TextEditor editor, IDevEnvModeProvider modeProvider = null, IRuntime runtime = null)
        {
            _runtime = runtime ?? Locator.Current.GetInstance<IRuntime>();
            _modeProvider = modeProvider ?? Locator.Current.GetInstance<IDevEnvModeProvider>();
            InitializeComponent();
            _editor = editor;
            txtFind.Text = _lastFindText;
            cbCaseSensitive.IsChecked = _caseSensitive;
            cbWholeWord.IsChecked = _wholeWord;
            cbRegex.IsChecked = _regex;
            cbSearchUp.IsChecked = _searchUp;
            PreviewKeyDown += FindReplaceDialog_PreviewKeyDown;
        }

        #region Properties
        /// <summary>
        /// Read-only to callers: it is set only through IsFindTextNotEmptyPropertyKey, by
        /// OnFindTextChanged.
        /// </summary>
        public bool IsFindTextNotEmpty
        {
            get => (bool)GetValue(IsFindTextNotEmptyProperty);
            protected set => SetValue(IsFindTextNotEmptyPropertyKey, value);
        }

        public bool ReplaceMode
        {
            get => (bool)GetValue(ReplaceModeProperty);
            set => SetValue(ReplaceModeProperty, value);
        }
        #endregion

        #region Fields/Constants

        private static readonly DependencyPropertyKey IsFindTextNotEmptyPropertyKey = DependencyProperty.RegisterReadOnly("IsFindTextNotEmpty", typeof(bool), typeof(FindReplaceDialog), new PropertyMetadata(false));
        public static readonly DependencyProperty IsFindTextNotEmptyProperty = IsFindTextNotEmptyPropertyKey.DependencyProperty;
        public static readonly DependencyProperty ReplaceModeProperty = DependencyProperty.Register("ReplaceMode", typeof(bool), typeof(FindReplaceDialog), new PropertyMetadata(false));
        /// <summary>
        /// These statics outlive any one window. Window_Unloaded writes them and the constructor
        /// reads them.
        /// </summary>
        private static bool _caseSensitive;
        private static bool _searchUp;
        private static string _lastFindText = "";
        /// <summary>
        /// The one open dialog, or null. Window_Unloaded resets it so the next Show builds a fresh
        /// window.
        /// </summary>
        private static FindReplaceDialog _instance;
        private static bool _regex;
        private static bool _wholeWord;
        #endregion

        #region Window Methods/Event Handling
        /// <summary>
        /// When a dialog already exists, it keeps the editor it was built with. The editor passed
        /// here is then read only to fill the search box.
        /// </summary>
        public static void Show(TextEditor editor, bool replaceMode = false)
        {
            if (_instance == null)
            {
                _instance = new FindReplaceDialog(editor)
                {
                    ReplaceMode = replaceMode
                };
                WindowManager.Show2(_instance);
                _instance.Activate();
            }
            else
            {
                _instance.ReplaceMode = replaceMode;
                _instance.Activate();
            }

            //Fill the selected text in to the search field
            if (!editor.TextArea.Selection.IsMultiline)
            {
                _instance.txtFind.Text = editor.TextArea.Selection.GetText();
                _instance.txtFind.SelectAll();
            }

            _instance.txtFind.Focus();
        }
        #endregion

        /// <summary>
        /// A forward search starts at the end of the selection, so the current match is skipped. A
        /// RightToLeft search starts at the selection start and looks leftward. If nothing is
        /// found, the search wraps to the far end of the text. For example, with text "abcab",
        /// search "ab" and the second "ab" (3..5) selected, the forward search from 5 fails. It
        /// then restarts at 0 and selects index 0.
        /// </summary>
        private bool FindAndSelectNext(string findText)
        {
            Regex regexObj = BuildRegEx(findText, false);

            // BuildRegEx has already shown an error for an invalid pattern, so this path also
            // makes FindNextClicked beep.
            if (regexObj == null)
                return false;

            bool rightToLeft = regexObj.Options.HasFlag(RegexOptions.RightToLeft);
            var from = rightToLeft ? _editor.SelectionStart : _editor.SelectionStart + _editor.SelectionLength;

            Match match = regexObj.Match(_editor.Text, from);

            if (!match.Success)
                match = regexObj.Match(_editor.Text, rightToLeft ? _editor.Text.Length : 0);

            if (match.Success)
            {
                _editor.Select(match.Index, match.Length);
                TextLocation position = _editor.Document.GetLocation(match.Index);
                _editor.ScrollTo(position.Line, position.Column);
            }
            return match.Success;
        }

        private void FindNextClicked(object sender, RoutedEventArgs e)
        {
            if (!FindAndSelectNext(txtFind.Text))
                SystemSounds.Beep.Play();
        }

        /// <summary>
        /// Saves the checkbox states for the next dialog. A null (indeterminate) state is stored as
        /// false.
        /// </summary>
        private void Window_Unloaded(object sender, EventArgs e)
        {
            _caseSensitive = cbCaseSensitive.IsChecked.GetValueOrDefault();
            _wholeWord = cbWholeWord.IsChecked.GetValueOrDefault();
            _regex = cbRegex.IsChecked.GetValueOrDefault();
            _searchUp = cbSearchUp.IsChecked.GetValueOrDefault();

            _instance = null;
        }

        /// <summary>
        /// Removes the handlers added in Run_Loaded. Outside Program mode they were never added,
        /// and removing them has no effect.
        /// </summary>
        private void Run_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            _runtime.Started -= Runtime_Started;
            _editor.Unloaded -= Editor_Unloaded;
        }

        /// <summary>
        /// The dialog stays open only in Program mode. It then closes when the runtime starts or the
        /// editor unloads; in any other mode it closes at once.
        /// </summary>
        private void Run_Loaded(object sender, RoutedEventArgs e)
        {
            if (_modeProvider.Mode == DevEnvMode.Program)
            {
                _runtime.Started += Runtime_Started;
                _editor.Unloaded += Editor_Unloaded;
            }
            else
            {
                Close();
            }
        }

        private void FindReplaceDialog_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Escape)
            {
                Close();
            }
        }

        /// <summary>
        /// findFirst drops RightToLeft so that matches come back in ascending order. Replace All
        /// needs that order, because its offset only adds up the changes made before each match.
        /// </summary>
        private Regex BuildRegEx(string findText, bool findFirst = false)
        {
            try
            {
                var regexOptions = RegexOptions.None;

                if (cbSearchUp.IsChecked.GetValueOrDefault() && !findFirst)
                    regexOptions |= RegexOptions.RightToLeft;
                // Only an explicit false makes the search ignore case; a null state keeps it
                // case-sensitive.
                if (cbCaseSensitive.IsChecked == false)
                    regexOptions |= RegexOptions.IgnoreCase;

                // In regex mode the text is used as typed and the whole-word option is ignored. An
                // invalid pattern throws the ArgumentException caught below.
                if (cbRegex.IsChecked.GetValueOrDefault())
                {
                    return new Regex(findText, regexOptions);
                }

                // Escaping makes characters such as "." or "(" match literally. The whole-word
                // option then wraps the escaped text in word boundaries.
                string escapedText = Regex.Escape(findText);
                if (cbWholeWord.IsChecked.GetValueOrDefault())
                {
                    escapedText = $@"\b({escapedText})\b";
                }

                return new Regex(escapedText, regexOptions);
            }
            catch (ArgumentException ae)
            {
                // Callers treat the null return as "no search". Replace and Replace All return
                // quietly after this message.
                MessageBoxHelper.ShowError(string.Format(Resources.UnableToParseTheSpecifiedRegularExpression0, ae.Message),
                    Resources.Error);
                return null;
            }
        }

        private void OnReplaceAllClick(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.ShowQuestion(string.Format(Resources.AreYouSureYouWantToReplaceAllOccurrencesOf0With, txtFind.Text, txtReplace.Text),
                    Resources.ReplaceAll, MessageBoxButton.OKCancel) != MessageBoxResult.OK)
            {
                return;
            }

            // The matches are computed once on the unchanged text, so offs carries the length
            // change of earlier replacements. For example, replacing "ab" with "pelvilia" shifts each
            // later match by 1, 2, 3…
            Regex regexObj = BuildRegEx(txtFind.Text, true);

            if (regexObj == null)
                return;

            // Groups all the replacements into one document change, so they form a single edit in
            // the document.
            _editor.BeginChange();

            int offs = 0;

            foreach (Match match in regexObj.Matches(_editor.Text))
            {
                _editor.Document.Replace(offs + match.Index, match.Length, txtReplace.Text);
                offs += txtReplace.Text.Length - match.Length;
            }

            _editor.EndChange();
        }

        private void OnReplaceClick(object sender, RoutedEventArgs e)
        {
            Match match;
            bool found = false;

            Regex regexObj = BuildRegEx(txtFind.Text, false);

            if (regexObj == null)
                return;

            // Replaces only when the whole current selection is one match of the pattern, as left
            // by a previous find. Otherwise the click only moves to the next match.
            string selectedText = _editor.Text.Substring(_editor.SelectionStart, _editor.SelectionLength);

            match = regexObj.Match(selectedText);

            if (match.Success && match.Index == 0 && match.Length == selectedText.Length)
            {
                // With no match in the selection, nothing is replaced here, and FindAndSelectNext
                // just moves to the next match.
                _editor.Document.Replace(_editor.SelectionStart, _editor.SelectionLength, txtReplace.Text);
                found = true;
            }

            // Beeps only when nothing was replaced and no further match exists, so a last
            // replacement does not beep.
            if (!FindAndSelectNext(txtFind.Text) && !found)
            {
                SystemSounds.Beep.Play();
            }
        }

        private void Runtime_Started(object sender, EventArgs e)
        {
            Close();
        }

        private void Editor_Unloaded(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void OnFindTextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // Text made only of whitespace counts as empty.
            IsFindTextNotEmpty = !string.IsNullOrWhiteSpace(txtFind.Text);
        }
    }
}
