using System.Collections.ObjectModel;
using Newtonsoft.Json;

namespace Cognex.InSight
{
    /// <summary>
    /// The name of a cell and whether it is an input or an output pin of the sheet.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class SolmetorCellInfo
    {
        public SolmetorCellInfo(SolmetorCellLocation location, string name, bool input, bool output)
        {
            Location = location;
            Name = name;
            Input = input;
            Output = output;
        }

        public SolmetorCellLocation Location { get; private set; }

        [JsonProperty("location")]
        private string LocationText
        {
            get { return Location.ToString(); }
        }

        [JsonProperty("name")]
        public string Name { get; private set; }

        [JsonProperty("input")]
        public bool Input { get; private set; }

        [JsonProperty("output")]
        public bool Output { get; private set; }

        public override bool Equals(object obj)
        {
            var other = obj as SolmetorCellInfo;
            return other != null && Location.Equals(other.Location) && Name == other.Name
                && Input == other.Input && Output == other.Output;
        }

        public override int GetHashCode()
        {
            return Location.GetHashCode() ^ (Name ?? string.Empty).GetHashCode();
        }
    }

    /// <summary>The names and pin flags of a sheet's cells.</summary>
    public class SolmetorCellInfoCollection : Collection<SolmetorCellInfo>
    {
    }
}
