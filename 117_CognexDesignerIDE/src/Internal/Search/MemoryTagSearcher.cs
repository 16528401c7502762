namespace Cognex.Designer.IDE.Internal.Search;

using System;
using System.Composition;
using System.Text.RegularExpressions;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Implementation.Tags;
using Cognex.Designer.IDE.Properties;

/// <summary>
/// The export as ISystemSearcher lets composition discover this searcher together with the other
/// searchers.
/// </summary>
[Export(typeof(ISystemSearcher))]
internal class MemoryTagSearcher : SystemSearcher<MemoryTag>
{
    private readonly IMemoryTagResolver _tagResolver;

    [ImportingConstructor]
    public MemoryTagSearcher(IMemoryTagResolver memoryTagResolver)
    {
        _tagResolver = memoryTagResolver;
    }

    /// <summary>
    ///     Returns errors in a memory tag.
    /// </summary>
    /// <param name="memoryTag">Memory tag to find errors in.</param>
    /// <returns>Errors in the given memory tag.</returns>
    public override ErrorInformation[] FindErrors(MemoryTag memoryTag)
    {
        // A null tag produces no errors instead of throwing.
        return memoryTag is null ? Array.Empty<ErrorInformation>() : FindBrokenMemoryTags(memoryTag);
    }

    /// <summary>
    ///     Returns references in a memory tag that match a given filter.
    /// </summary>
    /// <param name="memoryTag">Memory tag to find references in.</param>
    /// <param name="filter">Filter to use while searching, supports regular expressions.</param>
    /// <returns>Any references found in the given memory tag.</returns>
    public override TagSearchReference[] FindWithFilter(MemoryTag memoryTag, Regex filter)
    {
        // Memory tags never produce filter matches. This always returns an empty array.
        return Array.Empty<TagSearchReference>();
    }

    /// <summary>
    ///     Finds memory tags that are no longer linked to a tag or a component.
    /// </summary>
    /// <param name="memoryTag">Memory tag to check.</param>
    /// <returns>Array of errors found for the given memory tag.</returns>
    private ErrorInformation[] FindBrokenMemoryTags(MemoryTag memoryTag)
    {
        var error = string.Empty;

        // The path check runs first, so each tag reports at most one error. A tag with a bad path
        // and an unresolved type reports only the path error.
        if (!_tagResolver.CheckForValidPath(memoryTag.Handle.Name, memoryTag.SelectedPath, out error))
        {
            return new[] { new ErrorInformation(Resources.TypeCategory, string.Format(Resources.SelectedPath0IsNotValid1, memoryTag.Path, error), memoryTag.Handle.Name, true) };
        }
        else if (memoryTag.DataType is null || memoryTag.DataType == typeof(UnsupportedType))
        {
            // This is reached only when the path is valid. A null type and UnsupportedType both
            // count as unresolved, and the message shows DataTypeId.
            return new[] { new ErrorInformation(Resources.TypeCategory, string.Format(Resources.Type0CouldNotBeResolved, memoryTag.DataTypeId), memoryTag.Handle.Name, true) };
        }
        else
        {
            return Array.Empty<ErrorInformation>();
        }
    }
}
