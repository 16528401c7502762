/*
 * Runs a find/replace window over an AvalonEdit text editor, with one dialog at a time held in a
 * static field and reused by Show. Every search builds a Regex from the option checkboxes through
 * MakeRegex. FindNext then searches from the current selection and wraps around the ends, while
 * replace-one and replace-all edit the editor's document directly. Option states sit in static
 * fields that the constructor reads and the Closed handler writes, so they carry over to the next
 * dialog. Loaded closes the window outside Program mode and otherwise subscribes to runtime start
 * and editor unload to close it; Closing removes both handlers.
 */
using Cognex.Designer.Editor.Modes;
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;

namespace Cognex.Designer.Scripting.CSharp.IDE.Editor
{
	using System.Media;
	using Cognex.Designer.Core;
	using Cognex.Designer.Scripting.CSharp.IDE.Properties;
	using Cognex.Designer.Themes.Controls;
	using Cognex.Designer.UI.Utils;
	using Cognex.ServiceLocator;
	using global::ICSharpCode.AvalonEdit;

	/// <summary>
	/// Interaction logic for FindReplaceDialog.xaml
	/// </summary>
	public partial class FindReplaceDialog : DesignerDialogWindow
	{
		#region Fields

		private readonly TextEditor textEditor;
		private readonly IDevEnvModeProvider devEnvModeProvider;
		private readonly IRuntime runtime;

		private static readonly DependencyPropertyKey IsFindTextNotEmptyPropertyKey =
			DependencyProperty.RegisterReadOnly(
				nameof(IsFindTextNotEmpty),
				typeof(bool),
				typeof(FindReplaceDialog),
				new PropertyMetadata(false));

		/// <summary>Identifies the IsFindTextNotEmpty dependency property.</summary>
		public static readonly DependencyProperty IsFindTextNotEmptyProperty =
			IsFindTextNotEmptyPropertyKey.DependencyProperty;

		/// <summary>Identifies the ReplaceMode dependency property.</summary>
		public static readonly DependencyProperty ReplaceModeProperty =
			DependencyProperty.Register(
				nameof(ReplaceMode),
				typeof(bool),
				typeof(FindReplaceDialog),
				new PropertyMetadata(false));

		/// <summary>
		/// Static, so these outlive any dialog; the constructor copies them into the controls.
		/// </summary>
		private static bool lastCaseSensitive;
		private static bool lastSearchUp;
		private static string lastFind = "";
		/// <summary>
		/// The dialog Show reuses; Instance_Closed clears it so the next Show builds a fresh one.
		/// </summary>
		private static FindReplaceDialog currentDialog;
		private static bool lastRegex;
		private static bool lastWholeWord;

		#endregion

		#region Instance Management

		/// <summary>
		/// Provides a singleton-like presentation to allow the find/replace
		/// form to maintain state between usages.
		/// </summary>
		public static void Show(TextEditor editor, bool replaceMode = false)
		{
			// An open dialog keeps the editor it was created with; only ReplaceMode changes here.
			if (currentDialog == null)
			{
				currentDialog = new FindReplaceDialog(editor)
				{
					ReplaceMode = replaceMode
				};

				WindowManager.Show2(currentDialog);
			}
			else
			{
				currentDialog.ReplaceMode = replaceMode;
			}

			currentDialog.Activate();

			// A single-line selection, including an empty one whose text is empty, replaces the
			// find text; a multi-line selection leaves the previous find text in place.
			if (!editor.TextArea.Selection.IsMultiline)
			{
				var text = editor.TextArea.Selection.GetText();
				currentDialog.txtFind.Text = text;
				currentDialog.txtFind.SelectAll();
			}

			currentDialog.txtFind.Focus();
		}

		#endregion

		#region Construction

		/// <summary>
		/// Creates a new FindReplaceDialog.
		/// </summary>
		public FindReplaceDialog(TextEditor editor, IDevEnvModeProvider modeProvider = null, IRuntime runtime = null)
		{
			// Services that are not passed in are taken from the service locator.
			this.runtime = runtime ?? Locator.Current.GetInstance<IRuntime>();
			this.devEnvModeProvider = modeProvider ?? Locator.Current.GetInstance<IDevEnvModeProvider>();
			this.textEditor = editor;

			this.PreviewKeyDown += new KeyEventHandler(this.Window_PreviewKeyDown);

			this.InitializeComponent();

			this.txtFind.Text = lastFind;
			this.cbCaseSensitive.IsChecked = lastCaseSensitive;
			this.cbRegex.IsChecked = lastRegex;
			this.cbSearchUp.IsChecked = lastSearchUp;
			this.cbWholeWord.IsChecked = lastWholeWord;
		}

