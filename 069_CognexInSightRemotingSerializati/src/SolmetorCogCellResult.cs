using Newtonsoft.Json;

namespace Cognex.InSight.Remoting.Serialization
{
    /// <summary>
    /// One cell of a sheet result as the sensor's web socket sends it: where it is, its name and
    /// pin flags, its comment and its value (a registered class such as a shape or an image, or a
    /// plain value).
    /// </summary>
    [SolmetorSerializable(JsonName = "CellResult")]
    public class SolmetorCogCellResult
    {
        /// <summary>The cell's address as text ("A0").</summary>
        [JsonProperty("location")]
        public string Location { get; set; }

        [JsonProperty("name", DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string Name { get; set; }

        [JsonProperty("input", DefaultValueHandling = DefaultValueHandling.Ignore)]
        public bool Input { get; set; }

        [JsonProperty("output", DefaultValueHandling = DefaultValueHandling.Ignore)]
        public bool Output { get; set; }

        /// <summary>The comment text; empty when the cell has none.</summary>
        [JsonProperty("comment")]
        public string Comment { get; set; } = string.Empty;

        [JsonProperty("value", DefaultValueHandling = DefaultValueHandling.Ignore)]
        public object Value { get; set; }

        /// <summary>
        /// What the cell shows, as the sensor sends it beside the value.
        /// </summary>
        [JsonProperty("face", DefaultValueHandling = DefaultValueHandling.Ignore)]
        public object Face { get; set; }

        /// <summary>
        /// The cell's format as the sheet's format tags give it; not part of the socket's message,
        /// so null until the reader of the sheet's formats sets it.
        /// </summary>
        [JsonIgnore]
        public Cognex.InSight.Internal.SolmetorCellFormat CellFormat { get; set; }

        /// <summary>The cell's format, or null when none is known.</summary>
        public Cognex.InSight.Internal.SolmetorCellFormat GetCellFormat()
        {
            return CellFormat;
        }

        /// <summary>The cell's comment as a sheet comment (with the default flag color).</summary>
        public SolmetorCellComment GetComment()
        {
            return new SolmetorCellComment(Comment ?? string.Empty);
        }
    }
}
