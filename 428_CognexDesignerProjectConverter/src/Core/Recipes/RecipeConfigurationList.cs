/*
 * Wraps the recipe configurations read from XML, where each one is a repeated RecipeConfiguration
 * element. It writes only the bare array as JSON, to a file path or to a caller's stream.
 */
using Cognex.Designer.ProjectConverter.Json;
using System;
using System.IO;
using System.Xml.Serialization;

namespace Cognex.Designer.ProjectConverter.Core.Recipes
{
  [Serializable, XmlRoot("RecipeConfiguration")]
  public class RecipeConfigurationList
  {
    [XmlElement("RecipeConfiguration", typeof(RecipeConfiguration))]
    public RecipeConfiguration[] Configurations { get; set; }

    public void SaveJson(string path)
    {
      // An existing file at the path is overwritten.
      using (var stream = File.Create(path))
      {
        this.SaveJson(stream);
      }
    }

    public void SaveJson(Stream stream)
    {
      DefaultJsonSerializer.Serialize(this.Configurations, stream);
    }
  }
}
