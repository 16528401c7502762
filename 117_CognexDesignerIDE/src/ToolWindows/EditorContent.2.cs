using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;

namespace Cognex.Designer.IDE.ToolWindows
{
    /// <summary>
    /// Base class for content that should be displayed in an editor window.
    /// </summary>
    public class EditorContent : UserControl, IDisposable
    {
        private DocumentEditor activeEditor;
        private object activeSubject;
        private string activePath;
        private readonly IDevEnvModeProvider devEnvModeProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="EditorContent"/> class.
        /// </summary>
        /// <param name="modeProvider">The development environment mode provider.</param>
        public EditorContent(IDevEnvModeProvider modeProvider)
        {
            HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            // In the XAML designer no mode provider is stored or subscribed, so DevEnvModeProvider
            // stays null there.
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                devEnvModeProvider = modeProvider;
                // This subscription must be undone in Dispose, or the provider keeps this control
                // alive.
                DevEnvModeProvider.ModeChanged += OnDevEnvModeChanged;
            }
        }

        /// <summary>
        /// Gets or sets the active subject.
        /// </summary>
        /// <value>The active subject, or <see langword="null"/> if the subject is no longer valid.</value>
        public object ActiveSubject
        {
            get
            {
                return activeSubject;
            }
            set
            {
                // Subclasses react in OnSubjectChanged, which runs even when the same subject is
                // set again.
                activeSubject = value;
                OnSubjectChanged();
            }
        }

        /// <summary>
        /// Gets or sets the active path.
        /// </summary>
        /// <value>The active path.</value>
        public string ActivePath
        {
            get
            {
                return activePath;
            }
            set
            {
                // Setting the path raises no change notification, unlike the subject and editor.
                activePath = value;
            }
        }

        /// <summary>
        /// Gets or sets the active editor.
        /// </summary>
        /// <value>The active editor.</value>
        public DocumentEditor ActiveEditor
        {
            get
            {
                return activeEditor;
            }
            set
            {
                // OnEditorChanged runs on every assignment, including null.
                activeEditor = value;
                OnEditorChanged();
            }
        }

        /// <summary>
        /// Releases all resources used by the <see cref="EditorContent"/> class.
        /// </summary>
        public virtual void Dispose()
        {
            // DevEnvModeProvider is null when the control was created in design mode, so this line
            // would throw there.
            DevEnvModeProvider.ModeChanged -= OnDevEnvModeChanged;
        }

        /// <summary>
        /// Gets the development environment mode provider.
        /// </summary>
        /// <value>The development environment mode provider.</value>
        protected IDevEnvModeProvider DevEnvModeProvider
        {
            get
            {
                return devEnvModeProvider;
            }
        }

        /// <summary>
        /// The editor changed.
        /// </summary>
        protected virtual void OnEditorChanged()
        {
        }

        /// <summary>
        /// The subject changed.
        /// </summary>
        protected virtual void OnSubjectChanged()
        {
        }

        /// <summary>
        /// Called when the development environment mode changed; the content is enabled only in design mode.
        /// </summary>
        protected virtual void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
        {
            // Any mode other than Design disables the content and all its child controls.
            this.IsEnabled = args.Mode == Cognex.Designer.Editor.Modes.DevEnvMode.Program;
        }
    }
}
