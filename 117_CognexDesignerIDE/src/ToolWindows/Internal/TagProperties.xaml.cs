/*
 * Shows, in a property grid, the extension properties of the tag selected in the active tag
 * editor, and moves its selection listener to each new tag editor as the active editor changes.
 */
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Core.Tags.Internal.Extensions;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents.Internal;

namespace Cognex.Designer.IDE.ToolWindows.Internal
{
    /// <summary>
    /// Interaction logic for TagProperties.xaml
    /// </summary>
    internal partial class TagProperties : EditorContent
    {
        /// <summary>
        /// The editor whose SelectionChanged event is subscribed, so the handler can be removed
        /// when another editor becomes active.
        /// </summary>
        private TagEditor activeTagEditor;

        public TagProperties(IDevEnvModeProvider provider) : base(provider)
        {
            InitializeComponent();
        }

        protected override void OnEditorChanged()
        {
            base.OnEditorChanged();

            // The hard cast throws for an editor that is not a TagEditor; a null editor passes
            // through as null.
            ActiveTagEditor = (TagEditor)ActiveEditor;
        }

        private TagEditor ActiveTagEditor
        {
            get
            {
                return activeTagEditor;
            }
            set
            {
                // Assigning the same editor again does nothing, so the handler is never attached
                // twice.
                if (activeTagEditor != value)
                {
                    if (activeTagEditor != null)
                    {
                        // Detaching first stops the previous editor's selection from updating the
                        // grid.
                        activeTagEditor.SelectionChanged -= OnActiveTagSelectionChanged;
                    }

                    activeTagEditor = value;

                    if (activeTagEditor != null)
                    {
                        activeTagEditor.SelectionChanged += OnActiveTagSelectionChanged;
                    }
                }
            }
        }

        private void OnActiveTagSelectionChanged(object sender, System.EventArgs e)
        {
            // The null-conditional covers both no active editor and an editor with nothing
            // selected; either way the grid is emptied.
            if (ActiveTagEditor?.SelectedItem == null)
            {
                properties.SelectedObject = null;
            }
            else
            {
                // The selected item must be an IMemoryTag, or the cast throws.
                properties.SelectedObject = ((IMemoryTag)ActiveTagEditor.SelectedItem).GetExtensionProperties(false);
            }
        }
    }
}
