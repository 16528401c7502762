using System.Collections.Generic;
using Cognex.Designer.Core;

namespace Cognex.Designer.IDE.Controls.ViewModel
{
    /// <summary>
    /// Factory creating the tree node info providers for an application component.
    /// </summary>
    public interface INodeInfoProviderFactory
    {
        /// <summary>
        /// One component may yield several tree node info providers.
        /// </summary>
        IEnumerable<ITreeNodeInfoProvider> CreateNodeInfoProvider(IApplicationComponent component);
    }
}
