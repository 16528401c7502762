using System;
using Cognex.Designer.Core.Tags.Internal.Extensions;

namespace Cognex.Designer.Core.Tags.Internal
{
    /// <summary>
    /// The project's container of memory tags.
    /// </summary>
    public interface IMemoryTagService : IProjectComponentContainer
    {
        event EventHandler TagsModified;

        IMemoryTag[] GetExtensionTags(TagExtension extension);
    }
}
