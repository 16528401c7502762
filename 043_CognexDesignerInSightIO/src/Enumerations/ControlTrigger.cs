/*
 * Lists the edge that controls a strobe, rising or falling, each labelled through DisplayName with
 * a resource key.
 */
using Cognex.Designer.Core;
using Cognex.Designer.InSight.IO.Properties;

namespace Cognex.Designer.InSight.IO.Enumerations
{
    using Resources = Cognex.Designer.InSight.IO.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    public enum ControlTrigger
    {
        [DisplayName(typeof(Resources), "RisingEdge")]
        Rising = 0,

        [DisplayName(typeof(Resources), "FallingEdge")]
        Falling = 1,
    }
}
