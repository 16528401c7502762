/*
 * Describes one recipe entry read from XML: a tag name plus a Base64 payload with its serializer
 * and type IDs. JSON carries only the tag, as Address, and the decoded value.
 */
using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Cognex.Designer.ProjectConverter.Core.Recipes
{
  [Serializable, DataContract(Name = "RecipeValue")]
  public class RecipeValue
  {
    [JsonProperty("Address"), XmlElement("TagName")]
    public string TagName { get; set; }

    [XmlElement("SerializerID"), JsonIgnore]
    public string SerializerID { get; set; }

    [XmlElement("TypeID"), JsonIgnore]
    public string TypeID { get; set; }

    [XmlElement("Data64"), JsonIgnore]
    public string Data64 { get; set; }

    [XmlIgnore, JsonProperty("Value")]
    public object Value
    {
      get
      {
        // A blank Data64 gives null data, which Deserialize returns as null. The payload is
        // decoded again on every read, and an unknown serializer ID throws NotSupportedException.
        var data = String.IsNullOrWhiteSpace(this.Data64) ? null : Convert.FromBase64String(this.Data64);
        return Serialization.Deserialize(data, this.SerializerID, this.TypeID);
      }
    }
  }
}
