/*
 * JsEditor is the JavaScript script editor, exported under the language ID "JS", and it connects
 * an EditorControl text view to the script definition held for a scriptable object at Path. Update
 * loads a definition into the editor and builds the header. HasChanged and Save read the editor's
 * lines back into a definition. Save compiles the script, reports any errors under this editor's
 * ID, and attaches the result to the scriptable object only when there are no errors. Event
 * handlers refresh code completion on focus, move focus when the control becomes visible, and
 * filter what can be dragged in.
 */
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal.Search;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.IDE.Internal;
using Cognex.Designer.Scripting.IDE.Internal.CodeCompletion;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Scripting.JavaScript.IDE.Internal.ViewModel;
using Cognex.Designer.Scripting.JavaScript.IDE.Properties;
using Cognex.Diagnostics.Logging;
using QWhale.Editor.Wpf;
using System;
using System.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal
{
    [ExportScriptEditor(LanguageID = "JS")]
    [Export("JS", typeof(ScriptEditorBase))]
    public partial class JsEditor : ScriptEditorBase
    {
        #region Private Fields

        /// <summary>
        /// Refreshed with the current component and script point each time the editor gets focus.
        /// </summary>
        private readonly IJavaScriptProjectService _autoCompletionService;
        /// <summary>
        /// One logger shared by every editor instance; used only to trace GoToLine failures.
        /// </summary>
        private static readonly ILogger _log = LogManager.GetLogger(typeof(JsEditor));
        private readonly string _languageID;
        private JavaScriptEditorViewModel _editorViewModel;
        private readonly IDocumentManager _documentManager;
        private readonly IScriptTypeDefinitions _scriptTypeDefinitions;

        #endregion Private Fields

        #region Public Constructors

        #endregion Public Constructors

        #region Editor Events

        private void EditorControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (EditorControl.IsVisible)
            {
                // Queues the focus call on the dispatcher, so it runs after this visibility-change
                // handler has returned.
                base.Dispatcher.BeginInvoke(new Action(selectEditor), new object[0]);
            }
        }

        private void selectEditor()
        {
            EditorControl.Focus();
        }

        private void OnGotFocus(object sender, RoutedEventArgs e)
        {
            // The cast to IApplicationComponent throws if the scriptable object is not one.
            _autoCompletionService.UpdateAutoComplete((IApplicationComponent)ScriptableObject, ScriptPoint);
        }

        /// <summary>
        /// Subscriptions go straight to the inner editor, so handlers receive the inner editor as
        /// sender, not this JsEditor.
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
        #endregion

        #region Script Editor Members

        public override bool CanComment
        {
            get
            {
                // A selection with non-whitespace text can always be commented; an empty or
                // whitespace-only selection falls back to checking the caret's line.
                if (string.IsNullOrEmpty(((ISelection)EditorControl.Editor.Selection).SelectedText.Trim()))
                {
                    // Guards the index below, because an empty document has no line to read.
                    if (((Array)((TextEditor)EditorControl.Editor).Strings).Length == 0) return false;
                    // Position.Y is used as a zero-based index into Strings. For example, a caret
                    // on a line holding only spaces gives a trimmed length of 0, so this returns
                    // false.
                    return ((string[])((TextEditor)EditorControl.Editor).Strings)[((TextEditor)EditorControl.Editor).Position.Y].Trim().Length > 0;
                }
                return true;
            }
        }

        public override string LanguageID
        {
            get
            {
                return _languageID;
            }
        }

        public override string ProcessingFailedText
        {
            get
            {
                return Resources.Error;
            }
        }

        public override string ProcessingStateText
        {
            get
            {
                return Resources.Checking;
            }
        }

        public override string ProcessingTooltip
        {
            get
            {
                return Resources.ChecksTheCurrentScriptF6;
            }
        }

        /// <summary>
        /// Gets or sets the editor view model
        /// </summary>
        public JavaScriptEditorViewModel EditorViewModel
        {
            get { return _editorViewModel; }
            set { _editorViewModel = value; }
        }

        protected IDocumentManager DocumentManager
        {
            get { return _documentManager; }
        }

        protected IScriptTypeDefinitions ScriptTypeDefinitions
        {
            get { return _scriptTypeDefinitions; }
        }

        public override bool HasChanged()
        {
            IScriptDefinition scriptDefinition;
            // Each call writes the editor's current lines into Definition before comparing, so
            // HasChanged also updates Definition.
            if (Definition != null)
            {
                Definition.ScriptText = EditorControl.ScriptLines;
                // Compares against the definition stored on the scriptable object at Path.
                scriptDefinition = (IScriptDefinition)((IScriptableObject)ScriptableObject).GetDefinition(Path);
                if (scriptDefinition != null)
                {
                    return ((IScriptDefinition)Definition).HasChanged(scriptDefinition);
                }
                // With nothing stored, an empty editor counts as unchanged; when there is text,
                // the comparison is made against null and left to the definition's HasChanged.
                if (!EditorControl.HasText)
                {
                    return false;
                }
                return ((IScriptDefinition)Definition).HasChanged(scriptDefinition);
            }
            return false;
        }

        public override void GoToLine(int lineNumber, int startIndex, int endIndex)
        {
            // -1 means there is no line to go to, so the call is ignored.
            if (lineNumber != -1)
            {
                try
                {
                    EditorControl.GotoLine(lineNumber, startIndex, endIndex);
                    EditorControl.Focus();
                }
                catch (Exception ex)
                {
                    // Failures are logged and swallowed, so a bad position never throws to the
                    // caller.
                    _log.TraceException("Unable to go to line", ex);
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

        public override void Update()
        {
            // There are three cases. With no definition and a script point, a definition is built
            // from the script point and its default code is shown. With neither, an empty
            // definition is created and the editor text is left as it is. With an existing
            // definition, its object names are refreshed and it is rebuilt and reloaded.
            if (base.Definition == null)
            {
                if (base.ScriptPoint != null)
                {
                    Definition = new JSScriptDefinition(ScriptPoint);
                    EditorControl.ScriptLines = (base.ScriptPoint.DefaultCode);
                    // The header fills Resources.ScriptEditorHeader with Path, the joined
                    // arguments, and " : T" for a return type T, or an empty string when there is
                    // none.
                    Header = string.Format(Resources.ScriptEditorHeader, Path, JoinArguments(base.ScriptPoint.Arguments), ScriptPoint.ReturnType == null ? "" : String.Format(" : {0}", DotNetToTypeSpecification.GetTypeSpecificationFor(ScriptTypeDefinitions, ScriptPoint.ReturnType).ToDescriptorFormat()));
                    return;
                }
                Definition = new JSScriptDefinition();
                Header = string.Format(Resources.ScriptEditorHeader, base.Path, JoinArguments(((IScriptDefinition)this.Definition).Arguments), ((IScriptDefinition)this.Definition).ReturnType == null ? "" : String.Format(" : {0}", DotNetToTypeSpecification.GetTypeSpecificationFor(ScriptTypeDefinitions, ((IScriptDefinition)this.Definition).ReturnType).ToDescriptorFormat()));
                return;
            }
            ((JSScriptDefinition)Definition).RefreshObjectNames();
            // Definition is replaced with a new JSScriptDefinition built from the refreshed one,
            // and its ScriptText is then loaded into the editor.
            Definition = new JSScriptDefinition((this.Definition));
            EditorControl.ScriptLines = (((IScriptDefinition)this.Definition).ScriptText);
            Header = string.Format(Resources.ScriptEditorHeader, base.Path, JoinArguments(((IScriptDefinition)this.Definition).Arguments), ((IScriptDefinition)this.Definition).ReturnType == null ? "" : String.Format(" : {0}", DotNetToTypeSpecification.GetTypeSpecificationFor(ScriptTypeDefinitions, ((IScriptDefinition)this.Definition).ReturnType).ToDescriptorFormat()));
        }

        public override void Remove()
        {
            // Clears the errors listed under this editor's ID, leaves the editor with a single
            // empty line, and detaches the script at Path.
            Cognex.Designer.IDE.Internal.ProjectErrors.ClearErrors(ID);
            EditorControl.ScriptLines = (new[] { "" });
            ((IScriptableObject)ScriptableObject).DetachScript(Path);
        }

        public override bool Save()
        {
            // The checks run on the object returned by Copy(); Definition is reassigned only after
            // the script has been attached.
            JSScriptDefinition jSScriptDefinition = Definition.Copy() as JSScriptDefinition;
            if (jSScriptDefinition == null)
            {
                // A definition that is not JavaScript throws, instead of returning false.
                throw new NullReferenceException("The script definition is not a JavaScript definition.");
            }
            jSScriptDefinition.Clean();
            jSScriptDefinition.ScriptText = (EditorControl.ScriptLines);
            jSScriptDefinition.RefreshObjectNames();
            // Passed by ref so Compile can return its errors; it starts empty.
            ScriptCompileError[] array = new ScriptCompileError[0];
            IScriptObject scriptObject = jSScriptDefinition.Compile(ref array);
            if (scriptObject == null)
            {
                // Each compile error becomes an ErrorInformation with its line and column attached
                // as navigation parameters, and the true flag is passed.
                ShowErrors(Array.ConvertAll(array, (ScriptCompileError _) => new ErrorInformation(Resources.Error, _.ErrorText, base.ID, true, new NavigationParameter("Line", _.LineNumber), new NavigationParameter("Column", _.ColumnNumber))));
                return false;
            }
            // Deploy warnings for the component's zone also block the save; they carry the false
            // flag and no navigation parameters.
            ErrorInformation[] errors = GetErrors(jSScriptDefinition);
            if (errors.Length != 0)
            {
                ShowErrors(errors);
                return false;
            }
            ((IScriptableObject)ScriptableObject).AttachScript(Path, scriptObject, jSScriptDefinition);
            JSScriptDefinition savedDefinition = jSScriptDefinition.Copy() as JSScriptDefinition;
            savedDefinition.RefreshObjectNames();
            // Definition becomes a further Copy() of the attached definition, with its object
            // names refreshed.
            Definition = savedDefinition;
            // Stale errors for this editor are cleared before the control is marked saved.
            Cognex.Designer.IDE.Internal.ProjectErrors.ClearErrors(base.ID);
            EditorControl.MarkSaved();
            return true;
        }

        private void EditorControl_DragEnter(object sender, DragEventArgs e)
        {
            // Data that is null, or that has no format list, is refused and marked handled.
            if (e.Data == null)
            {
                e.Handled = true;
                e.Effects = DragDropEffects.None;
                return;
            }
            string[] array = e.Data.GetFormats();
            if (array == null)
            {
                e.Handled = true;
                e.Effects = DragDropEffects.None;
                return;
            }
            // Cognex data-clip items and grid columns return without touching e, so the default
            // drag handling still applies to them.
            if (array.Contains("CF_COGNEX_DATA_CLIP_ITEMS"))
            {
                return;
            }
            if (array.Contains("CF_COGNEX_GRID_COLUMNS"))
            {
                return;
            }
            // Anything else is accepted only if it offers a "Text" format.
            if (!array.Contains("Text"))
            {
                e.Handled = true;
                e.Effects = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Replaces this editor's errors rather than adding to them, then opens the error tool
        /// window.
        /// </summary>
        private void ShowErrors(ErrorInformation[] errors)
        {
            Cognex.Designer.IDE.Internal.ProjectErrors.ClearErrors(ID);
            Cognex.Designer.IDE.Internal.ProjectErrors.AddErrors(errors);
            DocumentManager.ShowToolWindow(ErrorWindow.ToolID);
        }

        private Cognex.Designer.IDE.Internal.Search.ErrorInformation[] GetErrors(JSScriptDefinition jSScriptDefinition)
        {
            // Only deploy warnings for the component's Handle.Zone are collected; the true/false
            // flag is the same false for every entry.
            return (from _ in jSScriptDefinition.GetDeployWarnings(((IApplicationComponent)ScriptableObject).Handle.Zone)
                    select new ErrorInformation(Resources.Error, _.ErrorText, base.ID, false)).ToArray();
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Null gives an empty string. Otherwise each argument becomes "Name : descriptor", joined
        /// with ", ". For example, arguments a and b give "a : A, b : B", where A and B are the
        /// descriptor-format type specifications.
        /// </summary>
        private string JoinArguments(ArgumentDescriptor[] args)
        {
            if (args == null)
            {
                return string.Empty;
            }
            return string.Join(", ", from _ in args
                                     select string.Format("{0} : {1}", _.Name, DotNetToTypeSpecification.GetTypeSpecificationFor(ScriptTypeDefinitions, _.Type).ToDescriptorFormat()));
        }
        #endregion
    }
}
