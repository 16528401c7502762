/*
 * Lists tag components as navigation targets and navigates to them, exported as an INavigator.
 */
using System;
using System.Collections.Generic;
using System.Composition;

namespace Cognex.Designer.IDE.Internal.Search
{
    /// <summary>
    /// Navigator for tags
    /// </summary>
    [Export (typeof(INavigator))]
    internal class TagNavigator : INavigator
    {
        #region Members

        /// <summary>
        /// The document manager
        /// </summary>
        readonly Documents.IDocumentManager documentManager;

        #endregion

        #region Constructor

        [ImportingConstructor]
        public TagNavigator (Documents.IDocumentManager documentManager)
        {
            // Store
            this.documentManager = documentManager;
        }

        #endregion

        #region INavigator Members

        /// <summary>
        /// False for any component that is not a tag, and for tags in the System category.
        /// </summary>
        public bool CanList(Core.IApplicationComponent component)
        {
            // Check component
            var tag = component as Core.Tags.ITag;

            if (tag == null) return false;

            return tag.Category != Core.Tags.TagCategory.System;
        }
        /// <summary>
        /// Accepts only tags with a null or empty path, which matches the empty sub-path that List
        /// produces.
        /// </summary>
        public bool CanNavigate(Core.IApplicationComponent component, string path)
        {
            // Check component
            if (component is Core.Tags.ITag == false) return false;

            return string.IsNullOrEmpty(path);
        }

        /// <summary>
        /// Returns an empty array for a null component or a handle without a name. Otherwise it
        /// returns one entry holding the handle name, an empty sub-path and a 16-pixel icon.
        /// </summary>
        public NavigationPath[] List(Core.IApplicationComponent component)
        {
            // Check
            if (component ==null || component.Handle?.Name == null) return new NavigationPath[0];

            return new NavigationPath[]
            {
                // Return the way to list the tag
                new NavigationPath(component.Handle.Name, string.Empty, AssemblyResourceLoader.GetImage("Cognex.Designer.IDE.Resources.Icons.Object.16.png", 16)),
            };
        }

        /// <summary>
        /// A MemoryTag is shown by selecting it in the TagEditor its owner gets from the document
        /// manager. Any other component opens the search panel on its handle name instead.
        /// </summary>
        public void NavigateTo(Core.IApplicationComponent component, string path, NavigationParameterDictionary parameters = null)
        {
            // Component must be an implementation tag
            var tag = component as Implementation.Tags.MemoryTag;

            // The editor lookup passes true as its third argument. If the result is not a
            // TagEditor, the cast gives null and nothing is selected.
            if (tag != null)
            {
                // Find open editor
                var te = this.documentManager.GetEditor(tag.Owner, string.Empty, true) as Documents.Internal.TagEditor;

                // Focus
                if (te != null) te.SelectedItem = tag;
            }
            else
            {
                // Not an implementation tag, open the search panel
                Search.Searcher.OpenSearch(component.Handle.Name, false);
            }
        }


        #endregion
    }
}
