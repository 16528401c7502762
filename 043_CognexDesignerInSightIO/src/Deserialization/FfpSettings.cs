/*
 * Holds an integer ProtocolType alongside a ProfinetSettings object, under the TypeName
 * FfpSettings.
 */
using Cognex.Designer.Core;

namespace Cognex.Designer.InSight.IO.Deserialization
{
    [TypeName("FfpSettings")]
    public class FfpSettings
    {

        public int ProtocolType { get; set; }

        public ProfinetSettings ProfinetSettings { get; set; }


    }
}
