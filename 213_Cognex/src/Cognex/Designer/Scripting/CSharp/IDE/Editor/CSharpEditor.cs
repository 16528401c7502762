/*
 * A C# script editing control built on an AvalonEdit text editor, with syntax highlighting,
 * comment and uncomment of whole lines, go-to-line, find/replace and code completion. Update loads
 * text and a method header from the current Definition or ScriptPoint and hands the definition to
 * projectContext, which later answers completion queries. Typed text feeds a throttled Rx pipeline
 * that calls TriggerCodeCompletion, which opens or refreshes the overload and completion popups
 * tracked in two fields. Save compiles a copy of the definition and attaches it on success. On
 * failure it publishes errors, and while AutoFixErrors runs it lets the injected error handlers
 * rewrite the definition and retries.
 */
namespace Cognex.Designer.Scripting.CSharp.IDE.Editor {
    using ICSharpCode.AvalonEdit;
    using ICSharpCode.AvalonEdit.CodeCompletion;
    using ICSharpCode.AvalonEdit.Document;
    using ICSharpCode.AvalonEdit.Editing;
    using ICSharpCode.AvalonEdit.Highlighting;
    using ICSharpCode.NRefactory.Editor;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Functions;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.IDE.Internal;
    using Cognex.Designer.IDE.Internal.Search;
    using Cognex.Designer.Scripting;
    using Cognex.Designer.Scripting.CSharp.IDE.CodeCompletion;
    using Cognex.Designer.Scripting.CSharp.IDE.Internal.Editor.ErrorHandler;
    using Cognex.Designer.Scripting.CSharp.IDE.Properties;
    using Cognex.Designer.Scripting.Internal;
    using Cognex.Designer.Scripting.IDE.Internal;
    using Cognex.Designer.UI.Utils;
    using Cognex.Designer.Utils;
    using Cognex.Diagnostics.Logging;
    using Cognex.ServiceLocator;
    using System;
    using System.Collections.Generic;
    using System.Composition;
    using System.Diagnostics;
    using System.Linq;
    using System.Reactive.Linq;
    using System.Text.RegularExpressions;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Input;

    /// <summary>
    /// Interaction logic for CSharpEditor.xaml
    /// </summary>
    [global::System.Composition.ExportAttribute("C#", typeof(global::Cognex.Designer.Scripting.IDE.Internal.ScriptEditorBase))]
    [ExportScriptEditor(LanguageID = "C#")]
    public partial class CSharpEditor : ScriptEditorBase {
        /// <summary>
        /// Shared logger; failures in go-to-line and code completion are logged at debug level and
        /// swallowed rather than propagated to the UI.
        /// </summary>
        private static readonly ILogger Log;
        /// <summary>
        /// Only used during an auto-fix pass, to show a wait indicator while handlers rewrite the
        /// definition.
        /// </summary>
        private readonly IBackgroundWaiter backgroundWaiter;
        /// <summary>
        /// Completion results are computed against the definition held here, so it must be
        /// refreshed after Update and after every successful Save.
        /// </summary>
        private readonly EditorProjectContext projectContext;
        /// <summary>
        /// Supplied by composition via ImportMany; Save tries them in array order, and CanAutoFix
        /// depends on whether any of them recognises a compile error.
        /// </summary>
        private readonly CSharpCompileErrorHandler[] errorHandlers;
        /// <summary>
        /// Null while no completion popup is open; the popup's Closed handler resets it so the next
        /// trigger can open a fresh one.
        /// </summary>
        private CompletionWindow completionWindow;
        /// <summary>
        /// Decided once in OnDragEnter and reused by every OnDragOver, so the data formats are
        /// inspected only when a drag enters.
        /// </summary>
        private DragDropEffects dragDropEffects;
        private IDisposable subscription;
        /// <summary>
        /// Null while no overload popup is open; reset by its Closed handler or when the parameter
        /// provider asks to close.
        /// </summary>
        private OverloadInsightWindow overloadInsightWindow;
        /// <summary>
        /// True only while AutoFixErrors is running Save, which is what enables the fix-and-retry
        /// branch in Save.
        /// </summary>
        private bool fixingErrors;
        private bool canAutoFix;
        private readonly bool canComment = true;
        private readonly string languageID = "C#";

