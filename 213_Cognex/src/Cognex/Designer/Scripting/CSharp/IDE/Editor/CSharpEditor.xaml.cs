/*
 * Hosts a C# script editor built on an AvalonEdit text editor and exported for the language ID
 * "C#". Update loads the current script definition into the editor text and header, and Save
 * compiles a copy of it, attaching the result on success or reporting errors. When asked through
 * AutoFixErrors, Save runs the imported error handlers and retries. Code completion runs either
 * automatically from throttled typing or on Ctrl+Space. It relies on the project context, which
 * Update and a successful Save keep in step with the definition. The editor also handles line
 * comment and uncomment, go to line, find and replace shortcuts, and accepting drags.
 */
namespace Cognex.Designer.Scripting.CSharp.IDE.Editor
{
	using System;
	using System.Composition;
	using System.Diagnostics;
	using System.Linq;
	using System.Reactive.Linq;
	using System.Text.RegularExpressions;
	using System.Threading;
	using System.Windows;
	using System.Windows.Automation;
	using System.Windows.Input;

	using global::Cognex.Designer.Core;
	using global::Cognex.Designer.Core.Functions;
	using global::Cognex.Designer.IDE.Documents;
	using global::Cognex.Designer.IDE.Internal;
	using global::Cognex.Designer.IDE.Internal.Search;
	using global::Cognex.Designer.Scripting.CSharp.IDE.CodeCompletion;
	using global::Cognex.Designer.Scripting.CSharp.IDE.Internal.Editor.ErrorHandler;
	using global::Cognex.Designer.Scripting.IDE.Internal;
	using global::Cognex.Designer.Scripting.Internal;
	using global::Cognex.Designer.UI.Utils;
	using global::Cognex.Designer.Utils;
	using global::Cognex.Diagnostics.Logging;
	using global::Cognex.ServiceLocator;

	using global::ICSharpCode.AvalonEdit.CodeCompletion;
	using global::ICSharpCode.AvalonEdit.Document;

	[ExportScriptEditor(LanguageID = "C#"), Export("C#", typeof(ScriptEditorBase))]
	public partial class CSharpEditor : ScriptEditorBase
	{
		#region Static Fields

		/// <summary>
		/// Used only to log, at debug level, exceptions caught in GoToLine and CompleteCode.
		/// </summary>
		private static readonly ILogger LOGGER = LogManager.GetLogger(typeof(CSharpEditor).FullName);

		#endregion

		#region Readonly Fields

		/// <summary>
		/// Shows a wait indicator while the error handlers run during an auto-fix save.
		/// </summary>
		private readonly IBackgroundWaiter backgroundWaiter;

		/// <summary>
		/// Completion context that Update and a successful Save feed with the current definition
		/// and that CompleteCode queries for results.
		/// </summary>
		private readonly EditorProjectContext EditorPorjectContext = new EditorProjectContext();

		/// <summary>
		/// Imported handlers; each can recognise a compile error text through IsMatch and try to
		/// rewrite the definition through TryFixMatchedError.
		/// </summary>
		private readonly CSharpCompileErrorHandler[] errorHandlers;

		#endregion

		#region Fields

		/// <summary>
		/// Open completion popup or null; its Closed handler resets it, so CompleteCode opens at
		/// most one at a time.
		/// </summary>
		private CompletionWindow CompletionWindow;

		/// <summary>
		/// Effect chosen on DragEnter and repeated on every DragOver of the same drag.
		/// </summary>
		private DragDropEffects DragAllowed = DragDropEffects.None;

		/// <summary>
		/// Subscription that keeps automatic completion running on entered text.
		/// </summary>
		private IDisposable EditorTextChangedNotifier;

		/// <summary>
		/// Open overload insight popup or null, reset by its Closed handler or when its provider
		/// requests closing.
		/// </summary>
		private OverloadInsightWindow OverloadInsightWindow;

		/// <summary>
		/// True only while AutoFixErrors is inside Save; it lets Save run the error handlers.
		/// </summary>
		private bool isAutoFixing;

		/// <summary>
		/// Backing delegate for SelectionChanged, updated without locks by the event accessors.
		/// </summary>
		private EventHandler SelectionChangedEvent;

		/// <summary>
		/// Set by Save when any compile error matches a handler, and cleared after a successful
		/// compile or an auto-fix attempt.
		/// </summary>
		private bool canAutoFix;

