using System.Runtime.Serialization;

namespace Cognex.Designer.Remote.View
{
  /// <summary>
  /// Contains a <c>GraphicsLayer</c> object
  /// </summary>
  [DataContract(Name = "GraphicsLayer")]
  public class GraphicsLayer : ILayer
  {
    /// <summary>
    /// The serialized names are fixed by DataMember Name ("graphics", "transform", "url"). Renaming
    /// a property keeps the contract, but changing a Name breaks existing data.
    /// </summary>
    private object[] _graphics;

    /// <summary>
    /// Gets and sets the graphics
    /// </summary>
    [DataMember(Name = "graphics")]
    public object[] Graphics
    {
      get => _graphics;
      set
      {
        _graphics = value;
      }
    }

    private object _transform;

    /// <summary>
    /// Gets and sets the transform
    /// </summary>
    [DataMember(Name = "transform")]
    public object Transform
    {
      get => _transform;
      set
      {
        _transform = value;
      }
    }

    private string _url;

    /// <summary>
    /// Gets and sets the url
    /// </summary>
    [DataMember(Name = "url")]
    public string Url
    {
      get => _url;
      set
      {
        _url = value;
      }
    }
  }
}
