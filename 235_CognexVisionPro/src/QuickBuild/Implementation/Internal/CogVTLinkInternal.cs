/*
 * Bundles a link, its data binding and a proxy object into one serializable unit. The public
 * constructor sets all three, while the private parameterless one, used for deserialization,
 * leaves them null. The setters only store values and raise no change events, unlike
 * CogProxyObject.
 */
using Cognex.VisionPro;
using Cognex.VisionPro.QuickBuild.Implementation;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
  /// <summary>
  /// Associates a link with its data binding and proxy object.
  /// </summary>
  public class CogVTLinkInternal : CogSerializableObjectBase
  {
    /// <summary>
    /// Stores the references as given, with no null checks.
    /// </summary>
    public CogVTLinkInternal(CogVTLink link, CogDataBinding binding, CogProxyObject proxyObject)
    {
      _link = link;
      _binding = binding;
      _proxyObject = proxyObject;
    }

    // deserialization constructor
    private CogVTLinkInternal()
    {}
    
    private CogVTLink     _link;
    public CogVTLink Link
    {
      get { return _link; }
      set { _link = value; }
    }
    
    private CogDataBinding _binding;
    public CogDataBinding Binding
    {
      get { return _binding; }
      set { _binding = value; }
    }
    
    private CogProxyObject _proxyObject;
    public CogProxyObject ProxyObject
    {
      get { return _proxyObject; }
      set { _proxyObject = value; }
    }
  }
}