		#endregion

		#region Constructors and Destructors

		/// <summary>
		/// InitializeComponent must run before the wiring below because it creates textEditor.
		/// </summary>
		[ImportingConstructor]
		public CSharpEditor([ImportMany] CSharpCompileErrorHandler[] errorHandlers, IBackgroundWaiter backgroundWaiter)
		{
			this.InitializeComponent();
			this.errorHandlers = errorHandlers;
			this.backgroundWaiter = backgroundWaiter;

			this.textEditor.SyntaxHighlighting = HighlightingManager.Instance.GetDefinitionByExtension("C#");
			this.textEditor.ShowLineNumbers = true;
			this.textEditor.TextArea.TextEntering += this.textEditor_TextArea_TextEntering;
			this.textEditor.TextArea.KeyDown += this.textEditor_KeyDown;
			this.textEditor.DragEnter += this.textEditor_DragEnter;
			this.textEditor.DragOver += this.textEditor_DragOver;
			// Throttle waits until 100 ms pass with no further entered text, so quickly typing
			// "abc" gives one call. ObserveOnDispatcher brings that call back to the UI thread.
			// The false argument marks automatic completion.
			this.EditorTextChangedNotifier = Observable.FromEventPattern<TextCompositionEventHandler, TextCompositionEventArgs>(
				handler => this.textEditor.TextArea.TextEntered += handler,
				handler => this.textEditor.TextArea.TextEntered -= handler)
			   .Throttle(TimeSpan.FromMilliseconds(100))
			   .ObserveOnDispatcher()
			   .Subscribe(a => this.CompleteCode(false));
		}

		#endregion

		#region Public Events

		/// <summary>
		/// Each accessor reads the delegate, builds the combined or reduced one, and stores it with
		/// CompareExchange. If another thread changed the field in between, the loop retries with
		/// the newer value.
		/// </summary>
		public override event EventHandler SelectionChanged
		{
			add
			{
				EventHandler handler2;
				EventHandler handler = this.SelectionChangedEvent;
				do
				{
					handler2 = handler;
					EventHandler handler3 = (EventHandler)Delegate.Combine(handler2, value);
					handler = Interlocked.CompareExchange(ref this.SelectionChangedEvent, handler3, handler2);
				}
				while (handler != handler2);
			}

			remove
			{
				EventHandler handler2;
				var handler = this.SelectionChangedEvent;
				do
				{
					handler2 = handler;
					EventHandler handler3 = (EventHandler)Delegate.Remove(handler2, value);
					handler = Interlocked.CompareExchange(ref this.SelectionChangedEvent, handler3, handler2);
				}
				while (handler != handler2);
			}
		}

		#endregion

		#region Public Properties

		public bool CanAutoFix
		{
			get
			{
				return this.canAutoFix;
			}

			set
			{
				this.canAutoFix = value;
			}
		}

		public override bool CanComment
		{
			get
			{
				return true;
			}
		}

		public override string LanguageID
		{
			get
			{
				return "C#";
			}
		}

		#endregion

		#region Public Methods and Operators

		/// <summary>
		/// Inserts "//" at column 0 of every line touched by the selection, or of the caret line,
		/// then reselects those whole lines. For the last document line NextLine is null, so the
		/// loop still stops after endLine.
		/// </summary>
		public override void CommentSelection()
		{
			DocumentLine endLine;
			DocumentLine startLine;
			if (!this.GetSelectedLines(out startLine, out endLine))
			{
				return;
			}

			for (var line = startLine; line != endLine.NextLine; line = line.NextLine)
			{
				this.textEditor.Document.Insert(line.Offset, "//");
			}

			this.SelectLines(startLine, endLine);
		}

		/// <summary>
		/// lineNumber is 1-based and values of 0 or less do nothing. The whole line is selected
		/// regardless of startIndex and endIndex. A number past the end makes GetLineByNumber
		/// throw, and that exception is logged rather than propagated.
		/// </summary>
		public override void GoToLine(int lineNumber, int startIndex, int endIndex)
		{
			if (lineNumber > 0)
			{
				try
				{
					this.textEditor.ScrollToLine(lineNumber);
					var line = this.textEditor.Document.GetLineByNumber(lineNumber);
					this.textEditor.Select(line.Offset, line.Length);
				}
				catch (Exception ex)
				{
					LOGGER.DebugException("Exception during CSharpEditor::GoToLine", ex);
				}
			}
		}

