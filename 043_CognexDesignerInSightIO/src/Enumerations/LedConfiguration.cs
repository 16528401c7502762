using Cognex.Designer.Core;
using Cognex.Designer.InSight.IO.Properties;

namespace Cognex.Designer.InSight.IO.Enumerations
{
    using Resources = Cognex.Designer.InSight.IO.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// Indicator colours for the two line states; None is for lines without LED support.
    /// </summary>
    public enum LedConfiguration
    {
        [DisplayName(typeof(Resources), "None")]
        None = 0,

        [DisplayName(typeof(Resources), "OffGreen")]
        OffGreen = 1,

        [DisplayName(typeof(Resources), "OffRed")]
        OffRed = 2,

        [DisplayName(typeof(Resources), "RedGreen")]
        RedGreen = 3,

        // The read LED's settings (part 193's dialogs): its normal behaviour, lit on a pass, or set per line.
        [DisplayName(typeof(Resources), "Normal")]
        Normal = 4,

        [DisplayName(typeof(Resources), "OnPass")]
        OnPass = 5,

        [DisplayName(typeof(Resources), "Custom")]
        Custom = 6,
    }
}
