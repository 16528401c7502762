/*
 * Shows the properties of the tag selected in the active tag editor in a property grid. When the
 * active editor changes, the tagEditor property moves the SelectionChanged subscription from the
 * old editor to the new one. Each selection change then puts the selected tag's extension
 * properties into the grid, or clears the grid when nothing is selected.
 */
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Core.Tags.Internal.Extensions;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents.Internal;
using Cognex.Designer.IDE.Properties;

namespace Cognex.Designer.IDE.ToolWindows.Internal
{
    /// <summary>
    /// Interaction logic for TagProperties.xaml
    /// </summary>
    internal partial class TagProperties 
    {
        public TagProperties(IDevEnvModeProvider provider) : base(provider)
        {
            InitializeComponent();
         }

        protected override void OnEditorChanged()
        {
            base.OnEditorChanged();
            // The cast throws if the active editor is not a TagEditor; a null editor passes
            // through and only drops the subscription.
            tagEditor = (TagEditor)ActiveEditor;
        }

        private TagEditor tagEditor
        {
            get { return _tagEditor; }
            set
            {
                // Assigning the same editor again returns early, so the handler is never
                // subscribed twice.
                if (_tagEditor == value) return;

                if (_tagEditor != null)
                {
                    // Unsubscribing from the previous editor stops it from updating this grid once
                    // it is no longer active.
                    _tagEditor.SelectionChanged -= TagsSelectionChanged;
                }

                _tagEditor = value;
                if (_tagEditor != null)
                {
                    _tagEditor.SelectionChanged += TagsSelectionChanged;
                }
            }
        }


        private void TagsSelectionChanged(object sender, System.EventArgs e)
        {
            if (tagEditor.SelectedItem == null)
            {
                properties.SelectedObject = null;  
                return;
            }

            // The selected item is cast to IMemoryTag, so a selection of any other type throws
            // here.
            properties.SelectedObject = TagExtender.GetExtensionProperties((IMemoryTag)tagEditor.SelectedItem, false); 
        } 

        private TagEditor _tagEditor;
    }
}
