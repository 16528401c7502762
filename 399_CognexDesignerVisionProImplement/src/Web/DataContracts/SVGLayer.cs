/*
 * Carries one SVG layer of a view as a data contract, with each property serialized under the
 * lowercase member name given in its attribute.
 */
using System.Runtime.Serialization;

namespace Cognex.Designer.VisionPro.Implementation.Web.DataContracts
{
  /// <summary>
  /// The contract name SVGLayer, not the class name, is the serialized type name.
  /// </summary>
  [DataContract(Name = "SVGLayer")]
  internal class SvgLayer : ILayer
  {
    [DataMember(Name = "contentType")]
    public int ContentType
    {
      get;
      set;
    }

    [DataMember(Name = "svg")]
    public string RawSvg
    {
      get;
      set;
    }

    [DataMember(Name = "transform")]
    public Transform Transform
    {
      get;
      set;
    }

    [DataMember(Name = "url")]
    public string Url
    {
      get;
      set;
    }
  }
}
