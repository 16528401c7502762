/*
 * Defines recipe name and description entries read from XML under a RecipeConfiguration root, plus
 * a list that writes only its Configurations array as JSON. SaveJson with a path creates or
 * overwrites the file, then hands the stream to the stream overload.
 */
using System;
using System.IO;
using System.Runtime.Serialization;

using System.Xml.Serialization;

using Cognex.Designer.ProjectConverter.Json;
using Newtonsoft.Json;

namespace Cognex.Designer.ProjectConverter.Core.Recipes;

[Serializable]
[DataContract(Name = "Recipe")]
public class RecipeConfiguration
{
    /// <summary>
    /// The JSON keys match the XML element names, so both formats carry the same field names.
    /// </summary>
    [JsonProperty("Name"), XmlElement("Name")]
    public string Name { get; set; }

    [JsonProperty("Description"), XmlElement("Description")]
    public string Description { get; set; }
}

[Serializable]
[XmlRoot("RecipeConfiguration")]
public class RecipeConfigurationList
{
    [XmlElement("RecipeConfiguration", typeof(RecipeConfiguration))]
    public RecipeConfiguration[] Configurations { get; set; }

    public void SaveJson(string path)
    {
        using var stream = File.Create(path);

        SaveJson(stream);
    }

    public void SaveJson(Stream stream)
    {
        DefaultJsonSerializer.Serialize(Configurations, stream);
    }
}
