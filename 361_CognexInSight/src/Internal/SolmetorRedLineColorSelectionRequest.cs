/*
 * Holds a color selection request read from JSON, identified by the "selectColors" request id. The
 * input area is read through JsonRegionConverter, so a malformed region gives a null InputArea
 * rather than a failed read. CellLocation is unpacked from the packed integer on every access.
 */
using System;
using System.Runtime.InteropServices;

using Newtonsoft.Json;

namespace Cognex.InSight.Internal
{
    [ComVisible(false)]
    public class SolmetorRedLineColorSelectionRequest
    {
        public const string RequestId = "selectColors";

        [JsonProperty(PropertyName = "inputArea")]
        [JsonConverter(typeof(JsonRegionConverter))]
        public Cognex.InSight.Graphic.SolmetorGraphicRegion InputArea
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "maskImage")]
        public string MaskImagePath
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "inputImage")]
        public string InputImagePath
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "cellLocation")]
        public Int32 CellLocation32
        {
            get;
            set;
        }

        [JsonIgnore]
        public SolmetorCellLocation CellLocation
        {
            get
            {
                return SolmetorCellLocation.FromPackedInt32(CellLocation32);
            }
        }
    }
}