		/// <summary>
		/// Writes the current editor text into Definition before comparing it with the stored
		/// definition at Path. A missing stored definition with an empty editor counts as
		/// unchanged.
		/// </summary>
		public override bool HasChanged()
		{
			if (this.Definition == null)
			{
				return false;
			}

			this.Definition.ScriptText = ScriptUtilities.TextToLines(this.textEditor.Text);
			var copy = this.ScriptableObject.GetDefinition(this.Path);
			if (copy == null && string.IsNullOrEmpty(this.textEditor.Text))
			{
				return false;
			}

			return this.Definition.HasChanged(copy);
		}

		/// <summary>
		/// Clears this editor's errors, empties the text and detaches the script at Path from the
		/// scriptable object.
		/// </summary>
		public override void Remove()
		{
			ProjectErrors.ClearErrors(this.ID);
			this.textEditor.Text = string.Empty;

			this.ScriptableObject.DetachScript(this.Path);
		}

		/// <summary>
		/// Works on a copy, so the live Definition stays as it was when static checks fail. Static
		/// search errors are checked first and stop the save before compiling is attempted.
		/// </summary>
		public override bool Save()
		{
			CSharpScriptDefinition definition = this.Definition.Copy() as CSharpScriptDefinition;
			if (definition == null)
			{
				throw new NullReferenceException();
			}

			definition.Clean();
			definition.ScriptText = ScriptUtilities.TextToLines(this.textEditor.Text);
			definition.UpdateReferencedComponents();
			var errors = CSharpScriptSearcher.FindDefinitionErrors(definition, this.Path);
			if (errors.Count > 0)
			{
				ProjectErrors.ClearErrors(this.ID);
				ProjectErrors.AddErrors(errors.Select(e => new ErrorInformation("csharp_compile", e.Description, this.ID, true, new[] { new NavigationParameter(LineRenderer.LineNumber, e.LineNumber) })).ToArray());
				Locator.Current.GetInstance<IDocumentManager>(null).ShowToolWindow(ErrorModel.LOGICALNAME);
				return false;
			}

			// Compile fills compileErrors through ref; a null result means the compile failed.
			ScriptCompileError[] compileErrors = new ScriptCompileError[0];
			IScriptObject result = definition.Compile(ref compileErrors);
			if (result != null)
			{
				// On success the compiled object is attached and a fresh copy becomes Definition.
				// The completion context is then updated and earlier errors are cleared.
				this.ScriptableObject.AttachScript(this.Path, result, definition);

				this.Definition = definition.Copy();
				this.EditorPorjectContext.UpdateDefinition((CSharpScriptDefinition)this.Definition);
				ProjectErrors.ClearErrors(this.ID);
				this.CanAutoFix = false;
				return true;
			}

			// True when at least one compile error matches at least one handler.
			this.CanAutoFix = compileErrors.Any(e => this.errorHandlers.Any(errorHandler =>
				{
					Match match;
					return errorHandler.IsMatch(e.ErrorText, out match);
				}));

			// Fixing happens only during AutoFixErrors and only when some handler matched.
			if (this.isAutoFixing && this.CanAutoFix)
			{
				using (this.backgroundWaiter.Wait(Properties.Resources.FixingScriptPleaseWait))
				{
					bool fixedError = false;
					// This Distinct overload compares error texts with CR and LF removed, so
					// "a\r\nb" and "ab" are handled once.
					foreach (var error in compileErrors.Distinct((e1, e2) => Regex.Replace(e1.ErrorText, @"[\r\n]", string.Empty) == Regex.Replace(e2.ErrorText, @"[\r\n]", string.Empty)))
					{
						// Every matching handler gets a try, even after another one fixed the same
						// error. Because definition is passed by ref, the fixes accumulate.
						foreach (var errorHandler in this.errorHandlers)
						{
							Match match;
							if (!errorHandler.IsMatch(error.ErrorText, out match))
							{
								continue;
							}

							if (errorHandler.TryFixMatchedError(match, ref definition))
							{
								fixedError = true;
							}

							this.Definition = definition.Copy();
						}
					}

					this.CanAutoFix = false;
					if (fixedError)
					{
						// When any fix applied, Save runs again on the updated Definition with
						// isAutoFixing still true. This repeats until a compile succeeds or a
						// round fixes nothing.
						return this.Save();
					}
				}
			}

			// Reached when the compile failed and auto-fix was off, matched nothing or fixed
			// nothing; the compile errors replace the earlier ones.
			ProjectErrors.ClearErrors(this.ID);
			ProjectErrors.AddErrors(compileErrors.Select(e => new ErrorInformation("csharp_compile", e.ErrorText, this.ID, true, new[] { new NavigationParameter(LineRenderer.LineNumber, e.LineNumber) })).ToArray());
			Locator.Current.GetInstance<IDocumentManager>(null).ShowToolWindow(ErrorModel.LOGICALNAME);
			return false;
		}

