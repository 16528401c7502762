/*
 * A WPF toolbar attached to a script editor offers a button that runs the C# editor's auto-fix,
 * saves the result and reports when errors remain. It listens to the script editor's
 * PropertyChanged so that the IsAutoFixVisible binding refreshes whenever the Editor instance
 * changes, and Dispose detaches both handlers. An exported provider offers the toolbar only for
 * script editors whose Editor is a CSharpEditor.
 */
using Cognex.Designer.Scripting.CSharp.IDE.Editor;
using Cognex.Designer.Scripting.CSharp.IDE.Properties;
using Cognex.Designer.Scripting.IDE.Documents.Internal;
using System;
using System.ComponentModel;
using System.Composition;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.Scripting.CSharp.IDE.Internal.Editor.ToolBar
{
    using ScriptEditor = Cognex.Designer.Scripting.IDE.Documents.Internal.ScriptEditor;
    public partial class ScriptAutoFixToolbar : System.Windows.Controls.ToolBar, INotifyPropertyChanged, IDisposable
    {
        private readonly ScriptEditor _scriptEditor;

        public ScriptAutoFixToolbar(ScriptEditor editor)
        {
            _scriptEditor = editor;
            InitializeComponent();
            _scriptEditor.PropertyChanged += OnScriptEditorPropertyChanged;
            AutoFixButton.Click += OnAutofixButtonClick;
        }

        public void Dispose()
        {
            // Removing the handler on the script editor matters most, because that subscription
            // lets the editor keep the toolbar reachable.
            AutoFixButton.Click -= OnAutofixButtonClick;
            _scriptEditor.PropertyChanged -= OnScriptEditorPropertyChanged;
        }

        private void OnAutofixButtonClick(object sender, RoutedEventArgs e)
        {
            if (_scriptEditor.Editor is CSharpEditor editor)
            {
                if (editor.CanAutoFix)
                {
                    editor.AutoFixErrors();
                    _scriptEditor.SaveChanges();
                    // CanAutoFix still being true after a fix means some errors were not resolved,
                    // so it is cleared to hide the button rather than offer the same fix again.
                    if (editor.CanAutoFix)
                    {
                        _scriptEditor.CurrentMessage = Cognex.Designer.Scripting.CSharp.IDE.Properties.Resources.CompileErrorAutoFixCouldNotResolveAllErrors;
                        editor.CanAutoFix = false;
                    }
                }

                // Raised after every click on a C# editor, whether or not a fix ran, so the bound
                // visibility matches CanAutoFix.
                RaisePropertyChanged(nameof(IsAutoFixVisible));
            }
        }

        private void OnScriptEditorPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a new Editor instance affects visibility here, and other script editor
            // properties are ignored.
            if (e.PropertyName == nameof(ScriptEditor.Editor))
            {
                RaisePropertyChanged(nameof(IsAutoFixVisible));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Needed for data binding.
        /// </summary>
        public bool IsAutoFixVisible => _scriptEditor.Editor is CSharpEditor cSharpEditor && cSharpEditor.CanAutoFix;

        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Copied to a local so that a handler removed between the null check and the call
            // cannot cause a null invocation.
            var propertyChanged = PropertyChanged;
            if (propertyChanged == null)
            {
                return;
            }

            propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    [Export(typeof(IScriptEditorExtensionToolbarProvider))]
    internal class ScriptAutoFixToolbarProvider : IScriptEditorExtensionToolbarProvider
    {
        /// <inheritdoc />
        public System.Windows.Controls.ToolBar GetToolBar(ScriptEditor scriptEditor)
        {
            return new ScriptAutoFixToolbar(scriptEditor);
        }

        /// <inheritdoc />
        public bool Supports(ScriptEditor scriptEditor)
        {
            // IsAutoFixVisible rechecks the type as well, since Editor can change after the
            // toolbar is created.
            return scriptEditor.Editor is CSharpEditor;
        }
    }
}
