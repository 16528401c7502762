using System;
using System.Composition;
using System.Text.RegularExpressions;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Implementation.Tags;
using Cognex.Designer.IDE.Properties;

namespace Cognex.Designer.IDE.Internal.Search
{
    using Resources = Cognex.Designer.IDE.Properties.Resources;
    /// <summary>
    /// A searcher for memory tags.
    /// </summary>
    [Export(typeof(ISystemSearcher))]
    internal class MemoryTagSearcher : SystemSearcher<MemoryTag>
    {
        private readonly IMemoryTagResolver memoryTagResolver;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="memoryTagResolver">Memory tag resolver.</param>
        [ImportingConstructor]
        public MemoryTagSearcher(IMemoryTagResolver memoryTagResolver)
        {
            this.memoryTagResolver = memoryTagResolver;
        }

        /// <summary>
        /// Searches for errors in a memory tag.
        /// </summary>
        /// <param name="memoryTag">Memory tag to check.</param>
        /// <returns>Returns all found errors in this tag in a array.</returns>
        public override ErrorInformation[] FindErrors(MemoryTag memoryTag)
        {
            if (memoryTag == null)
            {
                return new ErrorInformation[0];
            }

            return CheckForErrors(memoryTag);
        }

        /// <summary>
        /// Searches in the memory tag.
        /// </summary>
        /// <param name="memoryTag">Memory tag to check.</param>
        /// <param name="filter">Filter expression.</param>
        /// <returns>Tag-Search References.</returns>
        public override TagSearchReference[] FindWithFilter(MemoryTag memoryTag, Regex filter)
        {
            // Memory tags never contribute name-search results; this searcher only reports errors.
            return new TagSearchReference[0];
        }

        private ErrorInformation[] CheckForErrors(MemoryTag tag)
        {
            var message = string.Empty;

            // The path check comes first. An invalid path yields only the path error, and the data
            // type is checked only once the path is valid.
            if (memoryTagResolver.CheckForValidPath(tag.Handle.Name, tag.SelectedPath, out message))
            {
                // A tag whose type resolved to UnsupportedType is reported the same way as one
                // with no type at all.
                if (tag.DataType == null || tag.DataType == typeof(UnsupportedType))
                {
                    return new[]
                    {
                        new ErrorInformation(
                            Resources.Errors,
                            string.Format(Resources.Type0CouldNotBeResolved, tag.DataTypeId),
                            tag.Handle.Name,
                            true)
                    };
                }
                return new ErrorInformation[0];
            }
            // The message reports tag.Path, while validation used SelectedPath; the resolver's own
            // reason is passed in as the second argument.
            return new[]
            {
                new ErrorInformation(
                    Resources.Errors,
                    string.Format(Resources.SelectedPath0IsNotValid1, tag.Path, message),
                    tag.Handle.Name,
                    true)
            };
        }
    }
}
