using Cognex.Designer.IDE.Documents.Internal;

namespace Cognex.Designer.IDE.Internal.Search
{
    using System.Collections.Generic;
    using System.Composition;

    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.Tags;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.Implementation.Tags;

    /// <summary>
    /// Provides operations that can be used to navigate to tags that are used within the establishment.
    /// </summary>
    [Export(typeof(INavigator))]
    internal class TagNavigator : INavigator
    {
        #region fields

        private readonly IDocumentManager documentManager;

        #endregion fields

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TagNavigator"/> class.
        /// </summary>
        /// <param name="documentManager">The document manager.</param>
        [ImportingConstructor]
        public TagNavigator(IDocumentManager documentManager)
        {
            this.documentManager = documentManager;
        }

        #endregion constructors

        #region methods

        /// <inheritdoc/>
        public bool CanList(IApplicationComponent component)
        {
            var tag = component as ITag;
            // Computed tags are left out of listings, though CanNavigate still accepts them.
            return tag != null && tag.Category != TagCategory.Computed;
        }

        /// <summary>
        /// Gets whether or not the system navigator can navigate to the specified component.
        /// </summary>
        /// <param name="component">The component to be navigated to.</param>
        /// <returns>Returns a value indicating whether or not the system navigator can navigate to the specified component.</returns>
        public bool CanNavigate(IApplicationComponent component, string path)
        {
            // the tag navigator can navigate to ITag components
            if (component is ITag)
            {
                // it can navigate to component with an empty path
                if (string.IsNullOrEmpty(path))
                {
                    // Only the tag itself is a target; a non-empty path would name a sub-element,
                    // and tags have none here.
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Gets a list of paths relative to this component that can be navigated to.
        /// </summary>
        /// <param name="component">The component to search from.</param>
        /// <returns>Returns a list of paths relative to the specified component that can be navigated to.</returns>
        public NavigationPath[] List(IApplicationComponent component)
        {
            // Lists just the tag's own name with an empty relative path and a 16-pixel tag icon; a
            // component with no handle or name yields an empty array.
            return component != null && component.Handle?.Name != null
                ? new NavigationPath[] { new NavigationPath(component.Handle.Name, string.Empty, AssemblyResourceLoader.GetImage(Properties.Resources.TagIconPath, 16)) }
                : new NavigationPath[0];
        }

        /// <summary>
        /// Navigates to a sub-component within the specified component.
        /// </summary>
        /// <param name="component">The component to navigate from.</param>
        /// <param name="path">The path of the sub-component within the specified component to be navigated to.</param>
        public void NavigateTo(IApplicationComponent component, string path, NavigationParameterDictionary parameters = null)
        {
            // Memory tags are shown in their owner's tag editor; every other tag falls back to the
            // tag search window, selected by name.
            MemoryTag memoryTag = component as MemoryTag;
            if (memoryTag != null)
            {
                this.EditTag(memoryTag);
            }
            else
            {
                // select the tag in the tag search
                Searcher.OpenSearch(component.Handle.Name);
            }
        }

        private void EditTag(MemoryTag tag)
        {
            // The final argument is passed as true; if the returned editor is not a TagEditor the
            // selection is skipped.
            var tagEditor = this.documentManager.GetEditor(tag.Owner, string.Empty, true) as TagEditor;
            if (tagEditor == null)
            {
                // handle the (very unlikely) event that an open document is not an interactive document
                return;
            }

            // select the tag in the editor
            tagEditor.SelectedItem = tag;
        }

        #endregion methods
    }
}
