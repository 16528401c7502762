/*
 * Holds a recipe read from XML as an array of tag values. Saving it writes only that array as
 * JSON, not the wrapper object.
 */
using Cognex.Designer.ProjectConverter.Json;
using System;
using System.IO;
using System.Xml.Serialization;

namespace Cognex.Designer.ProjectConverter.Core.Recipes
{
  [Serializable, XmlRoot("Recipe")]
  public class Recipe : ICustomSerializable
  {
    [XmlElement("Item", typeof(RecipeValue))]
    public RecipeValue[] Values { get; set; }

    public void SaveJson(string path)
    {
      // File.Create overwrites any existing file at the path, and the using block disposes the
      // stream after writing.
      using (var stream = File.Create(path))
      {
        this.SaveJson(stream);
      }
    }

    public void SaveJson(Stream stream)
    {
      DefaultJsonSerializer.Serialize(this.Values, stream);
    }

    public object ToSerializableObject()
    {
      return this.Values;
    }
  }
}
