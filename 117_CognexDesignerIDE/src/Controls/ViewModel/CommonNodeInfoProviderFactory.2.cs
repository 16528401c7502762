using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Implementation.Tags;
using System.Collections.Generic;
using System.Composition;

namespace Cognex.Designer.IDE.Controls.ViewModel
{
    /// <summary>
    /// Class that can provide "common" ITreeNodeInfoProviders
    /// </summary>
    [Shared]
    [Export(typeof(INodeInfoProviderFactory))]
    class CommonNodeInfoProviderFactory : INodeInfoProviderFactory
    {
        /// <summary>
        /// Creates an ITreeNodeInfoProvider that corresponds to the provided component
        /// </summary>
        /// <param name="component">The component that we want to create the info provider for</param>
        public IEnumerable<ITreeNodeInfoProvider> CreateNodeInfoProvider(IApplicationComponent component)
        {
            // MemoryTag is checked before ITag so that it gets its own provider; if it implements
            // ITag, moving this check later would show it as a plain tag.
            if (component is MemoryTag)
            {
                return new[] { new MemoryTagNodeInfoProvider((MemoryTag)component) };
            }

            var tag = component as ITag;
            if (tag != null)
            {
                return new[] { new TagNodeInfoProvider(tag) };
            }

            var function = component as IFunction;
            if (function != null)
            {
                return new[] { new FunctionNodeInfoProvider(function) };
            }
            // Components that are not tags or functions get an empty sequence, never null, so
            // callers can enumerate the result directly.
            return new ITreeNodeInfoProvider[0];
        }
    }
}