        /// <summary>
        /// Initializes static members of the <see cref="CSharpEditor"/> class.
        /// </summary>
        static CSharpEditor() {
            Log = LogManager.GetLogger(typeof(Editor.CSharpEditor).FullName);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CSharpEditor"/> class.
        /// </summary>
        /// <param name="errorHandlers">The error handlers.</param>
        /// <param name="backgroundWaiter">The background waiter.</param>
        [ImportingConstructor]
        public CSharpEditor([ImportMany] CSharpCompileErrorHandler[] errorHandlers, IBackgroundWaiter backgroundWaiter) {
            InitializeComponent();

            textEditor.SyntaxHighlighting = HighlightingManager.Instance.GetDefinitionByExtension(".cs");
            // Throttle waits until 100 ms pass without another TextEntered, so a fast burst of
            // keystrokes yields a single completion query for the last one. Throttle emits on a
            // timer thread, so ObserveOnDispatcher moves the call back to the UI thread, where
            // popup windows must be created.
            this.subscription =
                Observable.FromEventPattern<TextCompositionEventHandler, TextCompositionEventArgs>(
                    h => this.textEditor.TextArea.TextEntered += h,
                    h => this.textEditor.TextArea.TextEntered -= h)
                .Throttle(TimeSpan.FromMilliseconds(100))
                .ObserveOnDispatcher()
                .Subscribe(e => this.TriggerCodeCompletion(false));

            this.projectContext = new EditorProjectContext();
            // Handles the Ctrl+F, Ctrl+H and Ctrl+Space shortcuts before the text area does.
            this.textEditor.TextArea.KeyDown += this.OnKeyDown;
            this.textEditor.DragEnter += this.OnDragEnter;
            this.textEditor.DragOver += this.OnDragOver;
            this.textEditor.ShowLineNumbers = true;
            // Lets punctuation typed while the completion list is open commit the selected item
            // first.
            this.textEditor.TextArea.TextEntering += this.OnTextEntering;

            this.errorHandlers = errorHandlers;
            this.backgroundWaiter = backgroundWaiter;
        }

        /// <summary>
        /// Event that is triggered when selection has changed.
        /// </summary>
        public override event EventHandler SelectionChanged;

        /// <summary>
        /// Gets or sets a value indicating whether this CSharpEditor can auto fix.
        /// </summary>
        public bool CanAutoFix {
            get { return this.canAutoFix; }
            set { this.canAutoFix = value; }
        }

        /// <inheritdoc/>
        public override bool CanComment {
            get { return this.canComment; }
        }

        /// <inheritdoc/>
        public override string LanguageID {
            get {
                return this.languageID;
            }
        }

        /// <summary>
        /// Comments the selected lines in the editor.
        /// </summary>
        public override void CommentSelection() {
            // CommentSelection walks from the first to the last selected line inclusive, inserting
            // the marker at each line's start offset. DocumentLine objects follow document edits,
            // so later lines stay valid after earlier insertions. Finally the whole lines are
            // reselected.
            DocumentLine startLine, endLine;
            // When no selected lines are reported, the document is left untouched.
            if (!this.GetSelectedLines(out startLine, out endLine)) {
                return;
            }

            var line = startLine;
            while (true) {
                this.textEditor.Document.Insert(line.Offset, CSharpScriptDefinition.DefaultCommentCharacter);
                if (line == endLine) {
                    break;
                }

                line = line.NextLine;
            }

            this.SelectLines(startLine, endLine);
        }

        /// <inheritdoc/>
        public override void GoToLine(int lineNumber, int startIndex, int endIndex) {
            // Line numbers are 1-based; zero or negative means no target and is ignored.
            if (lineNumber <= 0) {
                return;
            }

            // A number past the last line makes GetLineByNumber throw, and that case is only
            // logged.
            try {
                this.textEditor.ScrollToLine(lineNumber);

                var line = this.textEditor.Document.GetLineByNumber(lineNumber);
                // Selects the line's content, excluding its line delimiter.
                this.textEditor.Select(line.Offset, line.Length);
            }
            catch (Exception ex) {
                Log.DebugException("Failed to go to line.", ex);
            }
        }

        /// <inheritdoc/>
        public override bool HasChanged() {
            // Assigns the editor text into Definition.ScriptText before comparing, so calling this
            // also updates the in-memory definition.
            if (this.Definition == null) {
                return false;
            }

            this.Definition.ScriptText = ScriptUtilities.TextToLines(this.textEditor.Text);
            var oldDefinition = this.ScriptableObject.GetDefinition(this.Path);

            // A script that has no stored definition and an empty editor counts as unchanged, so a
            // new, untouched script is not flagged as modified.
            if (oldDefinition != null || !string.IsNullOrEmpty(this.textEditor.Text)) {
                return this.Definition.HasChanged(oldDefinition);
            }

            return false;
        }

        /// <inheritdoc/>
        public override void Remove() {
            // Clears the errors published under this editor's ID before detaching, so stale
            // entries do not point at a removed script.
            ProjectErrors.ClearErrors(this.ID);
            this.textEditor.Text = string.Empty;
            this.ScriptableObject.DetachScript(this.Path);
        }

        /// <inheritdoc/>
        public override bool Save() {
            // Work happens on a copy, so the editor's Definition is replaced only after a
            // successful compile or an attempted fix.
            CSharpScriptDefinition definition = base.Definition.Copy() as CSharpScriptDefinition;
            if (definition == null) {
                throw new NullReferenceException("Failed to copy the definition from the editor, it should not be null");
            }

            // The new text is set after Clean and before UpdateReferencedComponents, so referenced
            // components are worked out from the current editor text.
            definition.Clean();
            definition.ScriptText = ScriptUtilities.TextToLines(this.textEditor.Text);
            definition.UpdateReferencedComponents();

            // Definition-level errors are reported before any compile. Each one becomes an error
            // entry with a StartLine navigation target, the output window is shown, and the save
            // fails without compiling.
            var errorInformations = CSharpScriptSearcher.FindDefinitionErrors(definition, this.Path);
            if (errorInformations.Count > 0) {
                ProjectErrors.ClearErrors(this.ID);
                ProjectErrors.AddErrors(errorInformations.Select(
                    e => new ErrorInformation(string.Empty, e.Description, this.ID, true, new[] { new NavigationParameter("StartLine", e.LineNumber) })).ToArray());
                Locator.Current.GetInstance<IDocumentManager>().ShowToolWindow(Guids.DebugOutput);
                return false;
            }

            // Compile fills errors through ref; a non-null result means success, and errors is
            // read only on the failure path.
            ScriptCompileError[] errors = new ScriptCompileError[0];
            var result = definition.Compile(ref errors);
            if (result != null) {
                this.ScriptableObject.AttachScript(this.Path, result, definition);
                // Stores a further copy, so the definition attached to the scriptable object and
                // the one the editor keeps editing are separate objects.
                base.Definition = definition.Copy();
                this.projectContext.UpdateDefinition((CSharpScriptDefinition)this.Definition);

                ProjectErrors.ClearErrors(this.ID);
                this.CanAutoFix = false;
                return true;
            }

            // Auto-fix is offered when at least one compile error's text is matched by at least
            // one handler.
            this.CanAutoFix = errors.Any(
                e => this.errorHandlers.Any(errorHandler => {
                    Match match;
                    return errorHandler.IsMatch(e.ErrorText, out match);
                }));

            // Only an explicit AutoFixErrors call takes this branch; a normal save just records
            // CanAutoFix and reports the errors.
            if (this.fixingErrors && this.CanAutoFix) {
                using (var disposable = this.backgroundWaiter.Wait(Resources.FixingScriptPleaseWait)) {
                    // Errors are de-duplicated by comparing their texts after the regex removes
                    // quoted spans, so errors that differ only inside such a span count as one and
                    // only the first is handled.
                    var fixedErrors = errors.Distinct((e1, e2) => {
                        var s1 = Regex.Replace(e1.ErrorText, @"(\b'(.*)'\b)", string.Empty);
                        var s2 = Regex.Replace(e2.ErrorText, @"(\b'(.*)'\b)", string.Empty);

                        return s1 == s2;
                    });
                    bool fixedAny = false;

                    foreach (var error in fixedErrors) {
                        // Every handler is tried on every distinct error, so several handlers may
                        // change the same definition. The editor's Definition is replaced after
                        // each matching handler, even when its fix reports failure.
                        for (int errorIndex = 0; errorIndex < this.errorHandlers.Length; errorIndex++) {
                            var errorHandler = this.errorHandlers[errorIndex];
                            Match match;
                            if (errorHandler.IsMatch(error.ErrorText, out match)) {
                                if (errorHandler.TryFixMatchedError(match, ref definition)) {
                                    fixedAny = true;
                                }

                                this.Definition = definition.Copy();
                            }
                        }
                    }

                    // When any fix succeeded, Save recurses while fixingErrors is still true, so
                    // new matching errors can be fixed again. Recursion stops once compilation
                    // succeeds or no handler reports a fix.
                    CanAutoFix = false;
                    if (fixedAny) {
                        return this.Save();
                    }
                }
            }

            // Failure path: previous entries for this ID are replaced by the compile errors, each
            // navigable to its StartLine.
            ProjectErrors.ClearErrors(this.ID);
            var projectErrors = errors.Select(
                e => new ErrorInformation(string.Empty, e.ErrorText, this.ID, true, new[] { new NavigationParameter("StartLine", e.LineNumber) }));
            ProjectErrors.AddErrors(projectErrors.ToArray());
            Locator.Current.GetInstance<IDocumentManager>().ShowToolWindow(Guids.DebugOutput);

            return false;
        }

        /// <summary>
        /// Uncomments the comments in the selected lines in the editor.
        /// </summary>
        public override void UncommentSelection() {
            // UncommentSelection goes over the same inclusive line range as CommentSelection. On
            // each line it looks for the first marker and removes two characters at its position,
            // but only when the text before it is whitespace. Markers that follow code on a line
            // are therefore kept, and lines without a marker are skipped.
            DocumentLine startLine, endLine;
            if (!this.GetSelectedLines(out startLine, out endLine)) {
                return;
            }

            var currentLine = startLine;
            while (true) {
                var line = this.textEditor.Document.Text.Substring(currentLine.Offset, currentLine.Length);
                var index = line.IndexOf(CSharpScriptDefinition.DefaultCommentCharacter);
                if (index >= 0 && line.Substring(0, index).All(c => char.IsWhiteSpace(c))) {
                    this.textEditor.Document.Remove(currentLine.Offset + index, 2);
                }

                if (currentLine == endLine) {
                    break;
                }

                currentLine = currentLine.NextLine;
            }

            this.SelectLines(startLine, endLine);
        }

        /// <inheritdoc/>
        public override void Update() {
            // Three cases: an existing definition is cloned and reloaded into the editor; a
            // ScriptPoint seeds the text with its default code; otherwise an empty definition with
            // no return type or arguments is created and the editor text is left as it is.
            if (this.Definition != null) {
                // The copy constructor gives the editor its own object, so RefreshObjectNames does
                // not change the instance it was copied from.
                this.Definition = new CSharpScriptDefinition(this.Definition);
                ((CSharpScriptDefinition)this.Definition).RefreshObjectNames();
                this.textEditor.Text = ScriptUtilities.LinesToText(this.Definition.ScriptText);
                this.Header = CSharpCodeGenerator.GetMethodSignature(
                    this.Path,
                    this.Definition.ReturnType,
                    this.Definition.Arguments,
                    this.GetUsings(this.Definition));
            }
            else if (this.ScriptPoint != null) {
                this.textEditor.Text = ScriptUtilities.LinesToText(this.ScriptPoint.DefaultCode);
                this.Definition = new CSharpScriptDefinition(this.ScriptPoint);
                this.Header = CSharpCodeGenerator.GetMethodSignature(
                    this.Path, 
                    this.ScriptPoint.ReturnType, 
                    this.ScriptPoint.Arguments, 
                    this.GetUsings(this.Definition));
            }
            else {
                this.Definition = new CSharpScriptDefinition();
                this.Header = CSharpCodeGenerator.GetMethodSignature(this.Path, null, new ArgumentDescriptor[0], this.GetUsings(this.Definition));
            }

            // Each branch ends here, so completion always queries against the definition just
            // loaded.
            this.projectContext.UpdateDefinition((CSharpScriptDefinition)this.Definition);
        }

        /// <summary>
        /// The flag is reset in finally, so an exception inside Save cannot leave later normal
        /// saves in fixing mode.
        /// </summary>
        internal void AutoFixErrors() {
            this.fixingErrors = true;
            try {
                this.Save();
            } finally {
                this.fixingErrors = false;
            }
        }

        protected virtual void OnSelectionChanged() {
            // The handler is read into a local once, so a subscriber removed between the null
            // check and the call cannot cause a null invocation.
            var handler = this.SelectionChanged;
            if (handler == null) {
                return;
            }

            handler(this, EventArgs.Empty);
        }

        private void OnGotFocus(object sender, RoutedEventArgs e) {
            // Requires the scriptable object to implement IApplicationComponent; its handle's zone
            // becomes the current zone of the project service when the editor gains focus.
            CSharpProjectService.SetZone(((IApplicationComponent)this.ScriptableObject).Handle.Zone);
        }

        private string[] GetUsings(IScriptDefinition definition) {
            // Definitions that are not C# produce no usings, which gives an empty using list in
            // the generated header.
            var cSharp = definition as CSharpScriptDefinition;

            if (cSharp == null) {
                return new string[0];
            }

            return cSharp.GetAllUsings().ToArray();
        }

        private void SelectLines(DocumentLine start, DocumentLine end) {
            this.textEditor.SelectionStart = start.Offset;
            // The selection runs from the start of the first line to the end of the last line's
            // content, excluding its delimiter.
            this.textEditor.SelectionLength = end.EndOffset - this.textEditor.SelectionStart;
        }

        private void TriggerCodeCompletion(bool controlSpace) {
            var sw = new Stopwatch();
            sw.Start();
            try {
                int caretOffset;
                // The editor text is wrapped in generated class code, and caretOffset is mapped
                // into that text, so completion sees a full source file while the user edits only
                // the method body.
                var text = CSharpCodeGenerator.GenerateScriptDesignerCode(
                    this.ScriptableObject.ClassName,
                    this.Definition.Arguments,
                    this.Definition.ReturnType,
                    this.textEditor.Text,
                    ((CSharpScriptDefinition)this.Definition).GetAllUsings(),
                    this.textEditor.CaretOffset,
                    out caretOffset);
                // The return type passed to the completion query is fixed here, whatever the
                // definition's ReturnType is.
                var returnTypeName = "System.Void";

                var doc = new ReadOnlyDocument(text);
                var result = (CodeCompletionResult)this.projectContext.GetResults(doc, caretOffset, controlSpace, returnTypeName);

                // An available overload provider takes priority; opening its window returns before
                // any completion list is considered.
                if (this.overloadInsightWindow == null && result != null && result.OverloadProvider != null) {
                    this.overloadInsightWindow = new OverloadInsightWindow(this.textEditor.TextArea) {
                        Provider = result.OverloadProvider
                    };

                    this.overloadInsightWindow.Show();
                    this.overloadInsightWindow.Closed += (s, e) => this.overloadInsightWindow = null;
                    return;
                }

                if (this.completionWindow == null && result != null && result.CompletionData.Any()) {
                    this.completionWindow = new CompletionWindow(this.textEditor.TextArea);
                    AutomationProperties.SetAutomationId(this.completionWindow, "OverloadCompletionWindow");
                    this.completionWindow.CloseWhenCaretAtBeginning = true;
                    // The search for the trigger word starts TriggerWordLength characters before
                    // the caret in the editor text. Example: caret at 20 and trigger word "Con"
                    // start the search at 17; a hit at 17 makes the list replace those three
                    // characters. A miss (-1) is clamped to 0.
                    this.completionWindow.StartOffset = Math.Max(this.textEditor.Text.IndexOf(result.TriggerWord, Math.Max(this.textEditor.CaretOffset - result.TriggerWordLength, 0), StringComparison.InvariantCulture), 0);
                    var completionItems = this.completionWindow.CompletionList.CompletionData;
                    // Items are added in alphabetical order of their text.
                    foreach (var item in result.CompletionData.OrderBy(item => item.Text)) {
                        completionItems.Add(item);
                    }

                    // Preselects the closest match to the word already typed, so Enter commits it.
                    if (result.TriggerWordLength > 0) {
                        this.completionWindow.CompletionList.SelectItem(result.TriggerWord);
                    }

                    this.completionWindow.Show();
                    this.completionWindow.Closed += (s, e) => this.completionWindow = null;
                }

                // After Ctrl+Space, or with no overload popup open, there is nothing to refresh.
                // Otherwise the open parameter popup is updated for the new text and closed when
                // the provider requests it.
                if (controlSpace || this.overloadInsightWindow == null) {
                    return;
                }

                var parameterProvider = this.overloadInsightWindow.Provider as CSharpParameterProvider;
                if (parameterProvider == null) {
                    return;
                }

                parameterProvider.Refresh();
                if (parameterProvider.RequestClose) {
                    this.overloadInsightWindow.Close();
                    this.overloadInsightWindow = null;
                }
            }
            catch (Exception ex) {
                Log.DebugException("Failed to complete code", ex);
            }
            finally {
                sw.Stop();
            }
        }

        private void OnKeyDown(object sender, KeyEventArgs e) {
            // Only the left Ctrl key is checked, and either Alt key cancels the shortcut, so AltGr
            // combinations (reported as Ctrl+Alt) still type characters.
            switch (e.Key) {
                case Key.H:
                    if (Keyboard.IsKeyDown(Key.LeftCtrl) && !Keyboard.IsKeyDown(Key.LeftAlt) && !Keyboard.IsKeyDown(Key.RightAlt)) {
                        FindReplaceDialog.Show(this.textEditor, true);
                        e.Handled = true;
                    }

                    break;
                case Key.F:
                    if (Keyboard.IsKeyDown(Key.LeftCtrl) && !Keyboard.IsKeyDown(Key.LeftAlt) && !Keyboard.IsKeyDown(Key.RightAlt)) {
                        FindReplaceDialog.Show(this.textEditor, false);
                        e.Handled = true;
                    }

                    break;
                case Key.Space:
                    if (Keyboard.IsKeyDown(Key.LeftCtrl) && !Keyboard.IsKeyDown(Key.LeftAlt) && !Keyboard.IsKeyDown(Key.RightAlt)) {
                        this.TriggerCodeCompletion(true);
                        e.Handled = true;
                    }

                    break;
            }
        }

        private void OnTextEntering(object sender, TextCompositionEventArgs e) {
            if (e.Text.Length > 0) {
                // While the completion list is open, a typed character other than a letter, digit,
                // '_' or '$' first inserts the selected item. Example: typing "(" after selecting
                // "Console" commits "Console" and then adds "(".
                if (this.completionWindow != null && !char.IsLetterOrDigit(e.Text[0])) {
                    if (e.Text[0] != '_' && e.Text[0] != '$') {
                        this.completionWindow.CompletionList.RequestInsertion(e);
                    }
                }
            }
        }

        private void OnDragEnter(object sender, System.Windows.DragEventArgs e) {
            var formats = e.Data == null ? null : e.Data.GetFormats();
            
            // Only the two listed drag formats are accepted, as a copy; any other data or no data
            // shows the no-drop effect.
            if (formats != null && (formats.Contains("Cognex.Designer.UI.Controls.MenuDndEditorItem") || formats.Contains("MetadataDragable"))) {
                this.dragDropEffects = DragDropEffects.Copy;
            }
            else {
                this.dragDropEffects = DragDropEffects.None;
            }

            e.Effects = this.dragDropEffects;
            e.Handled = true;
        }

        private void OnDragOver(object sender, System.Windows.DragEventArgs e) {
            // Repeats the effect chosen in OnDragEnter; marking the event handled keeps the text
            // area from replacing it with its own drop effect.
            e.Effects = this.dragDropEffects;
            e.Handled = true;
        }
    }
}
