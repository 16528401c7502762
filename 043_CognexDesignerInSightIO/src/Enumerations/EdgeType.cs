/*
 * Lists the edges an input event reacts to: rising, falling or both. The explicit values 0 to 2
 * fix each member's number, and the labels come from resource keys.
 */
using Cognex.Designer.Core;
using Cognex.Designer.InSight.IO.Properties;

namespace Cognex.Designer.InSight.IO.Enumerations
{
    using Resources = Cognex.Designer.InSight.IO.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    public enum EdgeType
    {
        [DisplayName(typeof(Resources), "Rising")]
        Rising = 0,

        [DisplayName(typeof(Resources), "Falling")]
        Falling = 1,

        [DisplayName(typeof(Resources), "Both")]
        Both = 2,
    }
}
