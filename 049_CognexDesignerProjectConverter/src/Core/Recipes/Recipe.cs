/*
 * Holds recipe items read from XML (a Recipe root with repeated Item elements) and writes them out
 * as JSON. Both SaveJson overloads and ToSerializableObject expose only the Values array, not the
 * wrapper.
 */
using System;
using System.IO;

using System.Xml.Serialization;

using Cognex.Designer.ProjectConverter.Json;

namespace Cognex.Designer.ProjectConverter.Core.Recipes;

[Serializable]
[XmlRoot("Recipe")]
public class Recipe : ICustomSerializable
{
    [XmlElement("Item", typeof(RecipeValue))]
    public RecipeValue[] Values { get; set; }

    public void SaveJson(string path)
    {
        // File.Create overwrites any existing file, and the using declaration disposes the stream
        // when the method returns.
        using var stream = File.Create(path);

        SaveJson(stream);
    }

    public void SaveJson(Stream stream)
    {
        DefaultJsonSerializer.Serialize(Values, stream);
    }

    public object ToSerializableObject()
    {
        return Values;
    }
}
