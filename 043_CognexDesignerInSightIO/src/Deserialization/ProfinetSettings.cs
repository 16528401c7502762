/*
 * Plain settings holder with a StationName string and two flags, UseStationName and ZeroIp, under
 * the TypeName ProfinetSettings.
 */
using Cognex.Designer.Core;

namespace Cognex.Designer.InSight.IO.Deserialization
{
    [TypeName("ProfinetSettings")]
    public class ProfinetSettings
    {
        public string StationName { get; set; }

        public bool UseStationName { get; set; }

        public bool ZeroIp { get; set; }
    }
}