		/// <summary>
		/// Removes the first "//" on a line only when whitespace alone precedes it. So "    //foo"
		/// becomes "    foo", while "x = 1; // note" stays unchanged.
		/// </summary>
		public override void UncommentSelection()
		{
			DocumentLine startLine;
			DocumentLine endLine;
			if (!this.GetSelectedLines(out startLine, out endLine))
			{
				return;
			}

			for (var line = startLine; line != endLine.NextLine; line = line.NextLine)
			{
				var lineText = this.textEditor.Document.Text.Substring(line.Offset, line.Length);
				var slashIndex = lineText.IndexOf("//");
				if (slashIndex < 0)
				{
					continue;
				}

				var whiteSpaces = lineText.Substring(0, slashIndex);
				if (!whiteSpaces.All(l => char.IsWhiteSpace(l)))
				{
					continue;
				}

				this.textEditor.Document.Remove(line.Offset + slashIndex, 2);
			}

			this.SelectLines(startLine, endLine);
		}

		/// <summary>
		/// Without a definition or script point, it builds a blank definition with a no-argument
		/// signature. With a script point, it loads that point's default code and builds the
		/// definition from it. With an existing definition, it copies it, refreshes object names
		/// and reloads the text. The header is rebuilt from path, return type, arguments and usings
		/// in every case.
		/// </summary>
		public override void Update()
		{
			if (this.Definition == null)
			{
				if (this.ScriptPoint == null)
				{
					this.Definition = new CSharpScriptDefinition();
					this.Header = CSharpCodeGenerator.GetMethodSignature(this.Path, null, new ArgumentDescriptor[0], this.GetUsings(this.Definition));
				}
				else
				{
					this.textEditor.Text = ScriptUtilities.LinesToText(this.ScriptPoint.DefaultCode);
					this.Definition = new CSharpScriptDefinition(this.ScriptPoint);
					this.Header = CSharpCodeGenerator.GetMethodSignature(
						this.Path,
						this.ScriptPoint.ReturnType,
						this.ScriptPoint.Arguments,
						this.GetUsings(this.Definition));
				}
			}
			else
			{
				this.Definition = new CSharpScriptDefinition(this.Definition);
				((CSharpScriptDefinition)this.Definition).RefreshObjectNames();
				this.textEditor.Text = ScriptUtilities.LinesToText(this.Definition.ScriptText);
				this.Header = CSharpCodeGenerator.GetMethodSignature(
					this.Path,
					this.Definition.ReturnType,
					this.Definition.Arguments,
					this.GetUsings(this.Definition));
			}

			// Keeps the completion context matched to the definition now shown.
			this.EditorPorjectContext.UpdateDefinition((CSharpScriptDefinition)this.Definition);
		}

		#endregion

		#region Methods

		/// <summary>
		/// The finally block resets the flag even when Save throws; Save's result is discarded.
		/// </summary>
		internal void AutoFixErrors()
		{
			this.isAutoFixing = true;
			try
			{
				this.Save();
			}
			finally
			{
				this.isAutoFixing = false;
			}
		}