		#endregion

		#region Form-Specific Properties

		/// <summary>
		/// Read-only outside the class; txtFind_TextChanged sets it through the property key.
		/// </summary>
		public bool IsFindTextNotEmpty
		{
			get { return (bool)GetValue(IsFindTextNotEmptyProperty); }
			protected set { SetValue(IsFindTextNotEmptyPropertyKey, value); }
		}

		public bool ReplaceMode
		{
			get { return (bool)GetValue(ReplaceModeProperty); }
			set { SetValue(ReplaceModeProperty, value); }
		}

		#endregion

		#region Event Handlers

		private void CloseCommandHandler(
			object sender,
			RoutedEventArgs e)
		{
			this.Close();
		}

		private bool FindNext(string txt)
		{
			Regex regex = this.MakeRegex(txt);
			if (regex == null)
			{
				return false;
			}

			int pos;
			// Searching up starts at the selection start, so a right-to-left match ends before the
			// current selection. Searching down starts after it: a selection at 10 with length 3
			// starts the search at 13, so the same match is not found again.
			if (((regex.Options & RegexOptions.RightToLeft) == RegexOptions.RightToLeft))
			{
				pos = this.textEditor.SelectionStart;
			}
			else
			{
				pos = this.textEditor.SelectionStart
					+ this.textEditor.SelectionLength;
			}

			Match m = regex.Match(this.textEditor.Text, pos);

			// Wrap around: retry from the end of the text when searching up, or from 0 when
			// searching down.
			if (!m.Success)
			{
				m = regex.Match(
					this.textEditor.Text,
					((regex.Options & RegexOptions.RightToLeft)
					== RegexOptions.RightToLeft)
					? this.textEditor.Text.Length
					: 0);
			}

			if (!m.Success)
			{
				return false;
			}

			// ScrollTo needs a line and column, so the match offset is converted first.
			var loc =
				this.textEditor.Document.GetLocation(m.Index);
			this.textEditor.Select(m.Index, m.Length);
			this.textEditor.ScrollTo(loc.Line, loc.Column);
			return true;
		}

		private void OkCommandHandler(
			object sender,
			RoutedEventArgs e)
		{
			// False covers both no match and an invalid pattern; in the latter case MakeRegex has
			// already shown an error.
			if (!this.FindNext(this.txtFind.Text))
			{
				SystemSounds.Beep.Play();
			}
		}

		private void Instance_Closed(
			object sender,
			EventArgs e)
		{
			// IsChecked is a nullable bool, so an indeterminate box is saved as false.
			currentDialog = null;
			lastCaseSensitive = this.cbCaseSensitive.IsChecked == true;
			lastWholeWord = this.cbWholeWord.IsChecked == true;
			lastRegex = this.cbRegex.IsChecked == true;
			lastSearchUp = this.cbSearchUp.IsChecked == true;
		}

		private void Instance_Closing(
			object sender,
			CancelEventArgs e)
		{
			// Removes the handlers Window_Loaded added, so runtime start and editor unload stop
			// reaching this closed dialog.
			this.runtime.Started -= this.Runtime_Started;
			this.textEditor.Unloaded -= this.CloseCommandHandler;
		}

		private void Window_Loaded(
			object sender,
			RoutedEventArgs e)
		{
			// Outside Program mode the window closes during Loaded, before any handlers are
			// attached.
			if (this.devEnvModeProvider.Mode != DevEnvMode.Program)
			{
				this.Close();
				return;
			}
			this.runtime.Started += this.Runtime_Started;
			// Closes the dialog when the editor it searches is unloaded.
			this.textEditor.Unloaded += this.CloseCommandHandler;
		}

		private void Window_PreviewKeyDown(
			object sender,
			KeyEventArgs e)
		{
			if (e.Key == Key.Escape)
			{
				this.Close();
			}
		}

		#endregion

