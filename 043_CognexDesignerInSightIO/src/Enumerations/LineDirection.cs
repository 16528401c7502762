/*
 * Gives a line's direction, input or output. The DataContract name lets it be serialized with the
 * line settings, and each member carries a localized label.
 */
using System.Runtime.Serialization;
using Cognex.Designer.Core;
using Cognex.Designer.InSight.IO.Properties;

namespace Cognex.Designer.InSight.IO.Enumerations
{
    using Resources = Cognex.Designer.InSight.IO.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    [DataContract(Name = "LineDirection")]
    public enum LineDirection
    {
        [DisplayName(typeof(Resources), "Input")]
        Input = 0,

        [DisplayName(typeof(Resources), "Output")]
        Output = 1,
    }
}