		/// <summary>
		/// Copying the delegate to a local first prevents a handler removed between the null check
		/// and the call from causing a null invocation.
		/// </summary>
		protected virtual void OnSelectionChanged()
		{
			var handler = this.SelectionChangedEvent;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Definitions that are not C# yield no usings.
		/// </summary>
		private string[] GetUsings(IScriptDefinition definition)
		{
			if (!(definition is CSharpScriptDefinition csharpDefinition))
				return new string[0];

			return csharpDefinition.GetAllUsings().ToArray();
		}

		/// <summary>
		/// The cast requires ScriptableObject to implement IApplicationComponent; its handle's zone
		/// becomes the project service zone on focus.
		/// </summary>
		private void CSharpEditor_GotFocus(object sender, RoutedEventArgs e)
		{
			CSharpProjectService.SetZone(((IApplicationComponent)this.ScriptableObject).Handle.Zone);
		}

		private bool GetSelectedLines(out DocumentLine start, out DocumentLine end)
		{
			if (this.textEditor.TextArea.Caret == null || this.textEditor.TextArea.Caret.Offset < 0)
			{
				start = null;
				end = null;
				return false;
			}

			int startLine;
			int endLine;
			if (this.textEditor.TextArea.Selection.IsEmpty)
			{
				startLine = endLine = this.textEditor.TextArea.Caret.Line;
			}
			else
			{
				startLine = this.textEditor.TextArea.Selection.StartPosition.Line;
				endLine = this.textEditor.TextArea.Selection.EndPosition.Line;
				endLine = Math.Max(startLine, endLine);
				startLine = Math.Min(startLine, this.textEditor.TextArea.Selection.EndPosition.Line);
			}

			start = this.textEditor.Document.GetLineByNumber(startLine);
			end = this.textEditor.Document.GetLineByNumber(endLine);
			return true;
		}

		/// <summary>
		/// Selects from the start of the first line to the end of the last line's text, without its
		/// line delimiter.
		/// </summary>
		private void SelectLines(DocumentLine start, DocumentLine end)
		{
			this.textEditor.SelectionStart = start.Offset;
			this.textEditor.SelectionLength = end.EndOffset - this.textEditor.SelectionStart;
		}

		/// <summary>
		/// Wraps the editor text in generated code so the script parses in context; offset maps the
		/// caret into that generated text. oneTimeComplet is true for an explicit Ctrl+Space
		/// request.
		/// </summary>
		private void CompleteCode(bool oneTimeComplet)
		{
			var stopwatch = new Stopwatch();
			stopwatch.Start();
			try
			{
				int offset;
				var wholeText = CSharpCodeGenerator.GenerateScriptDesignerCode("CommonCodeCompletion", this.Definition.Arguments, this.Definition.ReturnType, this.textEditor.Text, ((CSharpScriptDefinition)this.Definition).GetAllUsings(), this.textEditor.CaretOffset, out offset);
				var activeFileName = "SystemCodeCompletionBinding.cs";

				var currentDocument = new ICSharpCode.NRefactory.Editor.ReadOnlyDocument(wholeText);
				var completionResult = this.EditorPorjectContext.GetResults(currentDocument, offset, oneTimeComplet, activeFileName);
				// A newly opened overload popup takes priority, and no completion list is shown in
				// the same call.
				if (this.OverloadInsightWindow == null && completionResult != null && completionResult.OverloadProvider != null)
				{
					this.OverloadInsightWindow = new OverloadInsightWindow(this.textEditor.TextArea)
					{
						Provider = completionResult.OverloadProvider
					};
					this.OverloadInsightWindow.Show();
					this.OverloadInsightWindow.Closed += (a, c) => this.OverloadInsightWindow = null;
					return;
				}

				if (this.CompletionWindow == null && completionResult != null && completionResult.CompletionData.Any())
				{
					this.CompletionWindow = new CompletionWindow(this.textEditor.TextArea);
					AutomationProperties.SetAutomationId(this.CompletionWindow, "CodeCompletionDropDown");
					this.CompletionWindow.CloseWhenCaretAtBeginning = true;

					// Searches for the trigger word from up to TriggerWordLength characters before
					// the caret. For example, with the caret at 20 and the trigger "Con", the
					// search starts at 17. If the word is not found, IndexOf gives -1, which is
					// clamped to 0.
					var startOffset = Math.Max(this.textEditor.CaretOffset - completionResult.TriggerWordLength, 0);
					var tokenIndex = this.textEditor.Text.IndexOf(completionResult.TriggerWord, startOffset, StringComparison.InvariantCulture);
					this.CompletionWindow.StartOffset = Math.Max(tokenIndex, 0);

					var completionList = this.CompletionWindow.CompletionList.CompletionData;
					foreach (var item in completionResult.CompletionData.OrderBy(item => item.Text))
					{
						completionList.Add(item);
					}

					// When part of a word was typed, the matching item is preselected.
					if (completionResult.TriggerWordLength > 0)
					{
						this.CompletionWindow.CompletionList.SelectItem(completionResult.TriggerWord);
					}

					this.CompletionWindow.Show();
					this.CompletionWindow.Closed += (a, c) => this.CompletionWindow = null;
				}

				// On automatic calls with an overload popup open, its parameter provider is
				// refreshed and the popup is closed if the provider requests it. Other provider
				// types end the call without a refresh.
				if (!oneTimeComplet && this.OverloadInsightWindow != null)
				{
					var provider = this.OverloadInsightWindow.Provider as CSharpParameterProvider;
					if (provider == null)
					{
						return;
					}

					provider.Refresh();
					if (provider.RequestClose)
					{
						this.OverloadInsightWindow.Close();
						this.OverloadInsightWindow = null;
					}
				}
			}
			catch (Exception ex)
			{
				LOGGER.DebugException("Exception in CSharpEditor::CompleteCode", ex);
			}
			finally
			{
				stopwatch.Stop();
			}
		}

		/// <summary>
		/// Handles Ctrl+Space for explicit completion, Ctrl+F for find and Ctrl+H for replace,
		/// checking only the left Ctrl key. With LeftCtrl already down, the RightAlt test reduces
		/// to RightAlt not being held, so AltGr, which reports Ctrl plus Alt, never triggers these
		/// shortcuts.
		/// </summary>
		private void textEditor_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Space && Keyboard.IsKeyDown(Key.LeftCtrl) && !Keyboard.IsKeyDown(Key.LeftAlt)
				&& (!Keyboard.IsKeyDown(Key.RightAlt) || !Keyboard.IsKeyDown(Key.LeftCtrl)))
			{
				this.CompleteCode(true);
				e.Handled = true;
				return;
			}

