/*
 * Acts as a composite factory that asks every registered node-info factory for providers for a
 * component and joins their results in enumeration order. The single instance is built lazily from
 * the service locator's registrations the first time Instance is read.
 */
using System.Collections.Generic;
using System.Composition;
using Cognex.Designer.Core;
using Cognex.ServiceLocator;

namespace Cognex.Designer.IDE.Controls.ViewModel
{
  public class NodeInfoProviderFactory : INodeInfoProviderFactory
  {
    private static INodeInfoProviderFactory _instance;

    [ImportMany]
    public IEnumerable<INodeInfoProviderFactory> NodeInfoProviderFactories { get; set; }

    private NodeInfoProviderFactory(IEnumerable<INodeInfoProviderFactory> nodeInfoProviderFactories)
    {
      NodeInfoProviderFactories = nodeInfoProviderFactories;
    }

    public static INodeInfoProviderFactory Instance
    {
      get
      {
        // The locator is queried only on this first access, so factories registered afterwards are
        // not seen by the cached instance.
        return _instance ?? (_instance = new NodeInfoProviderFactory(Locator.Current.GetInstances<INodeInfoProviderFactory>((string) null)));
      }
    }

    public IEnumerable<ITreeNodeInfoProvider> CreateNodeInfoProvider(IApplicationComponent component)
    {
      // The results are gathered eagerly into a list, so each factory runs once per call; with no
      // factories the list is empty.
      List<ITreeNodeInfoProvider> list = new List<ITreeNodeInfoProvider>();
      foreach (INodeInfoProviderFactory infoProviderFactory in NodeInfoProviderFactories)
        list.AddRange(infoProviderFactory.CreateNodeInfoProvider(component));
      return (IEnumerable<ITreeNodeInfoProvider>) list;
    }
  }
}
