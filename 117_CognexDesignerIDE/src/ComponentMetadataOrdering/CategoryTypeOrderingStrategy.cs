using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Designer.Core;


namespace Cognex.Designer.IDE.ComponentMetadataOrdering
{
    /// <summary>
    /// Orders component metadata by the order of the given category info providers.
    /// </summary>
    [Export]
    public partial class CategoryTypeOrderingStrategy : IComponentMetadataOrderingStrategy
    {
        readonly IEnumerable<IDE.Internal.ICategoryInfoProvider> _infoProvider;

        /// <summary>
        /// ctor
        /// </summary>
        [ImportingConstructor]
        public CategoryTypeOrderingStrategy(
            [ImportMany]IEnumerable<IDE.Internal.ICategoryInfoProvider> categoryInfoProviders )
        {
            _infoProvider = categoryInfoProviders;
        }

        /// <summary>
        /// Orders elements by the category type registry, and then by their display name.
        /// </summary>
        /// <returns>The ordered list of component metadata.</returns>
        public IEnumerable<ComponentMetadata> Order(IEnumerable<ComponentMetadata> elements)
        {
            // Sorting is deferred until the result is enumerated. A lower category index comes
            // first; within a category, items sort by DisplayName with the default string
            // comparer, and equal keys keep their input order.
            return elements.OrderBy(GetOrder ).ThenBy(addin => addin.DisplayName );
        }

        private int GetOrder( ComponentMetadata element )
        {
            return GetCategoryOrderIndex(element);
        }
    }
}