		/// <summary>Creates a regular expression with the given settings.</summary>
		private Regex MakeRegex(string pattern, bool reverse = false)
		{
			// With reverse set, RightToLeft is left out even when Search up is checked, so
			// replace-all always scans forward. An unchecked case box adds IgnoreCase, and an
			// indeterminate one does not.
			Regex regex = null;
			try
			{
				var options = RegexOptions.None;
				if (this.cbSearchUp.IsChecked == true && !reverse)
				{
					options |= RegexOptions.RightToLeft;
				}
				if (this.cbCaseSensitive.IsChecked == false)
				{
					options |= RegexOptions.IgnoreCase;
				}

				if (cbRegex.IsChecked == true)
				{
					regex = new Regex(pattern, options);
				}
				else
				{
					// Plain-text mode escapes the pattern, and Whole word wraps it in \b: "a.b"
					// becomes "\ba\.b\b".
					string adjustedTxt = Regex.Escape(pattern);

					if (cbWholeWord.IsChecked == true)
					{
						adjustedTxt = "\\b" + adjustedTxt + "\\b";
					}

					regex = new Regex(adjustedTxt, options);
				}
			}
			catch (ArgumentException ae)
			{
				// An invalid user pattern throws ArgumentException; the error is shown and null is
				// returned.
				MessageBoxHelper.ShowError(
					string.Format(
					Properties.Resources.UnableToParseTheSpecifiedRegularExpression0,
					ae.Message),
					Properties.Resources.Error);

				regex = null;
			}

			return regex;
		}

		private void ReplaceAllCommandHandler(object sender, RoutedEventArgs e)
		{
			// Nothing is changed unless the user confirms with OK.
			var result = MessageBoxHelper.ShowQuestion(
					string.Format(
						Properties.Resources.AreYouSureYouWantToReplaceAllOccurrencesOf0With,
						txtFind.Text, txtReplace.Text),
					Properties.Resources.ReplaceAll, MessageBoxButton.OKCancel);

			if (result != MessageBoxResult.OK)
			{
				return;
			}

			Regex regex = this.MakeRegex(txtFind.Text, true);
			if (regex == null)
			{
				return;
			}

			// Matches are found once on the starting text, so each replacement shifts later match
			// positions by the difference in length. Replacing "ab" with "pelvilia" at 0 and 5 puts the
			// second edit at 6.
			int offset = 0;
			// BeginChange and EndChange group every replacement into a single undo step. The
			// replace text is inserted literally, even in regex mode.
			this.textEditor.BeginChange();
			foreach (Match match in regex.Matches(this.textEditor.Text))
			{
				this.textEditor.Document.Replace(offset + match.Index,
					match.Length, txtReplace.Text);
				offset += txtReplace.Text.Length - match.Length;
			}
			this.textEditor.EndChange();
		}

		/// <summary>
		/// Replaces only when the whole selection matches. With find "ab", a selection "ab" is
		/// replaced, while a selection "abc" gives a match of length 2, not 3, and is left alone.
		/// Either way the search then moves to the next match.
		/// </summary>
		private void ThirdCommandHandler(object sender, RoutedEventArgs e)
		{
			Regex regex = MakeRegex(txtFind.Text);
			if (regex == null)
			{
				return;
			}

			string txt = this.textEditor.Text.Substring(
				this.textEditor.SelectionStart, this.textEditor.SelectionLength);

			Match m = regex.Match(txt);
			bool replaced = false;

			if (m.Success && m.Index == 0)
			{
				if (m.Length == txt.Length)
				{
					//replacement is always plain text
					this.textEditor.Document.Replace(
						this.textEditor.SelectionStart,
						this.textEditor.SelectionLength,
						txtReplace.Text);
					replaced = true;
				}
			}

			// Beeps only when nothing was replaced and no further match exists.
			if (!this.FindNext(this.txtFind.Text) && !replaced)
			{
				SystemSounds.Beep.Play();
			}
		}

		#region Event Handlers - Dependency Property Changes

		private void Runtime_Started(object sender, EventArgs e)
		{
			this.Close();
		}

		private void txtFind_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
		{
			// Whitespace-only find text counts as empty.
			this.IsFindTextNotEmpty = !string.IsNullOrWhiteSpace(this.txtFind.Text);
		}

		#endregion
	}

	/// <summary>
	/// Inverts a boolean value.
	/// </summary>
	[ValueConversion(typeof(bool), typeof(Visibility))]
	public class InverseBooleanConverter : IValueConverter
	{
		/// <summary>
		/// Casts without checking, so a value that is not a bool throws.
		/// </summary>
		public object Convert(object value, Type targetType, object parameter,
			System.Globalization.CultureInfo culture)
		{
			return !(bool)value;
		}

		/// <summary>
		/// Inverts again, so a two-way binding returns the original value.
		/// </summary>
		public object ConvertBack(object value, Type targetType, object parameter,
			System.Globalization.CultureInfo culture)
		{
			return !(bool)value;
		}
	}
}
