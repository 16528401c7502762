namespace Cognex.Designer.IDE.Controls.ViewModel;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Implementation.Tags;
using System.Collections.Generic;
using System.Composition;

/// <summary>
/// Factory object, that provide tree node info provided for componen.
/// </summary>
[Export(typeof(INodeInfoProviderFactory))]
[Shared]
internal class CommonNodeInfoProviderFactory : INodeInfoProviderFactory
{
    /// <summary>
    /// Gets tree node info provider for given component.
    /// </summary>
    /// <param name="component">
    /// Component, for which need to retrieve tree node info.
    /// </param>
    /// <returns>
    /// <see cref="ITreeNodeInfoProvider"/> object, used in a Register browser view.
    /// </returns>
    public IEnumerable<ITreeNodeInfoProvider> CreateNodeInfoProvider(IApplicationComponent component)
    {
        // Branch order matters: a component that matches several types gets only the first
        // matching provider, so the concrete MemoryTag is tested before ITag.
        if (component is MemoryTag memoryTag)
        {
            return new[]
            {
                new MemoryTagNodeInfoProvider(memoryTag),
            };
        }
        else if (component is ITag tag)
        {
            return new[]
            {
                new TagNodeInfoProvider(tag),
            };
        }
        else if (component is IFunction function)
        {
            return new[]
            {
                new FunctionNodeInfoProvider(function),
            };
        }

        // Any other component yields an empty sequence, never null, so callers can enumerate the
        // result without a check.
        return new ITreeNodeInfoProvider[] { };
    }
}
