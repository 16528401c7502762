/*
 * Represents one recipe entry. XML supplies the tag name, the serializer and type ids, and a
 * base64 Data64 payload. JSON output keeps only the tag name, written under the key Address, and
 * the decoded Value; the ids and the raw payload are left out of JSON.
 */
using System;
using System.Runtime.Serialization;

using System.Xml.Serialization;

using Cognex.Designer.ProjectConverter.Json;
using Newtonsoft.Json;

namespace Cognex.Designer.ProjectConverter.Core.Recipes;

[Serializable]
[DataContract(Name = "RecipeValue")]
public class RecipeValue
{
    private string tagName;
    private string serializerId;
    private string typeId;

    [XmlElement("TagName"), JsonProperty("Address")]
    public string TagName
    {
        get => tagName;
        set
        {
            if (tagName == value)
            {
                return;
            }

            tagName = value;
        }
    }

    [XmlElement("SerializerID"), JsonIgnore]
    public string SerializerID
    {
        get => serializerId;
        set
        {
            if (serializerId == value)
            {
                return;
            }

            serializerId = value;
        }
    }

    [XmlElement("TypeID"), JsonIgnore]
    public string TypeID
    {
        get => typeId;
        set
        {
            if (typeId == value)
            {
                return;
            }

            typeId = value;
        }
    }

    [XmlElement(ElementName = "Data64"), JsonIgnore]
    public string Data64 { get; set; }

    [JsonProperty("Value"), XmlIgnore]
    public object Value
    {
        get
        {
            // Blank or whitespace-only Data64 sends null bytes on. Any other text that is not
            // valid base64 makes Convert.FromBase64String throw FormatException.
            var bytes = string.IsNullOrWhiteSpace(Data64)
                ? null
                : Convert.FromBase64String(Data64);

            // This getter runs on every read and decodes Data64 again each time. It passes
            // SerializerID and TypeID to Serialization.Deserialize along with the bytes.
            return Serialization.Deserialize(bytes, SerializerID, TypeID);
        }
    }
}
