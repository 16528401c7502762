namespace Cognex.Designer.VisionPro.IDE.Exports
{
    using Cognex.Designer.Core;
    using Cognex.Designer.IDE.Internal.Search;
    using Cognex.Designer.Sequences;
    using Cognex.Designer.VisionPro.IDE.Properties;
    using Cognex.VisionPro;
    using Cognex.VisionPro.ToolBlock;
    using Cognex.VisionPro.ToolGroup;
    using System.Collections.Generic;
    using System.Composition;
    using System.Linq;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Encapsulates methods for searching the tool blocks for errors.
    /// </summary>
    [Export(typeof(ISystemSearcher))]
    internal class ToolBlockSearcher : ISystemSearcher
    {
        /// <summary>
        /// Searches for the programatically detectable errors from the given component.
        /// </summary>
        /// <param name="component">Component to be searched for the errors.</param>
        /// <returns>Errors found. Empty otherwise.</returns>
        public ErrorInformation[] ErrorSearch(IApplicationComponent component)
        {
            // Only VisionPro tool blocks are checked; any other component yields an empty array,
            // never null.
            switch (component)
            {
                case VisionProToolBlock toolBlock:
                    var errors = new List<ErrorInformation>();
                    string blockName = toolBlock.Handle.Name;
                    // The top-level tool group is reported under the block's own name, without a
                    // trailing slash.
                    errors.AddRange(
                        this.CheckExtendedProperty(toolBlock.CurrentToolBlock, ((Block)toolBlock).Name, blockName));
                    // Nested groups get paths prefixed with "BlockName/", e.g.
                    // "Block1/Group2/Inner".
                    CheckExtendedProperty(
                        toolBlock.CurrentToolBlock.Tools,
                        errors,
                        blockName,
                        ((Block)toolBlock).Name + "/");
                    return errors.ToArray();
                default:
                    return new ErrorInformation[0];
            }
        }

        /// <summary>
        /// Parse the tags in the component.
        /// </summary>
        /// <param name="component">Component instance.</param>
        /// <param name="filter">Filter to apply to the search.</param>
        /// <returns>The matches.</returns>
        public TagSearchReference[] Search(IApplicationComponent component, Regex filter)
        {
            // Tag search returns nothing for tool blocks.
            return new TagSearchReference[0];
        }

        /// <summary>
        /// Checks a tool group for garbage collection being enabled.
        /// </summary>
        /// <param name="toolGroup">CogToolGroup to be serached.</param>
        /// <param name="name">Name of the tool group.</param>
        /// <param name="blockName">Name of the containing component.</param>
        private List<ErrorInformation> CheckExtendedProperty(CogToolGroup toolGroup, string name, string blockName)
        {
            var errors = new List<ErrorInformation>();

            // Produces at most one entry per group; the flag is the only thing this method checks.
            if (toolGroup.GarbageCollectionEnabled)
            {
                errors.Add(
                        new ErrorInformation(
                            "ComponentName",
                            Resources.GarbageCollectionEnabledInToolblock + name,
                            blockName,
                            false));
            }

            return errors;
        }

        /// <summary>
        /// Checks the tool groups of a collection and their nested tool groups.
        /// </summary>
        /// <param name="toolCollection">CogToolCollection to be serached.</param>
        /// <param name="errors">List of erorrs to append to.</param>
        /// <param name="blockName">Name of the containing component.</param>
        /// <param name="hierarchicalName">Hierarchical name of the collection.</param>
        private void CheckExtendedProperty(CogToolCollection toolCollection, List<ErrorInformation> errors, string blockName, string hierarchicalName)
        {
            // Only tools that are CogToolGroup instances are visited; other tools in the
            // collection are ignored.
            foreach (CogToolGroup toolGroup in toolCollection.OfType<CogToolGroup>())
            {
                errors.AddRange(
                    this.CheckExtendedProperty(toolGroup, hierarchicalName + toolGroup.Name, blockName));
                // Recursion goes as deep as the groups are nested, with one level of depth per
                // nested group.
                if (toolGroup.Tools.Count != 0)
                {
                    // Matches the reporting name plus a slash, so a child of "B/G" is reported as
                    // "B/G/Child".
                    string path = hierarchicalName + toolGroup.Name + "/";
                    this.CheckExtendedProperty(toolGroup.Tools, errors, blockName, path);
                }
            }
        }
    }
}
