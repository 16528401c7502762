/*
 * Combines every registered node-provider factory into one. CreateNodeInfoProvider asks each
 * factory in turn and joins their providers in enumeration order. The shared instance is built on
 * first read of Instance.
 */
using System.Collections.Generic;
using System.Composition;
using Cognex.Designer.Core;
using Cognex.ServiceLocator;

namespace Cognex.Designer.IDE.Controls.ViewModel
{
  public class NodeInfoProviderFactory : INodeInfoProviderFactory
  {
    static INodeInfoProviderFactory instance;

    private NodeInfoProviderFactory(IEnumerable<INodeInfoProviderFactory> nodeInfoProviderFactories)
    {
      this.NodeInfoProviderFactories = nodeInfoProviderFactories;
    }

    [ImportMany]
    public IEnumerable<INodeInfoProviderFactory> NodeInfoProviderFactories { get; set; }

    public static INodeInfoProviderFactory Instance
    {
      get
      {
        // The factory list is read from the locator once, on first access, and then cached with
        // the instance.
        return instance ?? (instance = new NodeInfoProviderFactory(Locator.Current.GetInstances<INodeInfoProviderFactory>()));
      }
    }

    public IEnumerable<ITreeNodeInfoProvider> CreateNodeInfoProvider(IApplicationComponent component)
    {
      // Stays empty when no factories are registered.
      List<ITreeNodeInfoProvider> nodeInfoProviders = new List<ITreeNodeInfoProvider>();

      foreach (INodeInfoProviderFactory nodeInfoProviderFactory in this.NodeInfoProviderFactories)
      {
        nodeInfoProviders.AddRange(nodeInfoProviderFactory.CreateNodeInfoProvider(component));
      }
      
      return nodeInfoProviders;
    }
  }
}
