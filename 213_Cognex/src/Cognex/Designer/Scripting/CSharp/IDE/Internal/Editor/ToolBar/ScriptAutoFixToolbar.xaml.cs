/*
 * Hosts a WPF toolbar that offers an auto-fix command for C# compile errors in a script editor.
 * The button's visibility comes from the hosted editor's CanAutoFix flag. It is re-announced
 * whenever the script editor replaces its Editor and after each click. A click runs the editor's
 * auto-fix and saves the result. If the flag is still set afterwards, the toolbar shows a message
 * and turns auto-fix off. The constructor subscribes to editor and button events, and Dispose
 * removes both subscriptions.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Cognex.Designer.Scripting.CSharp.IDE.Properties;
using Cognex.Designer.Scripting.CSharp.IDE.Editor;
using Cognex.Designer.Scripting.IDE.Documents.Internal;

namespace Cognex.Designer.Scripting.CSharp.IDE.Internal.Editor.ToolBar
{
    using ScriptEditor = Cognex.Designer.Scripting.IDE.Documents.Internal.ScriptEditor;
    /// <summary>
    /// Toolbar for AutoFix erros in CSharpEditor.
    /// </summary>
    public partial class ScriptAutoFixToolbar : System.Windows.Controls.ToolBar, INotifyPropertyChanged, IDisposable
    {
        #region AutoFix

        /// <summary>
        /// Gets a value indicating whether the auto fix toolbar is visible..
        /// </summary>
        /// <value>
        /// <c>true</c> if the auto fix toolbar is visible; <c>false</c> otherwise.
        /// </value>
        public bool IsAutoFixVisible
        {
            get
            {
                // Any editor that is not a CSharpEditor, including null, yields false, so the
                // toolbar stays hidden for other script languages.
                if (_scriptEditor.Editor is CSharpEditor editor)
                {
                    return editor.CanAutoFix;
                }

                return false;
            }
        }
        #endregion
        #region Overrides

        /// <summary>
        /// Raises the <see cref="PropertyChanged"/> event.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected virtual void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            if (PropertyChanged == null)
            {
                return;
            }

            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
        #region Event

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Private Members
#pragma warning disable 0649		
		/// <summary>
		/// Assigned only in the constructor; the toolbar does not create this editor, it only
		/// subscribes to its events.
		/// </summary>
		private readonly ScriptEditor _scriptEditor;
#pragma warning restore 0649	

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ScriptAutoFixToolbar"/> class.
        /// </summary>
        /// <param name="editor">The editor.</param>
        public ScriptAutoFixToolbar(ScriptEditor editor)
        {
            // Assigned before anything else because IsAutoFixVisible dereferences this field.
            this._scriptEditor = editor;
            InitializeComponent();

            // This handler and the Click handler must be detached in Dispose, or the editor keeps
            // referencing this toolbar.
            this._scriptEditor.PropertyChanged += this.OnEditorPropertyChanged;

            this.AutoFixButton.Click += this.OnAutoFixClick;
        }

        /// <summary>
        /// Releases this instance.
        /// </summary>
        public void Dispose()
        {
            this.AutoFixButton.Click -= this.OnAutoFixClick;
            this._scriptEditor.PropertyChanged -= this.OnEditorPropertyChanged;
        }

        private void OnAutoFixClick(object sender, RoutedEventArgs e)
        {
            if (this._scriptEditor.Editor is CSharpEditor editor)
            {
                // The flag may have changed since the last notification, so the button's
                // visibility is refreshed without running a fix.
                if (!editor.CanAutoFix)
                {
                    this.RaisePropertyChanged(nameof(this.IsAutoFixVisible));
                    return;
                }

                editor.AutoFixErrors();

                // The fixed source is saved before CanAutoFix is checked again.
                this._scriptEditor.SaveChanges();

                if (!editor.CanAutoFix)
                {
                    this.RaisePropertyChanged(nameof(this.IsAutoFixVisible));
                    return;
                }
                else
                {
                    // A flag that is still set means one pass did not resolve every error; the
                    // user is told, and the flag is forced false so the same pass is not offered
                    // again.
                    this._scriptEditor.CurrentMessage = Cognex.Designer.Scripting.CSharp.IDE.Properties.Resources.CompileErrorAutoFixCouldNotResolveAllErrors;
                    editor.CanAutoFix = false;
                    this.RaisePropertyChanged(nameof(this.IsAutoFixVisible));
                }

            }
        }

        private void OnEditorPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only replacing the Editor instance affects visibility; other property changes are
            // ignored.
            if (e.PropertyName == nameof(this._scriptEditor.Editor))
            {
                this.RaisePropertyChanged(nameof(this.IsAutoFixVisible));
            }
        }
    }
}
