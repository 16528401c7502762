/*
 * Models a view as a serializable record holding its source, URL and viewport size plus a list of
 * layers, each typed through the layer interface.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cognex.Designer.VisionPro.Implementation.Web.DataContracts
{
  [DataContract(Name = "Viewport")]
  internal class Viewport
  {
    [DataMember(Name = "height")]
    public int Height { get; set; }

    [DataMember(Name = "width")]
    public int Width { get; set; }
  }

  [DataContract(Name = "ViewRecord")]
  internal class ViewRecord
  {
    /// <summary>
    /// Starts each constructed record with an empty layer list, so callers can add layers without a
    /// null check.
    /// </summary>
    public ViewRecord()
    {
      this.Layers = new List<ILayer>();
    }

    [DataMember(Name = "layers")]
    public List<ILayer> Layers { get; set; }

    [DataMember(Name = "source")]
    public string Source { get; set; }

    [DataMember(Name = "url")]
    public string Url { get; set; }

    [DataMember(Name = "viewport")]
    public Viewport Viewport { get; set; }
  }
}
