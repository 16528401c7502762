/*
 * Names and describes one recipe; both properties use the same key in JSON and the same element
 * name in XML.
 */
using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Cognex.Designer.ProjectConverter.Core.Recipes
{
  [Serializable, DataContract(Name = "Recipe")]
  public class RecipeConfiguration
  {
    [JsonProperty("Name"), XmlElement("Name")]
    public string Name { get; set; }

    [JsonProperty("Description"), XmlElement("Description")]
    public string Description { get; set; }
  }
}
