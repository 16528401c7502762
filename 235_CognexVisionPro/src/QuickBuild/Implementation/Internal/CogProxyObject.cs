using System.Collections;         // for intellisense

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;


namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
  /// <summary>
  /// Holds an input image and an output object and raises change events
  /// when either is set.
  /// </summary>
  public class CogProxyObject : CogChangedEventBase
  {
    /// <summary>
    /// Input uses bit 0 and Output bit 1, so a handler can tell which one changed.
    /// </summary>
    private const long Sf0		  = 1;
    public  const long SfInput		= Sf0 << 0;
    public  const long SfOutput		= Sf0 << 1;

    /// <summary>
    /// The Input property is a get/set for the Input member.
    /// </summary>
    private ICogImage _input;
    public ICogImage Input 
    {
      get { return _input; }
      // Changed is raised on every set, even when the same image is assigned again.
      set { _input = value; base.OnChanged(SfInput); }
    }

    /// <summary>
    /// The Output property is a get/set for the Output member.
    /// </summary>
    private object    _output = new object();
    /// <summary>
    /// Output starts as a placeholder object, not null.
    /// </summary>
    public object Output 
    {
      get { return _output; }
      set { _output = value; base.OnChanged(SfOutput); }
    }
  }
}
