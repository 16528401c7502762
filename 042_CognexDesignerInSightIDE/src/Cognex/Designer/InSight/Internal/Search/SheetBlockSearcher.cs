/*
 * Reports a missing-sensor search error for an InSight tool block that has no device selected.
 * ErrorSearch gathers the sheet-block check's results into an array. Tag search yields nothing.
 */
using System.Collections.Generic;
using System.Composition;
using System.Text.RegularExpressions;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Internal.Search;

namespace Cognex.Designer.InSight.Internal.Search
{
    [Export(typeof(ISystemSearcher))]
    internal class SheetBlockSearcher : ISystemSearcher
    {
        /// <inheritdoc/>
        public ErrorInformation[] ErrorSearch(IApplicationComponent component)
        {
            List<ErrorInformation> results = new List<ErrorInformation>();
            results.AddRange(ErrorSearchInSheetBlocks(component));

            return results.ToArray();
        }

        /// <inheritdoc/>
        public TagSearchReference[] Search(IApplicationComponent component, Regex filter)
        {
            // The result is null rather than an empty array, so callers must check for null.
            return null;
        }

        private ErrorInformation[] ErrorSearchInSheetBlocks(IApplicationComponent component)
        {
            List<ErrorInformation> result = new List<ErrorInformation>();
            // Other component types, and blocks that have a device, produce an empty array.
            if (component is InSightToolBlock block && string.IsNullOrEmpty(block.SelectedDevice)) {
                // The error carries a message key and the InSight category, and names the
                // component by its handle.
                result.Add(new ErrorInformation("Search_Error_MissingSensor",
                                                "InSight",
                                                component.Handle.Name,
                                                true));
            }

            return result.ToArray();
        }
    }
}