			// With RightAlt held the key stays unhandled, but the method still returns.
			if (e.Key == Key.F && Keyboard.IsKeyDown(Key.LeftCtrl) && !Keyboard.IsKeyDown(Key.LeftAlt))
			{
				if (!Keyboard.IsKeyDown(Key.RightAlt))
				{
					FindReplaceDialog.Show(this.textEditor, false);
					e.Handled = true;
				}

				return;
			}

			if (e.Key == Key.H && Keyboard.IsKeyDown(Key.LeftCtrl) && !Keyboard.IsKeyDown(Key.LeftAlt)
				&& (!Keyboard.IsKeyDown(Key.RightAlt) || !Keyboard.IsKeyDown(Key.LeftCtrl)))
			{
				FindReplaceDialog.Show(this.textEditor, true);
				e.Handled = true;
			}
		}

		/// <summary>
		/// While the list is open, a character other than a letter, digit, '_' or '$' commits the
		/// selected item before that character is inserted. For example, "." or "(" accepts the
		/// completion.
		/// </summary>
		private void textEditor_TextArea_TextEntering(object sender, TextCompositionEventArgs e)
		{
			if (e.Text.Length > 0)
			{
				if (this.CompletionWindow != null)
				{
					if (!char.IsLetterOrDigit(e.Text[0]) && e.Text[0] != '_' && e.Text[0] != '$')
					{
						this.CompletionWindow.CompletionList.RequestInsertion(e);
					}
				}
			}
		}

		/// <summary>
		/// Copy is allowed for the two drag formats in the first test or the navigation item
		/// format; any other format or missing data rejects the drop.
		/// </summary>
		private void textEditor_DragEnter(object sender, DragEventArgs e)
		{
			var formats = e.Data?.GetFormats();
			if (formats != null)
			{
				if (formats.Contains("Cognex.IDE.Designer.Documents.Schematic.DragInfo") || formats.Contains("CameraDragData"))
				{
					this.DragAllowed = DragDropEffects.Copy;
				}
				else
				{
					if (!formats.Contains("Cognex.Designer.IDE.IService.Navigate.NavigationItem"))
					{
						this.DragAllowed = DragDropEffects.None;
					}
					else
					{
						this.DragAllowed = DragDropEffects.Copy;
					}
				}
			}
			else
			{
				this.DragAllowed = DragDropEffects.None;
			}

			e.Effects = this.DragAllowed;
			e.Handled = true;
		}

		/// <summary>
		/// Repeats the effect chosen on DragEnter so the cursor stays the same for the whole drag.
		/// </summary>
		private void textEditor_DragOver(object sender, DragEventArgs e)
		{
			e.Effects = this.DragAllowed;
			e.Handled = true;
		}
		#endregion
	}
}
