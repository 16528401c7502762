/*
 * Hosts a JavaScript script editor in the designer IDE, exported under the "JS" key, and keeps a
 * script definition in step with the text in its editor control. Update builds or refreshes the
 * definition and the header from ScriptPoint or the current Definition. HasChanged compares the
 * editor text against the definition saved on the scriptable object. Save compiles and checks a
 * copy before attaching it. Compile and deploy problems become error entries tagged with this
 * editor's ID and are shown in the reference search tool window, and a successful save clears
 * them.
 */
namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal
{
    using System;
    using System.CodeDom.Compiler;
    using System.Composition;
    using System.Linq;
    using System.Windows;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.IDE.Internal;
    using Cognex.Designer.IDE.Internal.Search;
    using Cognex.Designer.Scripting;
    using Cognex.Designer.Scripting.IDE.Internal;
    using Cognex.Designer.Scripting.IDE.Internal.CodeCompletion;
    using Cognex.Designer.Scripting.Internal;
    using Cognex.Designer.Core.Functions;
    using Cognex.Designer.Scripting.JavaScript.IDE.Internal.ViewModel;
    using Cognex.Designer.Scripting.JavaScript.IDE.Properties;
    using Cognex.Diagnostics.Logging;

    using ErrorInformation = Cognex.Designer.IDE.Internal.Search.ErrorInformation;
    using System.Windows.Threading;

    /// <summary>
    /// Provides a javascript code editor control
    /// </summary>
    [ExportScriptEditor(LanguageID = "JS")]
    [Export("JS", typeof(ScriptEditorBase))]
    public partial class JsEditor : ScriptEditorBase
    {
        /// <summary>
        /// Used only when the editor gains focus, to refresh autocomplete for the current script.
        /// </summary>
        private readonly IJavaScriptProjectService _projectService;

        private static readonly ILogger s_log = LogManager.GetLogger(typeof(JsEditor));

        /// <summary>
        /// Language Identifier
        /// </summary>
        private readonly string _LanguageID = "JS";

        /// <summary>
        /// The view model used by this script editor.
        /// </summary>
        private JavaScriptEditorViewModel _EditorViewModel;

        private readonly IDocumentManager _DocumentManager;

        private readonly IScriptTypeDefinitions _ScriptTypeDefinitions;

        /// <summary>
        /// The view model is bound as the editor control's DataContext but is not stored in
        /// _EditorViewModel, so EditorViewModel stays null until it is set from outside.
        /// </summary>
        [ImportingConstructor]
        public JsEditor(IJavaScriptProjectService projectService, [Import("JS")] IScriptTypeDefinitions scriptTypeDefinitions, IDocumentManager documentManager, JavaScriptEditorViewModel scriptEditorViewModel)
        {
            _projectService = projectService;
            _ScriptTypeDefinitions = scriptTypeDefinitions;
            _DocumentManager = documentManager;

            InitializeComponent();

            // Drag-enter and drag-over share one filter, so disallowed data is refused from the
            // moment the pointer enters.
            PreviewDragEnter += OnPreviewDragOver;
            PreviewDragOver += OnPreviewDragOver;
            EditorControl.DataContext = scriptEditorViewModel;
        }

        /// <summary>
        /// Subscriptions go straight to the inner editor's event, so this class keeps no handler
        /// list of its own.
        /// </summary>
        public override event EventHandler SelectionChanged
        {
            add
            {
                EditorControl.Editor.SelectionChanged += value;
            }
            remove
            {
                EditorControl.Editor.SelectionChanged -= value;
            }
        }

        /// <summary>
        /// With nothing selected, the result depends on the caret's line. For example, a caret on "
        /// x = 1;" gives true, while a blank line or an empty document gives false.
        /// </summary>
        public override bool CanComment
        {
            get
            {
                if (!string.IsNullOrEmpty(EditorControl.Editor.Selection.SelectedText.Trim()))
                {
                    return true;
                }

                // check if current line isn't empty
                if (EditorControl.Editor.Strings.Length > 0)
                {
                    // Position.Y is used directly as an index into Strings, the array of editor
                    // lines.
                    return EditorControl.Editor.Strings[EditorControl.Editor.Position.Y].Trim().Length > 0;
                }

                return false;
            }
        }

        public override string LanguageID => _LanguageID;

        public override string ProcessingFailedText => Properties.Resources.Error;

        public override string ProcessingStateText => Properties.Resources.Checking;

        public override string ProcessingTooltip => Properties.Resources.ChecksTheCurrentScriptF6;

        public JavaScriptEditorViewModel EditorViewModel { get => _EditorViewModel; set => _EditorViewModel = value; }

        protected IDocumentManager DocumentManager => _DocumentManager;

        protected IScriptTypeDefinitions ScriptTypeDefinitions => _ScriptTypeDefinitions;

        /// <summary>
        /// Copies the editor text into Definition.ScriptText before comparing, so this check also
        /// updates Definition as a side effect.
        /// </summary>
        public override bool HasChanged()
        {
            // no definition set
            if (this.Definition == null)
            {
                return false;
            }

            // the text of the definition is different than the current editors text
            Definition.ScriptText = EditorControl.ScriptLines;

            var saved = this.ScriptableObject.GetDefinition(this.Path);

            // A script that was never saved, in an editor with no text, is not reported as
            // changed.
            if (saved == null && !this.EditorControl.HasText)
            {
                return false;
            }

            return this.Definition.HasChanged(saved);
        }

        /// <summary>
        /// -1 means no line to go to. Failures in the control are logged and swallowed, so
        /// navigation never throws to the caller.
        /// </summary>
        public override void GoToLine(int lineNumber, int startIndex, int endIndex)
        {
            if (lineNumber != -1)
            {
                // Go to 'lineNumber'.
                try
                {
                    this.EditorControl.GotoLine(lineNumber, startIndex, endIndex);
                    this.EditorControl.Focus();
                }
                catch (Exception ex)
                {
                    s_log.TraceException("JsEditor: Failed to go to line", ex);
                }
            }
        }

        public override void CommentSelection()
        {
            EditorControl.Editor.Selection.CommentSelection();
        }

        public override void UncommentSelection()
        {
            EditorControl.Editor.Selection.UncommentSelection();
        }

        /// <summary>
        /// On the first call, with no Definition, it builds one from ScriptPoint (loading its
        /// default code) or an empty one, sets the header and returns. Later calls refresh object
        /// names, replace Definition with a copy-constructed one and reload its text into the
        /// editor.
        /// </summary>
        public override void Update()
        {
            if (Definition == null)
            {
                if (ScriptPoint != null)
                {
                    this.Definition = new JSScriptDefinition(ScriptPoint);

                    EditorControl.ScriptLines = ScriptPoint.DefaultCode;

                    // The header is "Path (args)" followed by the return type when there is one.
                    // For example, argument a with type descriptor T and return descriptor R gives
                    // "Path (a as T) R".
                    this.Header = String.Format("{0} ({1}){2}", this.Path, GetArgumentString(ScriptPoint.Arguments), (ScriptPoint.ReturnType != null) ? String.Format(" {0}", DotNetToTypeSpecification.GetTypeSpecificationFor(ScriptTypeDefinitions, ScriptPoint.ReturnType).ToDescriptorFormat()) : "");
                }
                else
                {
                    this.Definition = new JSScriptDefinition();

                    this.Header = String.Format("{0} ({1}){2}", this.Path, GetArgumentString(Definition.Arguments), (Definition.ReturnType != null) ? String.Format(" {0}", DotNetToTypeSpecification.GetTypeSpecificationFor(ScriptTypeDefinitions, this.Definition.ReturnType).ToDescriptorFormat()) : "");
                }

                return;
            }
            else
            {
                ((JSScriptDefinition)Definition).RefreshObjectNames();
            }

            Definition = new JSScriptDefinition(Definition);

            EditorControl.ScriptLines = this.Definition.ScriptText;

            this.Header = String.Format("{0} ({1}){2}", this.Path, GetArgumentString(Definition.Arguments), (Definition.ReturnType != null) ? String.Format(" {0}", DotNetToTypeSpecification.GetTypeSpecificationFor(ScriptTypeDefinitions, this.Definition.ReturnType).ToDescriptorFormat()) : "");
        }

        /// <summary>
        /// Clears this editor's errors, blanks the editor to a single empty line and detaches the
        /// script at Path from the scriptable object.
        /// </summary>
        public override void Remove()
        {
            ProjectErrors.ClearErrors(this.ID);

            EditorControl.ScriptLines = new string[] { "" };
            ScriptableObject.DetachScript(Path);
        }

        /// <summary>
        /// Works on a copy, so a failed compile or deploy check leaves Definition and the attached
        /// script untouched. In both failure cases it shows the errors and returns false.
        /// </summary>
        public override bool Save()
        {
            var definition = Definition.Copy() as JSScriptDefinition;
            if (definition == null)
            {
                // Copy must yield a JSScriptDefinition; anything else is treated as a hard failure
                // rather than a failed save.
                throw new NullReferenceException("JavaScriptEditor.Save(), definition copy could not be created for script.");
            }

            definition.Clean();
            definition.ScriptText = EditorControl.ScriptLines;
            definition.RefreshObjectNames();
            // Compile reports errors through the ref parameter, and a null returned object signals
            // failure.
            var errors = new ScriptCompileError[0];
            IScriptObject obj = definition.Compile(ref errors);

            if (obj == null)
            {
                this.ShowErrors(Array.ConvertAll(errors, x => Convert(x)));
                return false;
            }

            // Deploy warnings for the object's zone block the save even after a successful
            // compile.
            var deployErrors = this.GetDeployErrors(definition);
            if (deployErrors.Length != 0)
            {
                this.ShowErrors(deployErrors);
                return false;
            }

            // ensure the code is using the definitions that were last saved.
            // this handles the situation where the user might have changed scripts and used next / prev to navigate between scripts.
            ScriptableObject.AttachScript(this.Path, obj, definition);
            // Definition is replaced by a fresh copy with refreshed names, not by the instance
            // passed to AttachScript.
            var savedDefinition = definition.Copy() as JSScriptDefinition;
            savedDefinition.RefreshObjectNames();
            this.Definition = savedDefinition;

            ProjectErrors.ClearErrors(this.ID);
            // MarkSaved runs only on success, so a failed save leaves the control's modified state
            // as it was.
            EditorControl.MarkSaved();

            return true;
        }

        /// <summary>
        /// Clears this editor's existing entries before adding the new ones, so repeated failures
        /// replace the earlier errors instead of piling them up.
        /// </summary>
        private void ShowErrors(ErrorInformation[] information)
        {
            ProjectErrors.ClearErrors(this.ID);

            ProjectErrors.AddErrors(information);
            this.DocumentManager.ShowToolWindow(Designer.IDE.Properties.Resources.ReferenceSearch);
        }

        private ErrorInformation[] GetDeployErrors(JSScriptDefinition definition)
        {
            // Each deploy warning is converted without navigation parameters, so it cannot take
            // the user to a line.
            return definition.GetDeployWarnings(base.ScriptableObject.Handle.Zone).Select(x => ConvertDeployError(x)).ToArray();
        }

        /// <summary>
        /// Converts a <see cref="ScriptCompileError"/> into an <see cref="ErrorInformation"/> with tiing information for
        /// navigating to the line / column the error occurred on.
        /// </summary>
        /// <param name="scriptError"></param>
        /// <returns></returns>
        private ErrorInformation Convert(ScriptCompileError scriptError)
        {
            // Line and column are carried as navigation parameters, and the true flag marks the
            // entry as navigable, unlike deploy errors.
            var parameters = new[]
                {
                    new NavigationParameter(Properties.Resources.LineNumber, scriptError.LineNumber),
                    new NavigationParameter("Colomn", scriptError.ColumnNumber)
                };
            return new ErrorInformation(Properties.Resources.ErrorTypeCompile, scriptError.ErrorText, this.ID, true, parameters);
        }

        private ErrorInformation ConvertDeployError(ScriptCompileError scriptError)
        {
            return new ErrorInformation(Properties.Resources.ErrorTypeCompile, scriptError.ErrorText, this.ID, false, Array.Empty<NavigationParameter>());
        }

        /// <summary>
        /// A recognised format is left unhandled so the editor's own drop handling can take over.
        /// Missing data, missing formats or any other format is marked handled with no effect,
        /// which blocks the drop.
        /// </summary>
        private void OnPreviewDragOver(object sender, DragEventArgs e)
        {
            if (e.Data == null)
            {
                e.Handled = true;
                e.Effects = DragDropEffects.None;
                return;
            }

            var messageData = (string[])e.Data.GetFormats();
            if (messageData == null)
            {
                e.Handled = true;
                e.Effects = DragDropEffects.None;
                return;
            }

            // Allow dragging of tag onto the editor window
            if (messageData.Contains("cogObjectID"))
            {
                return;
            }

            if (messageData.Contains("__ClipboardArtifactDragId"))
            {
                return;
            }

            if (messageData.Contains("DragFormat"))
            {
                return;
            }
            
            e.Handled = true;
            e.Effects = DragDropEffects.None;
        }

        /// <summary>
        /// Joins each argument as "name as descriptor" with ", ". For example, arguments a and b
        /// give "a as T1, b as T2", and a null array gives an empty string, so the header shows
        /// "()".
        /// </summary>
        private string GetArgumentString(ArgumentDescriptor[] descriptors)
        {
            if (descriptors == null)
            {
                return string.Empty;
            }

            return string.Join(", ", descriptors.Select(a => string.Format("{0} as {1}", a.Name, DotNetToTypeSpecification.GetTypeSpecificationFor(this.ScriptTypeDefinitions, a.Type).ToDescriptorFormat())));
        }

        /// <summary>
        /// Sets focus to the editor control in the case the window is already visible when the document type is first loaded.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EditorControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!this.EditorControl.IsVisible)
            {
                return;
            }

            // Focus is queued on the dispatcher, so it runs after the visibility change has
            // finished processing.
            this.Dispatcher.BeginInvoke(new Action(() => this.EditorControl.Focus()));
        }

        private void OnGotFocus(object sender, RoutedEventArgs e)
        {
            // Passes this editor's scriptable object and script point to the project service each
            // time the editor gains focus.
            this._projectService.UpdateAutoComplete(this.ScriptableObject, this.ScriptPoint);
        }
    }
}
