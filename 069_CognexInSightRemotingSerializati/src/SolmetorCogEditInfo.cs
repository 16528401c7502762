using Newtonsoft.Json;

namespace Cognex.InSight.Remoting.Serialization
{
    /// <summary>
    /// Describes one editable object of a cell (an edit control, a shape); Url is the resource on
    /// the sensor through which it is edited.
    /// </summary>
    [SolmetorSerializable(JsonName = "EditInfo")]
    public class SolmetorCogEditInfo
    {
        [JsonProperty("url")]
        public string Url { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>What kind of editable object it is ("pushButtonType", "imageType", ...).</summary>
        [JsonProperty("editingType")]
        public string EditingType { get; set; }

        /// <summary>The cell that holds the object.</summary>
        [JsonProperty("location")]
        public string Location { get; set; }

        /// <summary>The name followed by the cell that holds it ("Name (A12)"); the name alone without a cell.</summary>
        public string GetDecoratedDisplayName()
        {
            return string.IsNullOrEmpty(Location) ? Name : string.Format("{0} ({1})", Name, Location);
        }
    }

    /// <summary>An edit session the sensor opened for an editable object; Url names the session.</summary>
    [SolmetorSerializable(JsonName = "EditingObject")]
    public class SolmetorCogEditingObject
    {
        [JsonProperty("url")]
        public string Url { get; set; }
    }

    /// <summary>An edit session of a shape, with the shape as it stands.</summary>
    [SolmetorSerializable(JsonName = "EditingShape")]
    public class SolmetorCogEditingShape : SolmetorCogEditingObject
    {
        [JsonProperty("shape")]
        public SolmetorCogShape Shape { get; set; }
    }
}
